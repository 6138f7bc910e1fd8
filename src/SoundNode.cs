/*
 * Wraps the AudioSource on one sound object, and AudioManager sets it up with a sound table entry.
 * Apart from once-only sounds, every sound loops; time-limited ones also count down. In
 * LateUpdate, every sound except a looping one counts down its play time and releases itself at
 * zero. ReSoleTime restarts that countdown. Each node listens for AUDIO_UPDATE_OFF and follows the
 * music or sound flag, chosen by the entry's type. When released, it goes back to the pool or to
 * ResPrefabManager.
 */
using DG.Tweening;
using brisato.BXSDKLocal.BXLog;
using UnityEngine;

public class SoundNode : MonoBehaviour
{
    public const int REPEATTYPE_ONCE = 1;
    public const int REPEATTYPE_LOOP = 2;
    public const int REPEATTYPE_SOLE_TIME = 3;

    /// <summary>
    /// Cached state of the matching AudioManager flag, refreshed by UpdateIsOn.
    /// </summary>
    private bool _isOn = true;

    private int _soleId;
    private AudioSource _source;
    private SoundInfoPO _info;
    private bool _isPool;

    /// <summary>
    /// Remaining seconds before LateUpdate releases the node. Looping sounds ignore it.
    /// </summary>
    private float _playTime;

    public SoundInfoPO Info
    {
        get
        {
            return _info;
        }
    }

    private Transform _thisTransform;

    /// <summary>
    /// True from Release until the next Play.
    /// </summary>
    public bool isRelease;

    void Awake()
    {
        _thisTransform = transform;
        _source = GetComponent<AudioSource>();
        // The observer is added once per object, so pooled nodes keep it between uses.
        NotificationCenter.DefaultCenter().AddObserver(this, NotifUpdateOff, NotifName.AUDIO_UPDATE_OFF);
    }

    public void SetSoundInf(SoundInfoPO info, int soleId = 0)
    {
        _soleId = soleId;
        _info = info;
        // Only once-only sounds play a single time. Time-limited sounds loop until their timer
        // runs out.
        _source.loop = _info.repeatType == SoundNode.REPEATTYPE_ONCE ? false : true;
        _source.volume = _info.volume;
        _playTime = _info.time;
    }

    public void VolumeSmall(float time)
    {
        if (!_isOn)
        {
            return;
        }
        float startVolume = _source.volume;
        // When the sound is off, the volume is already 0 and no tween is started.
        DOTween.To(() => startVolume, r => _source.volume = r, 0f, time).SetEase(Ease.Linear);
    }

    public void VolumeMax(float time)
    {
        if (!_isOn)
        {
            return;
        }
        float startVolume = _source.volume;
        DOTween.To(() => startVolume, r => _source.volume = r, _info.volume, time).SetEase(Ease.Linear);
    }

    #region 点击声音开关

    private void UpdateIsOn()
    {
        // Type 1 follows the music flag, and every other type follows the sound flag.
        if (_info.type == 1)
        {
            _isOn = AudioManager.IsBGMOn;
        }
        else
        {
            _isOn = AudioManager.IsSoundOn;
        }
    }

    //立刻关闭声音
    public void ImmUpdateOff()
    {
        UpdateIsOn();
        if (_isOn)
        {
            _source.volume = _info.volume;
        }
        else
        {
            _source.volume = 0;
        }
    }

    //循环淡入淡出声音
    public void UpdateOff()
    {
        UpdateIsOn();
        // Fade time in seconds for the non-immediate toggle.
        float time = 0.3f;
        if (_isOn)
        {
            float startVolume = _source.volume;
            DOTween.To(() => startVolume, r => _source.volume = r, _info.volume, time).SetEase(Ease.Linear);
        }
        else
        {
            float startVolume = _source.volume;
            DOTween.To(() => startVolume, r => _source.volume = r, 0, time).SetEase(Ease.Linear);
        }
    }

    #endregion 点击声音开关

    public void Play(float volumeTime = 0)
    {
        isRelease = false;
        // Stop before Play restarts the clip from its beginning, even on a reused pooled node.
        _source.Stop();
        _source.Play();
        // Muting first keeps the sound silent when it is off. With volumeTime 0 and the sound on,
        // the full volume is set at once; otherwise VolumeMax fades it in.
        _source.volume = 0;
        UpdateIsOn();
        if (volumeTime == 0)
        {
            if (_isOn)
            {
                _source.volume = _info.volume;
            }
        }
        else
        {
            VolumeMax(volumeTime);
        }
    }

    public void Release()
    {
        isRelease = true;
        StopSound();
        AudioManager audio = AudioManager.GetInstance();
        audio.RemoveSoleSound((SoundId)_info.id, _soleId);
        // Pooled nodes go back to the pool and keep their observer for reuse. Other nodes drop the
        // observer and are disposed.
        if (_info.poolsize > 0)
        {
            audio.Despawn(_thisTransform);
        }
        else
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            SingleBase<ResPrefabManager>.Instance().Dispose(gameObject);
        }
    }

    public void ReSoleTime()
    {
        _playTime = _info.time;
    }

    private void NotifUpdateOff(Notification notif)
    {
        // Unity's overloaded null check catches destroyed nodes, and inactive nodes sitting in the
        // pool are skipped.
        if (this == null || !gameObject.activeSelf)
        {
            return;
        }

        // A notification whose object is true switches the volume at once; any other notification
        // fades over 0.3 s.
        if ((notif.Object != null) && ((bool)notif.Object))
        {
            ImmUpdateOff();
        }
        else
        {
            UpdateOff();
        }
    }

    private void LateUpdate()
    {
        if (_info.repeatType == REPEATTYPE_LOOP)
        {
            return;
        }
        // For example, a 2-second entry at 60 frames per second is released after about 120
        // frames, unless ReSoleTime resets it.
        _playTime -= Time.deltaTime;
        if (_playTime <= 0)
        {
            Release();
        }
    }
    public void StopSound()
    {
        _source.Stop();
    }
}
