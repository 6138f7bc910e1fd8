/*
 * Builds a screen component from the package and binds its children by index. These include a
 * background loader, a cloud and several nested home items, a list, three UI_Btn_blue_1 buttons, a
 * text field, a UI_Btn_orange_5 button, a group and a letter effect, plus one transition. Nested
 * wrappers bind their own fields when they are constructed. Dispose detaches the instance from the
 * notification center.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace ZhuJieMian
{
    public class UI_HomeUI : GComponent
    {
        public const string URL = "ui://5buhelmpi1uli2w";

        public GLoader m_laoderBg;
        public UI_cloud m_cloud;
        public UI_home_time m_com_level;
        public UI_home_school m_com_school;
        public UI_home_text m_com_text;
        public UI_build m_Img_school;
        public GList m_List_teacher;
        public UI_body m_Img_body;
        public UI_Btn_blue_1 m_btn_kaoshi;
        public UI_Btn_blue_1 m_btn_build;
        public UI_Btn_blue_1 m_btn_jiazhang;
        public GTextField m_level_des;
        public UI_Btn_orange_5 m_btn_dati;
        public GGroup m_Btn_com1;
        public UI_com_letter m_Letter_effect;
        public Transition t_tx_energy;

        public static UI_HomeUI CreateInstance()
        {
            return (UI_HomeUI)UIPackage.CreateObject("主界面", "HomeUI");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_laoderBg = (GLoader)GetChildAt(0);
            // Child 1 has no field. Bindings from here run from index 2 to 15.
            m_cloud = (UI_cloud)GetChildAt(2);
            m_com_level = (UI_home_time)GetChildAt(3);
            m_com_school = (UI_home_school)GetChildAt(4);
            m_com_text = (UI_home_text)GetChildAt(5);
            m_Img_school = (UI_build)GetChildAt(6);
            m_List_teacher = (GList)GetChildAt(7);
            m_Img_body = (UI_body)GetChildAt(8);
            // Three children share the UI_Btn_blue_1 type, so their order in the layout alone
            // decides which field gets which button.
            m_btn_kaoshi = (UI_Btn_blue_1)GetChildAt(9);
            m_btn_build = (UI_Btn_blue_1)GetChildAt(10);
            m_btn_jiazhang = (UI_Btn_blue_1)GetChildAt(11);
            m_level_des = (GTextField)GetChildAt(12);
            // This field is the UI_Btn_orange_5 wrapper, so its controller and transitions are
            // already bound when this line reads it.
            m_btn_dati = (UI_Btn_orange_5)GetChildAt(13);
            m_Btn_com1 = (GGroup)GetChildAt(14);
            m_Letter_effect = (UI_com_letter)GetChildAt(15);
            // The single transition is taken at index 0. Adding one before it in the package
            // changes what t_tx_energy plays.
            t_tx_energy = GetTransitionAt(0);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
