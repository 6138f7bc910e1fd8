/*
 * Tutorial progress is an int level in UserDataManager's tutorial data, cast to TutorialType, so
 * the numeric order of the enum is the order of the steps. Each handler acts only when
 * IsTutorialIn matches its step, then moves forward through TutorialNext, which adds one and
 * saves. Enter reopens the UI for whatever step was saved. Tutorial_NewPeopleFailed jumps straight
 * to Wait_Link, and Tutorial_BattleWin moves forward without checking the step.
 */
using UnityEngine;
using System.Collections;

public class TutorialUtils
{
    public static bool IsTutorial()
    {
        // Every step numbered below Return_Main counts as still in the tutorial.
        return (UserDataManager.GetTutorialData().level < (int)TutorialType.Return_Main);
    }

    public static bool IsTutorialIn(TutorialType type)
    {
        return ((int)type == UserDataManager.GetTutorialData().level);
    }

    private static TutorialType GetTutorialType()
    {
        return (TutorialType)UserDataManager.GetTutorialData().level;
    }

    private static void SetTutorialType(TutorialType type)
    {
        UserDataManager.GetTutorialData().level = (int)type;
        UserDataManager.SaveTutorial();
    }

    private static float GetTutorialMoney()
    {
        return UserDataManager.GetTutorialData().money;
    }

    /// <summary>
    /// Does not call SaveTutorial itself; in Tutorial_NewPeopleSucceed, TutorialNext runs right
    /// after and calls it.
    /// </summary>
    private static void SetTutorialMoney(float money)
    {
        UserDataManager.GetTutorialData().money = money;
    }

    private static void TutorialNext()
    {
        UserDataManager.GetTutorialData().level++;
        UserDataManager.SaveTutorial();
    }

    private static void NewPeople_Open()
    {
        // Uses the sender of the latest message in the main chat group as the user shown on the
        // newcomer red packet.
        ChatMessage msg = ChatGroupHelper.LatestChat(SingleBase<ChatManager>.Instance().GetGroup(GroupType.Main));
        SingleBase<RedPackManager>.Instance().ShowRedPacket(RedPackManager.GameRedPacket.newPeople, null, null, msg.user);
    }

    private static void NewPeople_Getted()
    {
        // Marks the latest main-group message's red packet as claimed in memory, then records that
        // through ChatSaveHelper.
        ChatMessageHongbao chatMsgHb = ChatGroupHelper.LatestChat(SingleBase<ChatManager>.Instance().GetGroup(GroupType.Main)).msg as ChatMessageHongbao;
        chatMsgHb.getted = true;
        ChatSaveHelper.Main_SetGetted();
    }

    /// <summary>
    /// Runs only at Get_Hongbao: it plays the sound, marks the packet claimed, stores the amount,
    /// then moves one step forward.
    /// </summary>
    public static void Tutorial_NewPeopleSucceed(float money)
    {
        if (!IsTutorialIn(TutorialType.Get_Hongbao))
        {
            return;
        }
        AudioManager.PlaySound(SoundId.chat_zxhb_sound);
        NewPeople_Getted();
        SetTutorialMoney(money);
        TutorialNext();
    }

    /// <summary>
    /// On failure it closes the popup and sets Wait_Link directly instead of moving one step
    /// forward.
    /// </summary>
    public static void Tutorial_NewPeopleFailed()
    {
        if (!IsTutorialIn(TutorialType.Get_Hongbao))
        {
            return;
        }
        FUIPopupManager.Close(FUIWindowId.GuoguanhongbaoUI);
        NewPeople_Getted();
        SetTutorialType(TutorialType.Wait_Link);
    }

    /// <summary>
    /// Called with the saved step to rebuild the matching screen. Battle_Guide loads the HongBao
    /// and Chat packages and enters the level instead of opening chat.
    /// </summary>
    public static void Enter()
    {
        TutorialType type = GetTutorialType();
        switch (type)
        {
            case TutorialType.Return_Main:
            case TutorialType.Count:
                FUIManager.ShowIF(FUIInterfaceId.Chat, null);
                break;
            case TutorialType.Click_Hongbao:
                FUIPopupManager.Show(FUIWindowId.ChatUI, GroupType.Main);
                break;
            case TutorialType.Show_Talk_UI:
            case TutorialType.Wait_Link:
            case TutorialType.Click_Link:
                FUIPopupManager.Show(FUIWindowId.ChatUI, GroupType.Main);
                break;
            case TutorialType.Get_Hongbao:
                FUIPopupManager.Show(FUIWindowId.ChatUI, GroupType.Main);
                NewPeople_Open();
                break;
            case TutorialType.Happy_Save:
                FUIPopupManager.Show(FUIWindowId.ChatUI, GroupType.Main);
                // Passes the newcomer packet type and the saved tutorial money to GongxiHuodeUI as
                // one argument list.
                System.Collections.ArrayList showList = new System.Collections.ArrayList();
                showList.Add(TeldanexRedPacketManager.RedPacketType.newPeople);
                showList.Add(GetTutorialMoney());
                FUIPopupManager.Show(FUIWindowId.GongxiHuodeUI, showList);
                break;
            case TutorialType.Battle_Guide:
                FairyGUI.UIPackage.AddPackage("UI/HongBao");
                FairyGUI.UIPackage.AddPackage("UI/Chat");
                ChatSaveHelper.Main_LevelEnter();
                break;
            default:
                FUIManager.ShowIF(FUIInterfaceId.Chat, null);
                break;
        }
    }

    public static void Tutorial_SendHongbao()
    {
        if (IsTutorialIn(TutorialType.Show_Talk_UI))
        {
            TutorialNext();
        }
    }

    /// <summary>
    /// Returns whether the click was handled by the Click_Hongbao step; on true, the step has moved
    /// forward and the packet has opened.
    /// </summary>
    public static bool Tutorial_ClickHongbao()
    {
        if (IsTutorialIn(TutorialType.Click_Hongbao))
        {
            TutorialNext();
            NewPeople_Open();
            ChatInputHelper.UpdateMessage(GroupType.Main);
            return true;
        }
        return false;
    }

    public static bool Tutorial_HappyGetSucceed()
    {
        if (IsTutorialIn(TutorialType.Happy_Save))
        {
            TutorialNext();
            return true;
        }
        return false;
    }

    public static void Tutorial_SendLink()
    {
        if (IsTutorialIn(TutorialType.Wait_Link))
        {
            TutorialNext();
        }
    }

    public static bool Tutorial_LinkClick()
    {
        if (IsTutorialIn(TutorialType.Click_Link))
        {
            TutorialNext();
            ChatSaveHelper.Main_LevelEnter();
            return true;
        }
        return false;
    }

    public static void Tutorial_BattleWin()
    {
        TutorialNext();
    }

    /// <summary>
    /// Leaving Return_Main also closes the chat popup that Enter opened for the earlier steps.
    /// </summary>
    public static void Tutorial_ReturnMain()
    {
        if (IsTutorialIn(TutorialType.Return_Main))
        {
            TutorialNext();
            FUIPopupManager.Close(FUIWindowId.ChatUI);
        }
    }
}
