/*
 * Creates a component from the package and binds two images and a text field as children 0, 1 and
 * 2. Dispose removes the instance from the notification center before disposing.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace ZhuJieMian
{
    public class UI_Day_big_energy : GComponent
    {
        public const string URL = "ui://5buhelmpka5ri89";

        public GImage m_Img_hint;
        public GImage m_Img_prower;
        public GTextField m_title;

        public static UI_Day_big_energy CreateInstance()
        {
            return (UI_Day_big_energy)UIPackage.CreateObject("主界面", "Day_big_energy");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // m_Img_hint and m_Img_prower are both GImage, so swapping them in the layout raises
            // no error and silently exchanges the references.
            m_Img_hint = (GImage)GetChildAt(0);
            m_Img_prower = (GImage)GetChildAt(1);
            m_title = (GTextField)GetChildAt(2);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
