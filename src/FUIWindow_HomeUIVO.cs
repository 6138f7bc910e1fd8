/*
 * The home screen. It shows the current hero and each owned teacher as speaking Spine characters,
 * the current house image, and one progress button at a time. Priority runs teacher recruitment,
 * then building, then exam, and a hint names the nearest milestone with its remaining level count.
 * Building and hero upgrades play an effect, wait, record the new id through UserDataManager, then
 * refresh that view and the buttons. A coroutine started once ticks roughly every second to keep
 * the hero speaking and to make a random teacher speak after a countdown. Notifications for an
 * admission letter and a new teacher trigger the matching refreshes.
 */
using System.Collections;
using System.Collections.Generic;
using FairyGUI;
using UnityEngine;
using ZhuJieMian;


public class FUIWindow_HomeUIVO : FUIWindowBase
{

    /// <summary>
    /// Hero character; created once and reused by every UpdateHero call.
    /// </summary>
    private Role m_role;
    private HeroInfoPO _curHeroInfo;

    private HouseInfoPO _curHouseInfo;

    /// <summary>
    /// Teacher characters keyed by teacher name, so rebuilding the list reuses the existing Role
    /// objects.
    /// </summary>
    private Dictionary<string, Role> m_teacherDic = new Dictionary<string, Role>();

    /// <summary>
    /// Guards the UpdateTime loop so it starts only once; no method here resets it, so the loop
    /// keeps ticking once started.
    /// </summary>
    private bool UpdateOpen = false;
    /// <summary>
    /// Seconds accumulated since the last tick of Update.
    /// </summary>
    private float m_updateTime = 0;



    /// <summary>
    /// Teachers shown in the current list, rebuilt by UpdateTeacher; Update picks speakers from it.
    /// </summary>
    private List<Role> m_randomRole = new List<Role>();
    /// <summary>
    /// Ticks left before the next random teacher speaks; Update decrements it once per tick.
    /// </summary>
    private float randomInterval = 5;



    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/ZhuJieMian");
        UI_HomeUI ui = UI_HomeUI.CreateInstance();
        GRoot.inst.AddChild(ui);
        FUIWindow_HomeUIVO window = new FUIWindow_HomeUIVO();
        window.SetWindow(ui);
        return window;
    }

    public override void InitOnAwake()
    {

        if (m_role == null)
        {
            m_role = new Role();
        }

        _fui.m_btn_dati.onClick.Add(GotoLevel);
        _fui.m_btn_build.onClick.Add(GotoBuild);
        _fui.m_btn_kaoshi.onClick.Add(GotoExam);
        _fui.m_btn_jiazhang.onClick.Add(GotoTeacher);

        _fui.m_Img_school.onClick.Add((() =>
        {
            FUIPopupManager.Show(FUIWindowId.Tanc_School);
        }));

        _fui.m_Img_body.onClick.Add((() =>
        {
            FUIPopupManager.Show(FUIWindowId.Tanc_Study);
        }));

        //招新成功
        NotificationCenter.DefaultCenter().AddObserver(this, (notif) =>
        {
            OpenAdmissionLetter();
        }, "ADMISSIONLETTER");

        //收集老师ui状态
        NotificationCenter.DefaultCenter().AddObserver(this, (notif) =>
        {
            UpdateTeacher();
            UpdateLevelCom();
        }, "GAME_GET_TEACHER");

        // Several notification observers and button handlers are added here, so this method is
        // meant to run once per window.
        if (!UpdateOpen)
        {
            UpdateOpen = true;
            SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(UpdateTime());
        }
    }

    public override void ReStart()
    {
        // Shows User.level minus one as the completed count; for example, level 12 shows 11.
        _fui.m_com_level.m_title.text = "已完成" + (UserDataManager.User.level - 1) + "关";
        _fui.m_com_level.onClick.Add(() =>
        {
            // The level panel opens the GM console.
            FUIPopupManager.Show(FUIWindowId.GMUI);
        });

        UpdateHero();

        UpdateHouse();

        UpdateTeacher();
        UpdateLevelCom();
    }

    /// <summary>
    /// Shows at most one progress button, in the order teacher, then house, then exam. For example,
    /// no pending teacher but a pending house shows only the build button.
    /// </summary>
    void UpdateLevelCom()
    {
        TeacherInfoPO teacher = SingleBase<TeacherManager>.Instance().UpTeacherInfo();

        HouseInfoPO house = SingleBase<HouseManager>.Instance().UpHouseInfo();

        ExamInfoPO exam = SingleBase<ExamManager>.Instance().UpExamInfo();

        _fui.m_btn_jiazhang.visible = teacher != null;
        _fui.m_btn_build.visible = teacher == null && house != null;
        _fui.m_btn_kaoshi.visible = teacher == null && house == null && exam != null;
        int levelNum = 0;
        string des = GetLeveComStr(out levelNum);
        // The hint is hidden when the nearest count is 0 or less.
        _fui.m_level_des.visible = levelNum > 0;
        _fui.m_level_des.text = "还差" + levelNum + "关" + des;
    }


    /// <summary>
    /// Returns the milestone with the fewest levels left, with ties going to teacher, then house,
    /// then exam. For example, exam 3, house 5 and teacher 3 selects the teacher with 3.
    /// </summary>
    string GetLeveComStr(out int level)
    {
        int exam = SingleBase<ExamManager>.Instance().ForExamLevelNum();
        int house = SingleBase<HouseManager>.Instance().ForHouseLevelNum();
        int teacher = SingleBase<TeacherManager>.Instance().ForTeacherLevelNum();
        if (teacher <= house && teacher <= exam)
        {
            level = teacher;
            return "可以开家长会！";
        }
        else if (house <= exam && house <= teacher)
        {
            level = house;
            return "可以新学建府！";
        }
        else if (exam <= house && exam <= teacher)
        {
            level = exam;
            return "可以考试！";
        }
        level = 0;
        return "";
    }


    void UpdateHero()
    {
        _curHeroInfo = SingleBase<HeroManager>.Instance().CurHeroInfo();
        // With no hero, the name panel and the body are hidden and nothing is loaded.
        _fui.m_com_school.visible = _curHeroInfo != null;
        _fui.m_Img_body.visible = _curHeroInfo != null;

        if (_curHeroInfo == null)
        {
            return;
        }

        _fui.m_com_school.m_loader.text = _curHeroInfo.name;

        // The role's wrapper is bound into the graph before the Spine is loaded into it at the
        // graph's size.
        _fui.m_Img_body.m_graph.asGraph.SetNativeObject(m_role.m_wrapper);
        GameObject roleObj = Global.UILoadSpine(m_role.m_wrapper, _curHeroInfo.resId, new Vector2(_fui.m_Img_body.m_graph.width, _fui.m_Img_body.m_graph.height));
        m_role.SetRoleObj(roleObj);
        m_role.SetSpeak(_fui.m_com_text, _curHeroInfo.time, _curHeroInfo.interval, _curHeroInfo.speakData);
    }

    void UpdateHouse()
    {

        _curHouseInfo = SingleBase<HouseManager>.Instance().CurHouseInfo();
        // With no house, the image keeps whatever it showed before.
        if (_curHouseInfo == null)
        {
            return;
        }
        _fui.m_Img_school.m_loader.icon = UIPackage.GetItemURL("主界面", _curHouseInfo.path);
    }



    void UpdateTeacher()
    {
        // Returns the old items to the pool before the list is refilled from the owned teachers.
        _fui.m_List_teacher.RemoveChildrenToPool();

        var teachers = SingleBase<TeacherManager>.Instance().HaveTeacherInfos();

        m_randomRole.Clear();

        for (int i = 0; i < teachers.Count; i++)
        {
            var item = _fui.m_List_teacher.AddItemFromPool() as UI_Btn_TeacherList;
            item.m_Img_icon.icon = UIPackage.GetItemURL("主界面", teachers[i].icon);
            item.m_Img_icon.color = Color.white;
            // The static icon is hidden; the Spine character loaded into m_Img_effect is what
            // shows.
            item.m_Img_icon.visible = false;
            Role role = null;
            if (!m_teacherDic.TryGetValue(teachers[i].name, out role))
            {
                role = new Role();
                m_teacherDic.Add(teachers[i].name, role);
            }

            // Each refresh re-registers the roles for random speech in the new list order.
            m_randomRole.Add(role);
            item.m_Img_effect.asGraph.SetNativeObject(role.m_wrapper);
            GameObject roleObj = Global.UILoadSpine(role.m_wrapper, teachers[i].resId, new Vector2(item.m_Img_effect.width, item.m_Img_effect.height));
            role.SetRoleObj(roleObj);

            role.SetSpeak(item.m_text_speak, teachers[i].time, teachers[i].interval, teachers[i].speakData);
        }

        _fui.m_List_teacher.onClickItem.Add(() =>
        {
            FUIPopupManager.Show(FUIWindowId.Tanc_Teacher);
        });
    }



    void GotoLevel()
    {
        UIUtils.MainToBattle();
        Statistics.ClickBtn(Statistics.ClickHomeBtnType.home_answer);

    }

    void GotoExam()
    {
        FUIPopupManager.Show(FUIWindowId.Tanc_Text);
        Statistics.ClickBtn(Statistics.ClickHomeBtnType.home_exam);
    }




    void GotoBuild()
    {
        HouseInfoPO nextHouse = SingleBase<HouseManager>.Instance().UpHouseInfo();
        if (nextHouse == null)
        {
            return;
        }
        // The button stays hidden until BuildUpLevel calls UpdateLevelCom, which decides its
        // visibility again.
        _fui.m_btn_build.visible = false;
        _fui.m_Img_school.m_effect.visible = true;
        Global.ShowUISpine(_fui.m_Img_school.m_effect, Global.SPINE_EFFECT_BUILD);

        AudioManager.PlaySound(SoundId.game_uplv_sound);
        SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(BuildUpLevel(nextHouse));

        Statistics.ClickBtn(Statistics.ClickHomeBtnType.home_build);
    }

    /// <summary>
    /// About 1 s in, records the new house id and refreshes. About 0.98 s later it hides the
    /// effect, about 2 s in all.
    /// </summary>
    IEnumerator BuildUpLevel(HouseInfoPO info)
    {

        yield return new WaitForSeconds(1);
        UserDataManager.RecordHouseId(info.id);
        UpdateHouse();

        UpdateLevelCom();
        yield return new WaitForSeconds(0.98f);


        _fui.m_Img_school.m_effect.visible = false;

    }


    void GotoTeacher()
    {

        if (SingleBase<TeacherManager>.Instance().UpTeacherInfo() == null)
        {
            return;
        }
        FUIPopupManager.Show(FUIWindowId.Tanc_Get);
        Statistics.ClickBtn(Statistics.ClickHomeBtnType.home_recruit);
    }


    void OpenAdmissionLetter()
    {
        _fui.m_Letter_effect.visible = true;
        Global.ShowUISpine(_fui.m_Letter_effect.m_effect, Global.SPINE_EFFECT_LETTER);

        SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(RoleUpLvEffect());
    }

    /// <summary>
    /// Shows the letter for 2.5 s. The hero upgrade effect follows only if UpHeroInfo returns a
    /// next hero.
    /// </summary>
    IEnumerator RoleUpLvEffect()
    {
        yield return new WaitForSeconds(2.5f);
        _fui.m_Letter_effect.visible = false;
        var nextHero = SingleBase<HeroManager>.Instance().UpHeroInfo();
        if (nextHero == null)
        {
            yield break;
        }

        _fui.m_Img_body.m_effect.visible = true;
        Global.ShowUISpine(_fui.m_Img_body.m_effect, Global.SPINE_EFFECT_ROLE_UPLV);
        SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(RoleUpLv(nextHero));
    }


    /// <summary>
    /// About 1 s in, records the hero id and refreshes the hero and buttons; the effect is hidden 1
    /// s later.
    /// </summary>
    IEnumerator RoleUpLv(HeroInfoPO info)
    {
        yield return new WaitForSeconds(1);
        UserDataManager.RecordHeroId(info.id);
        UpdateHero();
        UpdateLevelCom();
        yield return new WaitForSeconds(1);


        _fui.m_Img_body.m_effect.visible = false;
    }


    /// <summary>
    /// Runs from UpdateTime about once per second. The hero is turned back on to speak whenever it
    /// stops. When the countdown reaches 0 and teachers exist, a random one speaks and the
    /// countdown restarts from that role's SpeakInterval. With no teachers the countdown keeps
    /// falling, so the first tick after teachers appear fires at once.
    /// </summary>
    void Update()
    {
        if (!m_role.IsSpeakOpen())
        {
            m_role.SpeakOpen(true);
        }


        randomInterval--;
        if (randomInterval <= 0 && m_randomRole.Count > 0)
        {
            var role = m_randomRole[BXRandomUtil.Range(0, m_randomRole.Count - 1)];
            randomInterval = role.SpeakInterval();
            if (!role.IsSpeakOpen())
            {
                role.SpeakOpen(true);
            }
        }
    }



    IEnumerator UpdateTime()
    {
        while (UpdateOpen)
        {

            // Accumulates frame time and calls Update after more than 1 s. Resetting to 0 drops
            // the remainder, so ticks run slightly over a second apart.
            m_updateTime += Time.deltaTime;
            if (m_updateTime > 1f)
            {
                m_updateTime = 0;
                Update();
            }
            yield return 0;
        }
    }


    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        _fui = (UI_HomeUI)window;
    }

    protected UI_HomeUI _fui;
}
