/*
 * Builds a component from the package and binds fifteen children by index. These are a loader,
 * four graphs and their group, three line images and their group, four nested UI_Com_zikuai blocks
 * and a UI_Com_gushi_power. The nested items are typed wrappers defined in this package, so their
 * own ConstructFromXML binds their inner fields. Dispose unhooks the instance from the
 * notification center.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace ZhuJieMian
{
    public class UI_Com_story_zikuai : GComponent
    {
        public const string URL = "ui://5buhelmpsspwi92";

        public GLoader m_icon;
        public GGraph m_Img_01;
        public GGraph m_Img_02;
        public GGraph m_Img_03;
        public GGraph m_Img_04;
        public GGroup m_Img_showall;
        public GImage m_Img_line_01;
        public GImage m_Img_line_02;
        public GImage m_Img_line_03;
        public GGroup m_Img_line;
        public UI_Com_zikuai m_Com_zikuai_1;
        public UI_Com_zikuai m_Com_zikuai_2;
        public UI_Com_zikuai m_Com_zikuai_3;
        public UI_Com_zikuai m_Com_zikuai_4;
        public UI_Com_gushi_power m_com_award;

        public static UI_Com_story_zikuai CreateInstance()
        {
            return (UI_Com_story_zikuai)UIPackage.CreateObject("主界面", "Com_story_zikuai");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Binding starts at index 1 and runs without gaps up to 15. Child 0 is left unbound.
            m_icon = (GLoader)GetChildAt(1);
            m_Img_01 = (GGraph)GetChildAt(2);
            m_Img_02 = (GGraph)GetChildAt(3);
            m_Img_03 = (GGraph)GetChildAt(4);
            m_Img_04 = (GGraph)GetChildAt(5);
            // Groups are bound like any other child. Here m_Img_showall sits at index 6 and
            // m_Img_line at index 10.
            m_Img_showall = (GGroup)GetChildAt(6);
            m_Img_line_01 = (GImage)GetChildAt(7);
            m_Img_line_02 = (GImage)GetChildAt(8);
            m_Img_line_03 = (GImage)GetChildAt(9);
            m_Img_line = (GGroup)GetChildAt(10);
            // Children 11 to 14 are cast to UI_Com_zikuai. The package must create them as that
            // class, or these casts throw.
            m_Com_zikuai_1 = (UI_Com_zikuai)GetChildAt(11);
            m_Com_zikuai_2 = (UI_Com_zikuai)GetChildAt(12);
            m_Com_zikuai_3 = (UI_Com_zikuai)GetChildAt(13);
            m_Com_zikuai_4 = (UI_Com_zikuai)GetChildAt(14);
            // The last child is cast to UI_Com_gushi_power. That class binds its text as its own
            // child 1.
            m_com_award = (UI_Com_gushi_power)GetChildAt(15);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
