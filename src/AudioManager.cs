/*
 * Plays background music and sound effects through SoundNode components. Create builds an object
 * pool for sound table entries with a positive poolsize, then reads the saved on/off settings.
 * Music changes fade the old track out and the new one in. Time-limited sounds are tracked by a
 * key so a repeat call restarts their timer instead of playing twice. The on/off flags are static,
 * SoundNode reads them, and toggling them posts AUDIO_UPDATE_OFF to every listening node.
 */
using DG.Tweening;
using brisato.BXSDKLocal.BXLog;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AudioManager : SingleMonoBase<AudioManager>
{
    /// <summary>
    /// Seconds for the old music to fade out before it is released; the next constant is the new
    /// track's fade-in.
    /// </summary>
    private const float BG_VOLUME_SMALL_TIME = 0.25f;
    private const float BG_VOLUME_MAX_TIME = 0.25f;
    /// <summary>
    /// Read by SoundNode.UpdateIsOn. Saved with 0 meaning on, so a fresh install starts with both
    /// on.
    /// </summary>
    public static bool IsBGMOn = true;
    public static bool IsSoundOn = true;

    private SoundNode _bgSoundNode;

    private struct SoundObjMemory
    {
        public SoundInfoPO inf;
        public GameObject memory;
    }

    /// <summary>
    /// Live time-limited nodes keyed by (int)id + soleId. SoundNode.Release removes its own entry.
    /// </summary>
    private Dictionary<int, SoundNode> _soleSoundNodePool = new Dictionary<int, SoundNode>();

    /// <summary>
    /// Pool templates keyed by sound id. Add throws if two table entries share an id.
    /// </summary>
    private Dictionary<int, SoundObjMemory> soundPool = new Dictionary<int, SoundObjMemory>();

    public IEnumerator Create()
    {
        var dic = PropertyManager.GetDic<SoundInfoPO>();
        foreach (var item in dic.Values)
        {
            if (item.poolsize > 0)
            {
                var resPrefab = SingleBase<ResPrefabManager>.Instance().GetToMemory(item.resId);
                // Entries whose prefab is missing are left out, so GetSound later builds them
                // without the pool.
                if (resPrefab == null)
                {
                    continue;
                }
                var pair = new SoundObjMemory();
                pair.inf = item;
                pair.memory = resPrefab;
                soundPool.Add(item.id, pair);
            }
        }

        yield return new WaitForSeconds(0.1f);

        // The pool must exist before AddPool and Spawn, which both dereference it.
        CreatePool();
        foreach (var item in soundPool.Values)
        {
            AddPool(item.memory, item.inf.poolsize);
        }
        ReadMusicSet();
    }

    protected override void Awake()
    {
        base.Awake();
        gameObject.GetOrAddComponent<AudioListener>();
    }

    private void ReadMusicSet()
    {
        // A missing key reads as 0, which counts as on.
        IsBGMOn = PlayerPrefs.GetInt("BGM", 0) == 0;
        IsSoundOn = PlayerPrefs.GetInt("Sound", 0) == 0;
        UpdateFGUISound();
    }

    /// <summary>
    /// Toggling does not save by itself; call this to persist the flags with the same 0-on, 1-off
    /// mapping.
    /// </summary>
    public static void SeverMusicSet()
    {
        PlayerPrefs.SetInt("BGM", IsBGMOn ? 0 : 1);
        PlayerPrefs.SetInt("Sound", IsSoundOn ? 0 : 1);
    }

    //bg设置关闭
    private void _UpdateBGMOff()
    {
        IsBGMOn = !IsBGMOn;
        NotificationCenter.DefaultCenter().PostNotification(NotifName.AUDIO_UPDATE_OFF);
    }

    //触屏设置关闭
    private void _UpdateSoundOff()
    {
        IsSoundOn = !IsSoundOn;
        // Only the sound toggle changes FairyGUI's interface sounds; the music toggle leaves them
        // alone.
        UpdateFGUISound();
        NotificationCenter.DefaultCenter().PostNotification(NotifName.AUDIO_UPDATE_OFF);
    }

    private void UpdateFGUISound()
    {
        if (IsSoundOn)
        {
            FairyGUI.GRoot.inst.EnableSound();
        }
        else
        {
            FairyGUI.GRoot.inst.DisableSound();
        }
    }

    //bg开启
    public static void PlayBGM(SoundId id)
    {
        GetInstance()._PlayBGM(id);
    }

    public static void SetBGMOff()
    {
        AudioManager.GetInstance()._UpdateBGMOff();
    }

    public static SoundNode PlaySound(SoundId id, int soleId = 0)
    {
        return GetInstance()._PlaySound(id, soleId);
    }

    public static void SetSoundOff()
    {
        AudioManager.GetInstance()._UpdateSoundOff();
    }

    private SoundNode _PlaySound(SoundId id, int soleId = 0)
    {
        // If a time-limited sound with this key is still alive, only its timer is reset, so a
        // second copy never overlaps it.
        var node = GetSoleSound(id, soleId);
        if (node != null)
        {
            //播放还有次数
            node.ReSoleTime();
        }
        else
        {
            node = GetSound(id, soleId);

            node.Play();
        }

        return node;
    }

    private SoundNode GetSoleSound(SoundId id, int soleId = 0)
    {
        SoundNode node = null;
        // For example, id 5 with soleId 2 gives key 7.
        int key = (int)id + soleId;
        _soleSoundNodePool.TryGetValue(key, out node);
        return node;
    }

    public void RemoveSoleSound(SoundId id, int soleId = 0)
    {
        int key = (int)id + soleId;
        if (_soleSoundNodePool.ContainsKey(key))
        {
            _soleSoundNodePool.Remove(key);
        }
    }

    private void _PlayBGM(SoundId id)
    {
        // The first call creates the music node. Later calls go through ChangeBGM, which ignores a
        // request for the track already playing.
        if (_bgSoundNode == null)
            {
                _bgSoundNode = GetSound(id);

                _bgSoundNode.Play();
            }
            else
            {
                ChangeBGM(id);
            }
    }

    private void ChangeBGM(SoundId id)
    {
        //判断音效一样返回
        if (_bgSoundNode.Info.id == (int)id)
        {
            return;
        }
        StartCoroutine(StartChangeBGM(id));
    }

    private IEnumerator StartChangeBGM(SoundId id)
    {
        // Fades out over 0.25 s and waits the same time, releases the old node, then starts the
        // new one with a 0.25 s fade-in.
        _bgSoundNode.VolumeSmall(BG_VOLUME_SMALL_TIME);
        yield return new WaitForSeconds(BG_VOLUME_SMALL_TIME);

        _bgSoundNode.Release();
        _bgSoundNode = null;

        _bgSoundNode = GetSound(id);

        _bgSoundNode.Play(BG_VOLUME_MAX_TIME);
    }

    private SoundNode GetSound(SoundId id, int soleId = 0)
    {
        var i = (int)id;

        SoundObjMemory soundObj;

        Transform trans;
        SoundInfoPO info;

        if (soundPool.TryGetValue(i, out soundObj))
        {
            trans = Spawn(soundObj.memory, Vector3.zero);
            info = soundObj.inf;
        }
        else
        {
            // Sounds without a pool are built from their prefab every time, with a
            // DontDestroyOnLoad component added.
            info = PropertyManager.GetValue<SoundInfoPO>(i);

            //如果没有pool 暂时先这么搞不stack
            var item = SingleBase<ResPrefabManager>.Instance().GetPrefab(info.resId);
            trans = item.transform;
            item.gameObject.GetOrAddComponent<DontDestroyOnLoad>();
        }

        var node = trans.gameObject.GetOrAddComponent<SoundNode>();
        node.SetSoundInf(info, soleId);

        //如果时限时声音 插入到 _soleSoundNodePool
        if (info.repeatType == SoundNode.REPEATTYPE_SOLE_TIME)
        {
            int key = (int)id + soleId;
            _soleSoundNodePool.Add(key, node);
        }

        return node;
    }

    #region Pool相关
    private ObjectPoolRoot pool;
    private string poolName;

    private void CreatePool()
    {
        poolName = "audioEffect";
        // The pool starts empty; Create fills it with poolsize copies of each template.
        pool = SingleMonoBase<ObjectPoolManager>.GetInstance().CreateNullPool(poolName);
    }

    private void AddPool(GameObject memory, int count = 1)
    {
        pool.Create(memory.transform, count);
    }

    private Transform Spawn(GameObject memory, Vector3 pos)
    {
        return pool.Spawn(memory.transform);
    }

    public void DesParent(Transform obj)
    {
        obj.SetParent(pool.transform);
    }

    public void Despawn(Transform obj)
    {
        // The object is reparented under the pool root before it is returned, so it does not stay
        // attached elsewhere.
        DesParent(obj);
        pool.Despawn(obj);
    }

    public void DespawnAll()
    {
        pool.DespawnAll();
    }

    public void DestroyPool()
    {
        // Everything is despawned before the pool itself is destroyed.
        DespawnAll();
        pool.DestroyPool();
    }
    #endregion
}
