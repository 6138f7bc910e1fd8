/*
 * Runs one chat-group conversation for the GroupType passed as the window parameter. It enters the
 * group in ChatManager, lays out the title bar for the group type, wires the input area and binds
 * a virtual message list to the group's chats. Update notifications for this group resize the list
 * and scroll to the bottom. "CHAT_INPUT_MESSAGE" plays a scripted input that fills the input area,
 * waits half a second, then calls ChatInputHelper.InputFinished. The task and emoji panels open by
 * growing to a fixed height and shrink the talk list by the same amount, and the height guards
 * stop repeated opens or closes from resizing twice.
 */
using System;
using System.Collections;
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

public class FUIWindow_ChatUIVO : FUIWindowBase
{
    public override void InitOnAwake()
    {
        type = (GroupType)param;
        SingleBase<ChatManager>.Instance().EnterGroup(type);
        // Details is read only after EnterGroup has run for this type, so it holds whatever
        // CurrentDetails reports for the entered group.
        Details = SingleBase<ChatManager>.Instance().CurrentDetails;

        // Order matters: InitTitle moves and resizes the talk field for the notch and the family
        // banner before InitInput may grow it for a hidden input bar.
        InitTitle();
        InitInput();
        InitMsg();

        NotificationCenter.DefaultCenter().AddObserver(this, notif =>
        {
            // notif.Object must be a GroupType; updates for other groups are ignored.
            GroupType updateType = (GroupType)notif.Object;
            if (updateType == type)
            {
                UpdateList();
            }
        }, "CHAT_UPDATE_MESSAGE");

        NotificationCenter.DefaultCenter().AddObserver(this, notif =>
        {
            ChatMessage simu = (ChatMessage)notif.Object;
            // Each scripted message runs in its own coroutine on the shared CoroutineManger,
            // independent of this handler.
            CoroutineManger.GetInstance().StartCoroutine(SimuInput(simu));
        }, "CHAT_INPUT_MESSAGE");

        // The first fill shows existing chats before any update arrives.
        UpdateList();

        switch (type)
        {
            case GroupType.Main:                Statistics.ClickBtn(Statistics.ClickHomeBtnType.in_chat_family); break;
            case GroupType.World:               Statistics.ClickBtn(Statistics.ClickHomeBtnType.in_chat_world); break;
            case GroupType.Family:              Statistics.ClickBtn(Statistics.ClickHomeBtnType.in_chat_redgroup); break;
            default:                                                                        break;
        }

        // The static field points at the talk field of the most recently opened chat window and is
        // set back to null on dispose.
        UI_TalkField = _fui.m_TalkField;

        //新手引导时引导统一封闭点击---------------
        if (TutorialUtils.IsTutorial())
        {
            _fui.m_Title.touchable = false;
            _fui.m_TalkField.m_list.scrollPane.touchEffect = false;
        }
    }

    public override void DisposeWindow()
    {
        base.DisposeWindow();

        // This stops TikTok after its current wait; for groups other than Family the coroutine
        // never started.
        StillAlive = false;
        UI_TalkField = null;
    }

    private void InitTitle()
    {
        int notchHeight = Global.GetNotchHeight();
        if (notchHeight > 0)
        {
            // The title and banners move down by the notch, and the talk field shrinks by the same
            // amount, so its bottom edge stays where it was.
            _fui.m_Title.y += notchHeight;
            _fui.m_TalkField.y += notchHeight;
            _fui.m_TalkField.height -= notchHeight;
            _fui.m_PopCounting.y += notchHeight;
            _fui.m_PopRed.y += notchHeight;
        }

        // Back exits the group and removes every observer this window registered before the popup
        // closes.
        _fui.m_Title.m_btn_back.onClick.Set(() =>
        {
            SingleBase<ChatManager>.Instance().ExitGroup();
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            FUIPopupManager.Close(this, false);
        });

        _fui.m_Title.m_title.text = ChatGroupHelper.LongTitle(Details);
        // Title controller pages are 0 for Main and System, 1 for Family and 2 for World and City;
        // any other type keeps the default page and gets no warning or menu handlers.
        switch (Details.type)
        {
            case GroupType.Main:
            case GroupType.System:
                _fui.m_Title.c_title.SetSelectedIndex(0);
                break;
            case GroupType.World:
            case GroupType.City:
                _fui.m_Title.c_title.SetSelectedIndex(2);
                _fui.m_Title.m_btn_warn2.onClick.Set(() =>
                {
                    FUIPopupManager.Show(FUIWindowId.ChatRegulation, null);
                });
                break;
            case GroupType.Family:
                _fui.m_Title.c_title.SetSelectedIndex(1);

                _fui.m_PopCounting.visible = true;
                // StillAlive is set only here, so only family windows run TikTok.
                StillAlive = true;
                CoroutineManger.GetInstance().StartCoroutine(TikTok());

                // count is fixed at zero, so the unclaimed-packet banner stays hidden and its
                // click handler is never set.
                int count = 0;
                _fui.m_PopRed.visible = count > 0;
                if (count > 0)
                {
                    _fui.m_PopRed.text = count + "个百元红包未领";
                    _fui.m_PopRed.onClick.Set(() =>
                    {
                        UIUtils.ShowAutoTip("百元红包领取");
                    });
                }

                _fui.m_Title.m_btn_warn1.onClick.Set(() =>
                {
                    FUIPopupManager.Show(FUIWindowId.ChatRegulation, null);
                });
                _fui.m_Title.m_btn_menu.onClick.Set(() =>
                {
                    FUIPopupManager.Show(FUIWindowId.ChatFamily, type);
                });

                // The talk field's top moves to 10 pixels above the countdown banner's bottom, and
                // its height changes by the same offset, so the bottom edge stays fixed. For
                // example, a banner at y 100 with height 60 and a field at y 200 give a new y of
                // 150 and 50 more height.
                float newTalkFieldY = _fui.m_PopCounting.y + _fui.m_PopCounting.height - 10;
                float heightChange = _fui.m_TalkField.y - newTalkFieldY;
                _fui.m_TalkField.y = newTalkFieldY;
                _fui.m_TalkField.height += heightChange;
                break;
            default:
                break;
        }
    }

    private IEnumerator TikTok()
    {
        // do-while writes the label once before checking StillAlive, so at least one tick always
        // happens.
        do
        {
            _fui.m_PopCounting.m_text_right.text = TimeUtil.TimeToNextDayHHMMSS();
            yield return new WaitForSeconds(1);
        } while (StillAlive);
    }

    /// <summary>
    /// Both fold and unfold animate the scroll to 100 percent, so the newest message stays in view
    /// after the list resizes.
    /// </summary>
    private void InputFieldFold(float pixel)
    {
        _fui.m_TalkField.height -= pixel;
        _fui.m_TalkField.m_list.asList.scrollPane.SetPercY(1, true);
    }

    private void InputFieldUnfold(float pixel)
    {
        _fui.m_TalkField.height += pixel;
        _fui.m_TalkField.m_list.asList.scrollPane.SetPercY(1, true);
    }

    private const float heightTask = 190;
    private void OpenTaskField()
    {
        // Opens only when the panel is collapsed, which stops a second open from shrinking the
        // list twice; the close methods mirror this by requiring height above zero.
        if (_fui.m_InputField.m_task.height < 0.001f)
        {
            _fui.m_InputField.m_task.height = heightTask;
            InputFieldFold(heightTask);
        }
    }
    private void CloseTaskField()
    {
        if (_fui.m_InputField.m_task.height > 0)
        {
            _fui.m_InputField.m_task.height = 0;
            InputFieldUnfold(heightTask);
        }
    }

    private const float heightEmoji = 421;
    private void OpenEmojiField()
    {
        if (_fui.m_InputField.m_emoji.height < 0.001f)
        {
            _fui.m_InputField.m_emoji.height = heightEmoji;
            InputFieldFold(heightEmoji);
        }
    }
    private void CloseEmojiField()
    {
        if (_fui.m_InputField.m_emoji.height > 0)
        {
            _fui.m_InputField.m_emoji.height = 0;
            InputFieldUnfold(heightEmoji);
        }
    }

    private void InitInput()
    {
        // For Main the input is shown but untouchable, and emojis are filled without click
        // handlers; the early return leaves EditField and EditSendBtn unset.
        if (Details.type == GroupType.Main)
        {
            _fui.m_InputField.touchable = false;

            GList emojiList = _fui.m_InputField.m_emoji.m_list.asList;
            emojiList.RemoveChildrenToPool();
            // Emoji indices are 1-based and run from 1 to EmojiPoCount inclusive.
            for (int i = 1; i <= ChatMsgHelper.EmojiPoCount(); i++)
            {
                UI_Emoji emojiItem = emojiList.AddItemFromPool() as UI_Emoji;
                emojiItem.m_loader.texture = ChatMsgHelper.EmojiPoTexture(i);
            }

            return;
        }

        if (Details.type == GroupType.System)
        {
            _fui.m_InputField.visible = false;
            // For System the input bar is hidden and its height is added to the talk list.
            _fui.m_TalkField.height += _fui.m_InputField.height;
            return;
        }

        EditField = _fui.m_InputField.m_edit;
        EditField.m_input.onChanged.Set(OnInput);
        EditField.m_input.onFocusIn.Set(() =>
        {
            CloseTaskField();
            CloseEmojiField();

            switch (type)
            {
                case GroupType.World:           Statistics.ClickBtn(Statistics.ClickHomeBtnType.chat_world_input);      break;
                case GroupType.Family:          Statistics.ClickBtn(Statistics.ClickHomeBtnType.chat_redgroup_input);   break;
            }
        });
        EditField.m_emoji.onClick.Set(() =>
        {
            CloseTaskField();
            OpenEmojiField();

            switch (type)
            {
                case GroupType.World:           Statistics.ClickBtn(Statistics.ClickHomeBtnType.chat_world_face);       break;
                case GroupType.Family:          Statistics.ClickBtn(Statistics.ClickHomeBtnType.chat_redgroup_face);    break;
            }
        });

        GList list = _fui.m_InputField.m_emoji.m_list.asList;
        list.RemoveChildrenToPool();
        for (int i = 1; i <= ChatMsgHelper.EmojiPoCount(); i++)
        {
            UI_Emoji emojiItem = list.AddItemFromPool() as UI_Emoji;
            emojiItem.m_loader.texture = ChatMsgHelper.EmojiPoTexture(i);
            // The loop variable is copied on each pass, so each handler sends its own index and
            // not the value left when the loop ends.
            int clickIndex = i;
            emojiItem.onClick.Set(() =>
            {
                EmojiOnClick(clickIndex);
            });
        }

        // World and Family use the m_send2 layout with no task button; City and any other
        // remaining type use m_send plus the task panel.
        if (Details.type == GroupType.World || Details.type == GroupType.Family)
        {
            EditField.c_type.SetSelectedIndex(1);
            EditField.m_send2.onClick.Set(OnSend);
            EditSendBtn = EditField.m_send2;
        }
        else
        {
            EditField.c_type.SetSelectedIndex(0);
            EditField.m_send.onClick.Set(OnSend);
            EditSendBtn = EditField.m_send;

            EditField.m_task.onClick.Set(() =>
            {
                CloseEmojiField();
                OpenTaskField();
            });

            GList taskList = _fui.m_InputField.m_task.m_list.asList;
            taskList.RemoveChildrenToPool();
            // City gets a single red-packet item with index 5, and every other type reaching here
            // gets items 1 to 4.
            if (Details.type == GroupType.City)
            {
                UI_InputTaskItem item = taskList.AddItemFromPool() as UI_InputTaskItem;
                ParseInputTaskItem(item, 5, "红包", false, 0);
            }
            else
            {
                UI_InputTaskItem item1 = taskList.AddItemFromPool() as UI_InputTaskItem;
                ParseInputTaskItem(item1, 1, "打卡签到", false, 1);

                UI_InputTaskItem item2 = taskList.AddItemFromPool() as UI_InputTaskItem;
                ParseInputTaskItem(item2, 2, "点赞", false, 5);

                UI_InputTaskItem item3 = taskList.AddItemFromPool() as UI_InputTaskItem;
                ParseInputTaskItem(item3, 3, "日常任务", false, 10);

                UI_InputTaskItem item4 = taskList.AddItemFromPool() as UI_InputTaskItem;
                ParseInputTaskItem(item4, 4, "邀请成员", false, 0);
            }
        }
    }

    private void ParseInputTaskItem(UI_InputTaskItem item, int index, string title, bool finish, int redCount)
    {
        // The icon URL comes from the index, so index 3 gives "Input_task_03".
        item.m_loader.url = ChatMsgHelper.URL("Input_task_0" + index);
        item.m_title.text = title;
        item.m_title_fi.text = title;
        // The badge appears only when redCount is positive.
        item.m_red.visible = redCount > 0;
        if (redCount > 0)
        {
            item.m_red.text = redCount.ToString();
        }
        item.c_fi.SetSelectedIndex(finish ? 1 : 0);
        int clickIndex = index;
        item.onClick.Set(() =>
        {
            ClickInputTaskItem(clickIndex);
        });
    }

    private void ClickInputTaskItem(int index)
    {
        // Indices 1 to 3 open the tips popup with the matching ChatTipsType, 4 does nothing, 5
        // sends a red packet to this group, and any other value is ignored.
        switch (index)
        {
            case 1:
                FUIPopupManager.Show(FUIWindowId.ChatTips, ChatTipsType.Sign);
                break;
            case 2:
                FUIPopupManager.Show(FUIWindowId.ChatTips, ChatTipsType.Like);
                break;
            case 3:
                FUIPopupManager.Show(FUIWindowId.ChatTips, ChatTipsType.Task);
                break;
            case 4:
                {
                    break;
                }
            case 5:
                {
                    ChatInputHelper.SendHongbao(type);
                    break;
                }
        }
    }

    private void EmojiOnClick(int index)
    {
        ChatInputHelper.SendEmoji(type, index);
    }

    private void OnInput()
    {
        // The send button's controller shows index 1 when there is text and 0 when the input is
        // empty.
        int canSend = 1;
        string input = EditField.m_input.text;
        if (string.IsNullOrEmpty(input))
        {
            canSend = 0;
        }
        EditSendBtn.c_can.SetSelectedIndex(canSend);
    }
    private void OnSend()
    {
        string message = EditField.m_input.text;
        if (string.IsNullOrEmpty(message))
        {
            UIUtils.ShowAutoTip("不可发送空消息");
            return;
        }

        switch (type)
        {
            case GroupType.World:           Statistics.ClickBtn(Statistics.ClickHomeBtnType.chat_world_send);       break;
            case GroupType.Family:          Statistics.ClickBtn(Statistics.ClickHomeBtnType.chat_redgroup_send);    break;
        }

        // The input is cleared and the button reset before the length check, so an over-long
        // message is discarded rather than kept for editing.
        EditSendBtn.c_can.SetSelectedIndex(0);
        EditField.m_input.text = "";

        // string.Length counts UTF-16 code units, so each surrogate pair counts as two toward the
        // limit of 75.
        if (message.Length > 75)
        {
            UIUtils.ShowAutoTip("内容过长，请重新输入");
            return;
        }

        ChatInputHelper.SendText(type, message);
    }

    private void InitMsg()
    {
        _fui.m_TalkField.onClick.Set(() =>
        {
            CloseTaskField();
            CloseEmojiField();
        });

        GList list = _fui.m_TalkField.m_list.asList;
        // In a virtual list only the visible rows exist, and RenderListItem fills each one by
        // index from Details.chats, so numItems must match chats.Count, as UpdateList sets it.
        list.SetVirtual();
        list.itemRenderer = RenderListItem;
    }

    private void RenderListItem(int index, GObject obj)
    {
        UI_TalkItem item = obj as UI_TalkItem;
        ChatMessage msg = Details.chats[index];
        item.SetChat(msg, index);
    }

    private void UpdateList()
    {
        GList list = _fui.m_TalkField.m_list.asList;
        // Setting numItems re-renders the visible rows, and ScrollBottom then brings the newest
        // message into view.
        list.numItems = Details.chats.Count;
        list.scrollPane.ScrollBottom();
    }

    private IEnumerator SimuInput(ChatMessage msg)
    {
        // Message types other than Emoji and Text do nothing here.
        if (msg.type == ChatType.Emoji)
        {
            OpenEmojiField();
            yield return new WaitForSeconds(0.5f);
            ChatInputHelper.InputFinished(msg);
            CloseEmojiField();
        }
        else if (msg.type == ChatType.Text)
        {
            GTextInput inputField = _fui.m_InputField.m_edit.m_input;
            UI_InputSend send = _fui.m_InputField.m_edit.m_send;
            ChatMessageText text = msg.msg as ChatMessageText;
            // The text is shown with the send button lit for half a second, and both are reset
            // after InputFinished.
            inputField.text = ChatMsgHelper.GetChatText(text);

            send.c_can.SetSelectedIndex(1);
            yield return new WaitForSeconds(0.5f);
            ChatInputHelper.InputFinished(msg);
            inputField.text = "";
            send.c_can.SetSelectedIndex(0);
        }
    }

    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/Chat");

        UI_ChatUI ui = UI_ChatUI.CreateInstance();
        GRoot.inst.AddChild(ui);

        FUIWindow_ChatUIVO window = new FUIWindow_ChatUIVO();
        window.SetWindow(ui);

        return window;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        _fui = window as UI_ChatUI;
    }

    private GroupType type;
    private bool StillAlive;
    private ChatGroupDetails Details;
    private static UI_TalkField UI_TalkField;
    private UI_InputFieldEdit EditField;
    private UI_InputSend EditSendBtn;

    protected UI_ChatUI _fui;
}
