/*
 * Creates a component from the package and binds two groups, a list, two buttons, a click element
 * from the AllGlobal namespace and two transitions. Dispose removes the instance from the
 * notification center before base disposal.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace ZhuJieMian
{
    public class UI_Tanc_Over : GComponent
    {
        public const string URL = "ui://5buhelmpia8iida";

        public GGroup m_Com_win;
        public GList m_list_chengyu;
        public GGroup m_Com_list;
        public UI_Btn_Home_2 m_Btn_home;
        public UI_Btn_blue_1 m_Btn_share;
        public AllGlobal.UI_Click m_guide;
        public Transition t_tx_energy;
        public Transition t_Show_Btn;

        public static UI_Tanc_Over CreateInstance()
        {
            return (UI_Tanc_Over)UIPackage.CreateObject("主界面", "Tanc_Over");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Binding starts at child 3 and skips child 4. Inserting or removing any earlier child
            // shifts every field after it.
            m_Com_win = (GGroup)GetChildAt(3);
            m_list_chengyu = (GList)GetChildAt(5);
            m_Com_list = (GGroup)GetChildAt(6);
            m_Btn_home = (UI_Btn_Home_2)GetChildAt(7);
            m_Btn_share = (UI_Btn_blue_1)GetChildAt(8);
            // The cast needs AllGlobal's UI_Click class to be created for this child, which ties
            // this item to that package's setup.
            m_guide = (AllGlobal.UI_Click)GetChildAt(9);
            t_tx_energy = GetTransitionAt(0);
            // t_tx_energy and t_Show_Btn are transitions 0 and 1 in that order.
            t_Show_Btn = GetTransitionAt(1);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
