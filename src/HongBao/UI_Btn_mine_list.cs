/*
 * A selectable list button that shows one withdrawal option. SetItem stores the option, formats
 * its money into both text fields, clears the selection and calls RefreshUI. RefreshUI reads the
 * remaining count for the option's id from the shared txjson dictionary on
 * TeldanexRedPacketManager and locks the button when that count is zero or below. SubNum lowers
 * the shared count in place, but the label and lock state change only when RefreshUI runs again.
 * On c_select, index 0 means unselected and 1 means selected.
 */
using FairyGUI;
using FairyGUI.Utils;
using System;
using UnityEngine;
namespace HongBao
{
    public class UI_Btn_mine_list : GButton
    {
        TeldanexRedPacketManager.WithdrawListRespose _po;
        public bool isLock;
        public int index;
        int getNum;
        public const string URL = "ui://4e681sndui5k4w";

        public Controller c_button;
        public Controller c_select;
        public GImage m_icon;
        public GTextField m_Text_2;
        public GTextField m_Text_1;
        public GTextField m_Text_qian;
        public GGroup m_shengyucishu;

        public TeldanexRedPacketManager.WithdrawListRespose Po { get => _po;  }
        /// <summary>
        /// SetItem must have run so that Po is set. The key is the option's id as a string; if the
        /// id is absent from the dictionary, both the count and getNum stay unchanged.
        /// </summary>
        public void SubNum() {
            if (TeldanexRedPacketManager.Instance.User.clockin.txjson.ContainsKey(Po.id + ""))
            {
                TeldanexRedPacketManager.Instance.User.clockin.txjson[Po.id + "" ]--;
                this.getNum = TeldanexRedPacketManager.Instance.User.clockin.txjson[Po.id + ""];
            }
        }
        public void RefreshUI()
        {
            if (TeldanexRedPacketManager.Instance != null && TeldanexRedPacketManager.Instance.User !=null && TeldanexRedPacketManager.Instance.User.clockin.txjson != null)
            {
                // TryGetValue sets getNum to 0 when the key is missing, which locks the button
                // below. If the guard fails, getNum keeps its previous value, which is 0 for a
                // fresh instance.
                TeldanexRedPacketManager.Instance.User.clockin.txjson.TryGetValue(Po.id + "", out this.getNum);

            }
            m_Text_qian.text = "今日剩余" + this.getNum + "次";
            if (this.getNum <= 0)
            {
                m_Text_qian.text = "明日再来";
                this.Lock();
                return;
            }
        }

        public void SetItem( TeldanexRedPacketManager.WithdrawListRespose po , int  index)
        { 
            this.index = index;
            _po = po;
            // The value is divided by 10000 for display. "12345" gives 1.2345, which is not a
            // whole multiple, so it shows as 1.2; "20000" shows as 2. int.Parse throws on text
            // that is not an integer.
            var money = int.Parse(po.money);
            double mon = money / 10000f;
  
            if (money % 10000 !=0)
            {
                this.m_Text_1.text = mon.ToString("0.0") + "元";
             
            }
            else
            {
                this.m_Text_1.text = mon.ToString("0") + "元";
                
            }
            this.m_Text_2.text = this.m_Text_1.text;
            UnSelect();
            RefreshUI();
        }
        public void UnSelect() {
            this.c_select.SetSelectedIndex(0);
        }

        public void Select()
        {
            this.c_select.SetSelectedIndex(1);
        }
        public void Lock() {
            this.isLock = true;
            this.c_select.SetSelectedIndex(0);
            this.touchable = false;
            this.grayed = true;
        }
        public static UI_Btn_mine_list CreateInstance()
        {
            return (UI_Btn_mine_list)UIPackage.CreateObject("红包", "Btn_mine_list");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            c_button = GetControllerAt(0);
            c_select = GetControllerAt(1);
            m_icon = (GImage)GetChildAt(0);
            m_Text_2 = (GTextField)GetChildAt(1);
            m_Text_1 = (GTextField)GetChildAt(3);
            m_Text_qian = (GTextField)GetChildAt(5);
            m_shengyucishu = (GGroup)GetChildAt(6);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
