using Xunit;

namespace Tests
{
    public class TableTests
    {
        [Fact]
        public void A_table_row_survives_the_gzip_protobuf_asset_format()
        {
            PropertyData data = new PropertyData
            {
                ChatInfosPO = new ChatInfosPO(),
                LevelInfosPO = new LevelInfosPO(),
                ResourceInfosPO = new ResourceInfosPO(),
                UIWindowInfoPO = new UIWindowInfoPO(),
            };
            data.UIWindowInfoPO.UIWindowPODic[(int)FUIWindowId.ChatUI] = new UIWindowPO { id = 10, name = "ChatUI", focus = 1 };

            PropertyData back = BXExcelUtil.DeserializeClass<PropertyData>(BXExcelUtil.SerializerClass(data));

            Assert.Equal("ChatUI", back.GetPrototypeValue<UIWindowPO>((int)FUIWindowId.ChatUI).name);
            Assert.Equal(1, back.GetPrototypeValue<UIWindowPO>((int)FUIWindowId.ChatUI).focus);
            Assert.Null(back.GetPrototypeValue<UIWindowPO>((int)FUIWindowId.GMUI));
        }
    }
}
