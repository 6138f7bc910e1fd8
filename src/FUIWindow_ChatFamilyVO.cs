/*
 * Fills a family detail popup for the GroupType passed as the window parameter, reading that
 * group's details from ChatManager. A pooled head list is rebuilt with one entry per listed
 * member, followed by a trailing "more" entry. Touch scrolling turns on only when the list holds
 * more than 15 children. Each row below reuses one row component, and its c_type controller index
 * picks the layout for that row. Level and progress values come from local constants rather than
 * from Details.
 */
using System.Collections.Generic;
using Chat;
using DG.Tweening;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using UnityEngine;
using Rubbish;
using FairyGUI;
using LobbyData;
using Protocol;

public class FUIWindow_ChatFamilyVO : FUIWindowBase
{
    public override void InitOnAwake()
    {
        // param is cast directly, so the popup must be opened with a GroupType value, as the chat
        // window's menu button does.
        type = (GroupType)param;
        Details = SingleBase<ChatManager>.Instance().GetGroup(type);

        _fui.m_btn_back.onClick.Set(() =>
        {
            FUIPopupManager.Close(this, false);
        });

        int level = 1;
        _fui.m_title.text = "家族详情Lv." + level + "(" + level + "/" + 20 + ")";

        // Only the owner goes into the list, so together with the "more" entry the list holds two
        // children and touch scrolling stays off.
        int owner = Details.familyOwner;
        List<int> Elders = new List<int>();
        Elders.Add(owner);
        GList list = _fui.m_list.asList;
        // Returning old items to the pool first means the list shows only the entries added in
        // this pass.
        list.RemoveChildrenToPool();
        for (int i = 0; i < Elders.Count; i++)
        {
            int eid = Elders[i];
            UI_FamilyHeadItem item = list.AddItemFromPool() as UI_FamilyHeadItem;
            ChatMsgHelper.LoadWechatHead(eid, item.m_head.m_loader);
            item.m_title.text = ChatMsgHelper.UserPoName(eid);
            item.c_key.SetSelectedIndex(0);
            item.onClick.Set(() =>
            {
            });
        }
        UI_FamilyHeadItem more = list.AddItemFromPool() as UI_FamilyHeadItem;
        // Controller index 1 gives this item its "more" look, while member heads use index 0.
        more.c_key.SetSelectedIndex(1);
        more.onClick.Set(() =>
        {
        });
        more.m_title.text = "查看更多";
        // The threshold counts every child, including the "more" entry, so 15 members plus "more"
        // already enable dragging.
        if (list.numChildren > 15)
        {
            list.scrollPane.touchEffect = true;
        }
        else
        {
            list.scrollPane.touchEffect = false;
        }

        _fui.m_f_name.c_type.SetSelectedIndex(0);
        _fui.m_f_name.m_name.text = ChatGroupHelper.LongTitle(Details);
        _fui.m_f_name.m_btn.onClick.Set(() =>
        {
        });

        int value = 10;
        int total = 2500;
        _fui.m_f_level.c_type.SetSelectedIndex(1);
        // With the constants above, the label reads "10/2500".
        _fui.m_f_level.m_progress.m_text.text = value + "/" + total;

        _fui.m_f_notice.c_type.SetSelectedIndex(2);
        _fui.m_f_notice.m_btn.onClick.Set(() =>
        {
        });

        bool hearless = false;
        // The mute row and the pin row both use layout index 3, the toggle variant with m_select.
        _fui.m_f_hearless.c_type.SetSelectedIndex(3);
        _fui.m_f_hearless.m_select.selected = hearless;
        _fui.m_f_hearless.m_select.onClick.Set(() =>
        {
        });

        _fui.m_f_totop.c_type.SetSelectedIndex(3);
        _fui.m_f_totop.m_select.onClick.Set(() =>
        {
        });
    }

    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/Chat");

        UI_ChatFamily ui = UI_ChatFamily.CreateInstance();
        GRoot.inst.AddChild(ui);

        FUIWindow_ChatFamilyVO window = new FUIWindow_ChatFamilyVO();
        window.SetWindow(ui);

        return window;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        _fui = window as UI_ChatFamily;
    }

    private GroupType type;
    private ChatGroupDetails Details;
    protected UI_ChatFamily _fui;
}
