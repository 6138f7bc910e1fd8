/*
 * Starts the game: Awake subscribes to the scene-load and hotfix notifications and turns Unity
 * logging off, and Start sets up Resources-based loading and runs LoadProtoData. That coroutine
 * waits for config data, then sets the FairyGUI font, bindings and packages, starts the update
 * loops of both UI managers and posts LOAD_SCENE_FINISH. The cover interface opens when the async
 * scene-load notification arrives.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using FairyGUI;
using UnityEngine;

public class Inlet : MonoBehaviour
{
    void Awake()
    {
        NotificationCenter.DefaultCenter().AddObserver(this, NotifLoadSceneAsyncFinish, BXChannelLogoBase.LOAD_SCENE_ASYNC_FINISH);
        NotificationCenter.DefaultCenter().AddObserver(this,LoadHotFix, BXChannelLogoBase.LOAD_HOTFIX);
        // From here on Debug.Log output is silenced for every caller, including the other
        // managers.
        Debug.unityLogger.logEnabled = false;
    }

    // Use this for initialization
    void Start()
    {
        SingleMonoBase<ResourceManagerCenter>.GetInstance()
            .Init(ResourceLoaderType.TypeResources);
        StartCoroutine(LoadProtoData());

        //判断手机
        UIUtils.SetConfig();
    }

    private void LoadHotFix(Notification notif)
    {
        gameObject.AddComponent<FishHotFix_Inlet>();
    }

    IEnumerator LoadProtoData()
    {
        // All UI setup below waits on the config load, since the UI reads config data.
        yield return StartCoroutine(PropertyManager.Instance().LoadProtoData());

        UIConfig.defaultFont = "Droid Sans Fallback";
        FairyGUIBinders.bindAll();
        UIPackage.AddPackage("UI/AllGlobal");
        UIPackage.AddPackage("UI/FengMian");
        SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(FUIManager.Instance().Update());
        SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(FUIPopupManager.Instance().Update());
        NotificationCenter.DefaultCenter().PostNotification(BXChannelLogoBase.LOAD_SCENE_FINISH);
        ADDataManager.SetUIDelgate();
        Statistics.LoadFirstResStart();
    }
    
    public void NotifLoadSceneAsyncFinish(Notification notif)
    {
        FUIManager.ShowIF(FUIInterfaceId.Cover);
    }
}
