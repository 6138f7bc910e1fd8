/*
 * Runs the channel splash sequence before the game. After the SDK game config loads, it either
 * goes straight to loading the game scene or reads an encrypted JSON list of logo entries and
 * shows them one at a time. Each entry advances after its show time, after two frames if it is a
 * video entry, or on a confirm input if anyKeyNext is set, while a prompt sprite blinks. After the
 * last entry it starts loading build scene 1, but holds activation until LOAD_SCENE_FINISH is
 * posted; DESTORY_THIS removes the object.
 */
using DG.Tweening;
using FairyGUI;
using LitJson;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using UnityEngine.SceneManagement;

/// <summary>
/// 不同渠道LOGO需要继承次类
/// 实现  Init和 InGame方法
/// </summary>
public class BXChannelLogoBase : MonoBehaviour
{
    private const string LOGO_PATH_ROOT = "Bxlogo/";
    /// <summary>
    /// Reference height in world units: a sprite authored for `pixel` rows is scaled by 720/pixel
    /// to fit it.
    /// </summary>
    private const float CUR_CAMERA_PIXEL = 720;
    private const float SCENE_RATIO = 1.7777778f;

    /// <summary>
    /// Set by LoadConfig only when decoding and parsing succeed; CreateRes and NextLogoIndex read
    /// it.
    /// </summary>
    protected BXChannelLogoInfo _info;
    /// <summary>
    /// Index of the next entry to show, not the one on screen; NextLogoIndex increments it after
    /// creating a logo.
    /// </summary>
    protected int _index;
    protected GameObject _anyKey;
    protected BXLogoObject _curLogo;
    private AsyncOperation asyncOperation;
    public const string LOAD_SCENE_FINISH = "LOAD_SCENE_FINISH";
    public const string LOAD_SCENE_ASYNC_FINISH = "LOAD_SCENE_ASYNC_FINISH";
    public const string LOAD_HOTFIX = "LOAD_HOTFIX";
    public const string DESTORY_THIS = "DESTORY_THIS";

    private void Awake()
    {
        _index = 0;
        StartCoroutine(LoadInfo());
        NotificationCenter.DefaultCenter().AddObserver(this, LoadGameSceneFinish, LOAD_SCENE_FINISH);
        NotificationCenter.DefaultCenter().AddObserver(this, DestoryThis, DESTORY_THIS);
    }
    //销毁自己
    public void DestoryThis(Notification notif)
    {
        // Both observers are removed before destruction, so no notification handler runs on a
        // destroyed component.
        NotificationCenter.DefaultCenter().RemoveObserver(this);
        Destroy(gameObject);
    }
    //游戏场景初始化完成
    public void LoadGameSceneFinish(Notification notif)
    {
        // Valid only after InGame has created asyncOperation; releasing activation lets the
        // held-back scene switch happen.
        asyncOperation.allowSceneActivation = true;
    }
    private IEnumerator DelayLoadSceneAsync()
    {
        while (true)
        {
            // While allowSceneActivation is false, Unity stops progress at 0.9, so this posts only
            // after LoadGameSceneFinish released activation and the load completed.
            if (asyncOperation.progress >= 1)
            {
                NotificationCenter.DefaultCenter().PostNotification(LOAD_SCENE_ASYNC_FINISH);
                break;
            }
            yield return new WaitForEndOfFrame();
        }
    }

    private void Start()
    {
        StartCoroutine(StartAnyKeyBlink());
        BXStatisticsManage.Instance.Event("in_logo");
    }

    private void Update()
    {
        UpdateKey();
    }
    void UpdateKey()
    {
        // Input skips only entries that set anyKeyNext; timed and video entries ignore it.
        if(_curLogo!=null && _curLogo.data.anyKeyNext && IsHandEnter())
        {
            NextLogoIndex();
        }
    }
    public bool IsHandEnter()
    {
        // Enter counts on release, joystick buttons on press; BE_IN or BE_A from either player is
        // accepted.
        return Input.GetKeyUp(KeyCode.Return) || BXJoystick.GetButtonDown((int)BXJoystick.JoyStick.BE_IN, BXJoystick.PLAYER_1) 
         || BXJoystick.GetButtonDown((int)BXJoystick.JoyStick.BE_IN, BXJoystick.PLAYER_2) || BXJoystick.GetButtonDown((int)BXJoystick.JoyStick.BE_A, BXJoystick.PLAYER_1) || BXJoystick.GetButtonDown((int)BXJoystick.JoyStick.BE_A, BXJoystick.PLAYER_2);
    }
    void InGame()
    {
        // Loads the scene at build index 1; activation waits for LOAD_SCENE_FINISH.
        asyncOperation = SceneManager.LoadSceneAsync(1);
        asyncOperation.allowSceneActivation = false;
        gameObject.AddComponent<Inlet>();
        gameObject.AddComponent<DontDestroyOnLoad>();
        StartCoroutine(DelayLoadSceneAsync());
        //回收内存
        Resources.UnloadUnusedAssets();
    }
    private IEnumerator DelayUpdateLogo()
    {
        // Entries that wait for a key press get no timer; UpdateKey advances them instead.
        if (_curLogo == null || _curLogo.data.anyKeyNext == true)
            yield break;

        yield return new WaitForSeconds(_curLogo.data.showTime);

        NextLogoIndex();
    }
    private IEnumerator DelayUpdateVideo()
    {
        if (_curLogo == null)
            yield break;

        // Video entries create no sprite and advance after two end-of-frame waits.
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();

        NextLogoIndex();
    }

    IEnumerator StartAnyKeyBlink()
    {
        while (true)
        {
            if (_curLogo!=null && _anyKey != null)
            {
                if (_curLogo.data.anyKeyNext == true)
                {
                    // For anyKeyNext entries the prompt shows 0.2s and hides 0.2s, a 0.4s cycle;
                    // for other entries it stays hidden, checked every 0.2s.
                    _anyKey.SetActive(true);
                    yield return new WaitForSeconds(0.2f);
                    _anyKey.SetActive(false);
                }
                else
                {
                    _anyKey.SetActive(false);
                }
            }
            yield return new WaitForSeconds(0.2f);
        }
        
    }
    private void NextLogoIndex()
    {
        // An empty entry list goes straight to the game.
        if (_info.data.Count == 0)
        {
            InGame();
            return;
        }

        // Example: with 3 entries, calls at _index 0, 1 and 2 show them, and the fourth call finds
        // 3 and starts the game; clearing _curLogo stops UpdateKey and the blink.
        if(_index>= _info.data.Count)
        {
            _curLogo = null;
            InGame();
            return;
        }

        // The previous sprite is destroyed before the next is created, so one logo is on screen at
        // a time.
        if (_curLogo != null)
        {
            _curLogo.DestoryThis();
            _curLogo = null;
        }

        _curLogo = CreateLogo(_index);

        _index++;

        if (_curLogo.data.video)
        {
            StartCoroutine(DelayUpdateVideo());
            return;
        }

        StartCoroutine(DelayUpdateLogo());

    }

    // 加载整个加载器配置文件
    private IEnumerator LoadInfo()
    {
        yield return StartCoroutine(BXSDKManager.LoadGameConfig());

        // When the SDK flag is set, no logo config is read and the game scene loads at once.
        if (BXSDKManager.isSkipJKGZ)//不需要加强校验
        {
            InGame();
            yield break;
        }

        yield return StartCoroutine(LoadConfig());
        // CreateRes and NextLogoIndex assume LoadConfig has set _info.
        CreateRes();
        NextLogoIndex();
        
    }
    private void CreateRes()
    {
        _anyKey = CreateSprite(_info.anyKeyPath, 720);
        _anyKey.SetActive(false);
        SpriteRenderer spriteRenderer = _anyKey.GetComponent<SpriteRenderer>();
        spriteRenderer.sortingOrder = 1;

        // Puts the prompt's right edge 64 units from the right and its bottom 36 units up, in a
        // 1280x720 space centred on the origin. Example: a 200x80 sprite at scale 1 gives posX
        // 640-100-64=476 and posY -360+40+36=-284.
        float posX = 640 - (spriteRenderer.sprite.rect.width / 2f) * _anyKey.transform.localScale.x - 64;
        float posY = -360 + (spriteRenderer.sprite.rect.height / 2f) * _anyKey.transform.localScale.y + 36;
        _anyKey.transform.position = new Vector3(posX, posY,0);
    }
    private BXLogoObject CreateLogo(int index)
    {
        BXChannelLogoData data = _info.data[index];
        BXLogoObject logoObj = new BXLogoObject();
        logoObj.data = data;

        // Video entries get no GameObject, so logo stays null and BXLogoObject.DestoryThis skips
        // it.
        if (data.video == false)
        {
            GameObject logo = CreateSprite(data.logoPath, data.pixel);
            logoObj.logo = logo;
        }


        return logoObj;
    }

    IEnumerator LoadConfig()
    {
        string gamePath = Application.streamingAssetsPath + "/bxsdk";
        string filePath = string.Format(BXSDKConst.LOCAL_STREAMING_PATH_ROOT + "{0}/{1}.inf", gamePath, "bxlogo");

        {
            WWW www = new WWW(filePath);
            yield return www;
            // 解析配置文件数据
            try
            {
                // The file is Base64 text decrypted by DecodeClientECB, then mapped onto
                // BXChannelLogoInfo by LitJson; on any failure the error is logged and _info keeps
                // its previous value.
                BXChannelLogoInfo info = JsonMapper.ToObject<BXChannelLogoInfo>(BXSDKTools.DecodeClientECB(www.text));
                _info = info;
            }
            catch (System.Exception ex)
            {
                Debug.LogError(ex.ToString());
            }

            www.Dispose();
        }
    }
    public static GameObject CreateSprite(string resName, int pixel)
    {
        Texture2D logoTexture = LoadRes<Texture2D>(LOGO_PATH_ROOT, resName);

        GameObject logo = new GameObject(resName);
        // The pivot is the centre and there is 1 pixel per unit, so an unscaled sprite spans its
        // pixel size in world units. Example: pixel 1080 gives scale 0.667, so a 1920-wide texture
        // spans 1280 units.
        logo.AddComponent<SpriteRenderer>().sprite = Sprite.Create(logoTexture, new Rect(0, 0, logoTexture.width, logoTexture.height), Vector2.one * 0.5f, 1);
        logo.transform.position = Vector3.zero;
        logo.transform.localScale = Vector3.one * (CUR_CAMERA_PIXEL / pixel);

        return logo;
    }
    public static T LoadRes<T>(string rootPath, string packagePath) where T : Object
    {
        // Loads Resources at rootPath+packagePath; the as-cast yields null when the asset is
        // missing or of another type.
        return Resources.Load(rootPath + packagePath) as T;
    }
}
