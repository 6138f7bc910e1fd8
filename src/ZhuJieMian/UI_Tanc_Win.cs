/*
 * Creates a component from the package and binds an image, a text field, a list and two buttons as
 * children 3 to 7. Dispose removes the instance from the notification center before base disposal.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace ZhuJieMian
{
    public class UI_Tanc_Win : GComponent
    {
        public const string URL = "ui://5buhelmpqy9zid0";

        public GImage m_Img_exam;
        public GTextField m_Text_miaoshu;
        public GList m_list_chengyu;
        public UI_Btn_Home_2 m_Btn_home;
        public UI_Btn_blue_1 m_Btn_share;

        public static UI_Tanc_Win CreateInstance()
        {
            return (UI_Tanc_Win)UIPackage.CreateObject("主界面", "Tanc_Win");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Children 0 to 2 have no fields. Binding starts at index 3 and runs without gaps, so
            // an inserted child shifts every field after it.
            m_Img_exam = (GImage)GetChildAt(3);
            m_Text_miaoshu = (GTextField)GetChildAt(4);
            m_list_chengyu = (GList)GetChildAt(5);
            // The home and share buttons are the same item types as in UI_Tanc_Over, but here they
            // sit at indexes 6 and 7 instead of 7 and 8.
            m_Btn_home = (UI_Btn_Home_2)GetChildAt(6);
            m_Btn_share = (UI_Btn_blue_1)GetChildAt(7);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
