/*
 * Role drives a character's Animator. When it is built it listens for ROLE_RANDOM_ANI, plays the
 * relax clip, then after that clip's length returns to idle through a coroutine on
 * CoroutineManger, because Role is not a MonoBehaviour. SetRoleObj must come before SetSpeak, and
 * SetSpeak before the speak accessors, since they use m_obj and m_speak. RoleSpeak ticks about
 * once a second: every 15 ticks it posts ROLE_RANDOM_ANI, and while speaking is open it shows a
 * random line for a set number of ticks, then hides it and closes speaking.
 */
using System.Collections;
using System.Collections.Generic;
using ZhuJieMian;
using UnityEngine;
using FairyGUI;

public class Role
{
    /// <summary>
    /// These must equal clip names in the animator controller, both for AnimatorTime to find their
    /// lengths and for Play to start them.
    /// </summary>
    public static string Ani_idle = "daiji";//待机
    public static string Ani_sad = "shangxin";//伤心
    public static string Ani_relax = "xiuxian";//休闲

    public GoWrapper m_wrapper;
    private GameObject m_obj;
    private Animator m_role_ani;
    public RoleSpeak m_speak;
    public float m_idleTime;
    public float m_sadTime;
    public float m_relaxTime;
    public Role()
    {
        m_wrapper = new GoWrapper();
        NotificationCenter.DefaultCenter().AddObserver(this, delegate (Notification notif)
        {
            PlayRelax();
        }, NotifName.ROLE_RANDOM_ANI);
    }

    public void SetRoleObj(GameObject obj)
    {
        m_obj = obj;
        // Takes the first Animator on the object or its children; if none is found, every PlayAni
        // call does nothing.
        m_role_ani = m_obj.GetComponentInChildren<Animator>(); ;
        AnimatorTime();
    }

    /// <summary>
    /// 动画播放时间
    /// </summary>
    private void AnimatorTime()
    {
        if (m_role_ani == null)
        {
            return;
        }
        // Clip lengths are in seconds. A clip that is not found leaves its time at 0, so after
        // relax the idle animation is requested again almost at once.
        AnimationClip[] clips = m_role_ani.runtimeAnimatorController.animationClips;
        if (clips != null)
        {
            for (int i = 0; i < clips.Length; i++)
            {
                AnimationClip clip = clips[i];
                if (clip != null)
                {
                    if (clip.name == Ani_idle)
                    {
                        m_idleTime = clip.length;
                    }
                    else if (clip.name == Ani_sad)
                    {
                        m_sadTime = clip.length;
                    }
                    else if (clip.name == Ani_relax)
                    {
                        m_relaxTime = clip.length;
                    }
                }
            }
        }

    }

    /// <summary>
    /// 播放动画
    /// </summary>
    public void PlayAni(string ani_name)
    {
        if (m_role_ani != null)
            m_role_ani.Play(ani_name);
    }

    private void PlayRelax()
    {
        PlayAni(Ani_relax);
        SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(PlayIdle(m_relaxTime));
    }

    private IEnumerator PlayIdle(float time)
    {
        yield return new WaitForSeconds(time);
        PlayAni(Ani_idle);
    }

    public void SetSpeak(UI_home_text text, float time, float interval, List<string> speakData)
    {
        // Each call adds another RoleSpeak component, and m_speak keeps only the newest one.
        m_speak = m_obj.AddComponent<RoleSpeak>();
        m_speak.SetSpeak(text, time, interval, speakData);
    }

    /// <summary>
    /// 多谢自动随机成功还是 有其他 触发 对话
    /// </summary>
    public bool IsSpeakOpen()
    {
        // Needs SetSpeak to have run first, since m_speak is null until then.
        return m_speak.m_speakOpen;
    }

    /// <summary>
    /// 多谢自动随机成功还是 有其他 触发 对话
    /// </summary>
    public void SpeakOpen(bool open)
    {
        m_speak.m_speakOpen = open;
    }

    /// <summary>
    /// 多长时间 可以触发一次对话
    /// </summary>
    public float SpeakInterval()
    {
        return m_speak.m_interval;
    }
}

public class RoleSpeak : MonoBehaviour
{
    UI_home_text m_text;
    List<string> m_speakData;
    float m_time;
    /// <summary>
    /// These counters are measured in Update ticks of a little over one second, not in frames.
    /// </summary>
    float m_speakTime;
    public float m_interval;
    float m_speakInterval;
    float m_intervalAni;
    float m_aniTime;
    float m_updateTime;

    public bool m_speakOpen = false;
    public void SetSpeak(UI_home_text text, float time, float interval, List<string> speakData)
    {
        m_time = time;
        m_interval = interval;
        // The random-animation notice fires once every 15 ticks.
        m_intervalAni = 15;
        m_text = text;
        m_speakData = speakData;
        m_text.visible = false;
    }

    private void Update()
    {
        // When the total passes one second it is reset to 0 and the overflow is dropped, so ticks
        // run slightly longer than a second.
        m_updateTime += Time.deltaTime;
        if (m_updateTime > 1)
        {
            m_updateTime = 0;
            UpdateHeroSpeak();
        }
    }

    private void UpdateHeroSpeak()
    {
        // m_aniTime starts at 0, so the first tick posts the notice immediately; it is posted
        // whether or not speaking is open.
        m_aniTime--;
        if (m_aniTime <= 0)
        {
            m_aniTime = m_intervalAni;
            NotificationCenter.DefaultCenter().PostNotification(NotifName.ROLE_RANDOM_ANI);
        }

        if (!m_speakOpen || m_text == null || m_speakData == null)
        {
            return;
        }

        // Trace with time 3 and interval 10: on tick 1 the interval drops to -1, the text shows
        // and speakTime drops to 2; on tick 3 it reaches 0 and the text hides. Speaking then
        // closes with the interval left at 8 for when it is reopened.
        m_speakInterval--;
        if (m_speakInterval <= 0)
        {
            m_speakTime = m_time;
            m_speakInterval = m_interval;
            m_text.visible = true;
            m_text.t_speakdata.Play();
            m_text.m_title.text = m_speakData[BXRandomUtil.Range(0, m_speakData.Count - 1)];
        }

        if (m_text.visible)
        {
            m_speakTime--;
            if (m_speakTime <= 0)
            {
                m_speakOpen = false;
                m_text.visible = false;
            }
        }
    }

}
