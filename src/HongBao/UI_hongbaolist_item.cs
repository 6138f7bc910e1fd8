/*
 * A selectable withdrawal-option item that works like UI_Btn_mine_list. SetItem stores the option,
 * formats its money into m_se, picks a tag image from tagtype, and resets the lock and selection
 * state. It then calls RefreshUI, which reads the remaining count for the option's id from the
 * shared txjson dictionary and locks the item at zero or below. Because SetItem clears the lock
 * first, one instance can be refilled with another option. SubNum decrements the shared count and
 * caches it without touching the label.
 */
using FairyGUI;
using FairyGUI.Utils;
using System;
using UnityEngine;
namespace HongBao
{
    public class UI_hongbaolist_item : GButton
    {
        TeldanexRedPacketManager.WithdrawListRespose _po;
        public bool isLock;
        int getNum;

        public int index;
        public const string URL = "ui://4e681sndqmgix";

        public Controller c_select;
        public GImage m_select;
        public GImage m_bg_te;
        public GTextField m_task;
        public GLoader m_loader;
        public GTextField m_se;

        public TeldanexRedPacketManager.WithdrawListRespose Po { get => _po; }
        public void SubNum()
        {
            // Po must already be set by SetItem; the string form of its id is the dictionary key.
            if (TeldanexRedPacketManager.Instance.User.clockin.txjson.ContainsKey(Po.id + ""))
            {
                TeldanexRedPacketManager.Instance.User.clockin.txjson[Po.id + ""]--;
                this.getNum = TeldanexRedPacketManager.Instance.User.clockin.txjson[Po.id + ""];
            }
        }
        public void RefreshUI()
        {
            if (TeldanexRedPacketManager.Instance != null  && TeldanexRedPacketManager.Instance.User != null && TeldanexRedPacketManager.Instance.User.clockin.txjson  != null)
            {
                // A missing key yields 0 through TryGetValue and locks the item. If the guard
                // fails, the previous getNum is shown again.
                TeldanexRedPacketManager.Instance.User.clockin.txjson.TryGetValue(Po.id + "",out this.getNum );

            }
            this.m_task.text = "今日剩余" + this.getNum + "次";
            if (this.getNum <= 0)
            {
                this.m_task.text = "明日再来";
                this.Lock();
                return;
            }
        }

        public void SetItem(TeldanexRedPacketManager.WithdrawListRespose po, int index)
        {
            this.index = index;
            _po = po;
            var money = int.Parse(po.money);
            double mon = money / 10000f;
            // Uses two decimals when the value is not a whole multiple of 10000. "12345" gives
            // 1.2345 and shows as 1.23, "5000" shows as 0.50, and "30000" shows as 3.
            if (money % 10000 !=0)
            {
                this.m_se.text = mon.ToString("0.00") + "元";
            }
            else
            {
                this.m_se.text = mon.ToString("0") + "元";
            }
           
            // The loader starts hidden. Tagtype 1 and 4 each set their own image, and tagtype 3
            // shows the loader with whatever URL it already holds, including one left from an
            // earlier SetItem. Any other value keeps it hidden.
            this.m_loader.visible = false;
            if (po.tagtype == 1)
            {
                this.m_loader.visible = true;
                this.m_loader.url = UIPackage.GetItemURL("红包", "img_hongbao3_i2");
            }
            else  if (po.tagtype == 4)
            {
                this.m_loader.visible = true;
                this.m_loader.url = UIPackage.GetItemURL("红包", "img_hongbao3_i3");
            }
            else if (po.tagtype == 3)
            {
                this.m_loader.visible = true;
            }
            // A reused item starts unlocked; RefreshUI locks it again when its count is used up.
            this.isLock = false;
            this.touchable = true;
            this.grayed = false;
            UnSelect();
            RefreshUI();
        }
        public void UnSelect()
        {
            this.c_select.SetSelectedIndex(0);
        }

        public void Select()
        {
            this.c_select.SetSelectedIndex(1);
        }
        public void Lock()
        {
            this.isLock = true;
            this.c_select.SetSelectedIndex(0);
            this.touchable = false;
            this.grayed = true;
        }
        public static UI_hongbaolist_item CreateInstance()
        {
            return (UI_hongbaolist_item)UIPackage.CreateObject("红包", "hongbaolist_item");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            c_select = GetControllerAt(0);
            m_select = (GImage)GetChildAt(1);
            m_bg_te = (GImage)GetChildAt(2);
            m_task = (GTextField)GetChildAt(3);
            m_loader = (GLoader)GetChildAt(4);
            m_se = (GTextField)GetChildAt(5);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
