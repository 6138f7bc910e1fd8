/*
 * Loads game data from downloaded asset bundles under the persistent data folder. Init reads the
 * root bundle's AssetBundleManifest. LoadAsset then uses that manifest to open a bundle together
 * with every bundle it depends on. Opened bundles are cached by name so each is opened once.
 * LoadData runs only after a successful download and turns two table bundles into objects for the
 * property managers.
 */
using com.pelnotor.idiom;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DoozyUI;
using GameConstantsInfo;
using GameCommon.BXLog;
using brisato.BXSDKLocal.BXLog;

public class AssetBundlesManager : SingleBase<AssetBundlesManager>
{
    /// <summary>
    /// Cache of opened bundles keyed by bundle name. A failed load stores null under its name, so
    /// later calls return that null without trying the file again.
    /// </summary>
    private Dictionary<string, AssetBundle> m_abDic = new Dictionary<string, AssetBundle>();
    /// <summary>
    /// Stays null until Init succeeds. LoadAssetBundle reads it without a check, so Init must run
    /// before any LoadAsset call.
    /// </summary>
    private AssetBundleManifest m_manifest;          //用以分析依赖关系
    //初始化
    public void Init()
    {
        // Without a completed download there is no bundle folder to read, so the manifest stays
        // unset.
        if (!DownloaderManager.IsDownLoadSuccess) {
            return;
        }
        BXSDKLogUtil.DebugLog("AssetBundlesManager初始化!");
        // The root bundle is the file named AB inside the AB folder. Unity's build names that
        // bundle after its output folder, and it holds the manifest.
        string path = Path.Combine(DownloaderManager.ROOTPATH, "AB/AB");

        // Only the folder is checked, not the file. A missing file makes LoadFromFile return null,
        // and the null check below handles it.
        if (Directory.Exists(Path.GetDirectoryName(path)))
        {
            BXSDKLogUtil.DebugLog("找到!" + path);
            AssetBundle bundle = AssetBundle.LoadFromFile(path);
            if (bundle != null)
            {
                BXSDKLogUtil.DebugLog("载入成功!" + path);
                //从该主包中寻找到资源关系文件
                m_manifest = bundle.LoadAsset<AssetBundleManifest>("AssetBundleManifest");
            }
        }
        else
        {
            BXSDKLogUtil.DebugLog("AssetBundlesManager初始化未找到!" + path);
        }
    }
    //压缩包加载
    private AssetBundle LoadAssetBundle(string abName)
    {
        AssetBundle ab = null;

        //判断是否加载的是主资源库
        if (!m_abDic.ContainsKey(abName))
        {
            // Bundle names from the manifest are relative to the AB folder, so they are joined
            // onto it directly.
            ab = AssetBundle.LoadFromFile(Path.Combine(DownloaderManager.ROOTPATH, "AB/",abName));
            m_abDic[abName] = ab; //将新记载好的压缩包保存 
        }
        else
        {
            ab = m_abDic[abName];
        }

        //通过获取依赖信息 获取依赖压缩包的名称
        string[] dependencis = m_manifest.GetAllDependencies(abName);
        // GetAllDependencies lists direct and indirect dependencies. Loading each one before
        // assets are read lets Unity resolve references that cross bundles.
        int count = dependencis.Length;
        if (count > 0)
        {
            for (int i = 0; i < count; i++)
            {
                string name = dependencis[i];
                // Bundles already in the cache are skipped, so shared dependencies are opened only
                // once.
                if (!m_abDic.ContainsKey(name))
                {
                    AssetBundle assetBundle = LoadAssetBundle(name);
                    m_abDic[name] = assetBundle;
                }
            }
        }
        return ab;
    }
    //资源加载
    public T LoadAsset<T>(string abName, string assetName) where T : Object
    {
        AssetBundle ab = LoadAssetBundle(abName);
        return ab.LoadAsset<T>(assetName);
    }
    //静态加载
    public void LoadData()
    {
        if (!DownloaderManager.IsDownLoadSuccess) {
            return;
        }
        // The constants table loads first and is flagged so it goes to PropertyStaticData; the
        // prototype table follows.
        LoadExlData(DownloaderManager.conProPath, "constantsinfostatic", "ConstantsInfoStatic", true);
        LoadExlData(DownloaderManager.proPath, "prototype", "prototype");
    }

    private void LoadData(string path, string abName, string assetName, int resPrefabId = 0)
    {
        if (File.Exists(path))
        {
            BXSDKLogUtil.DebugLog("找到ab路径 从bundle中读取" + abName + " 路径:" + path);
            GameObject instant = GameObject.Instantiate(LoadAsset<GameObject>(abName, assetName));
            BXSDKLogUtil.DebugLog("从Bundles中读取成功创建资源");
        }
        else
        {
            // A zero resPrefabId means there is no local fallback, so a missing bundle file then
            // does nothing.
            if (resPrefabId != 0)
            {
                BXSDKLogUtil.DebugLog("未找到ab路径 从包中读取资源:" + assetName);
                SingleBase<GamePoolManager>.Instance().Spawn(resPrefabId);
            }
        }
    }
    //加载Excel配置表
    private void LoadExlData(string path, string abName, string assetName, bool isCon = false)
    {
        if (File.Exists(path))
        {
            BXSDKLogUtil.DebugLog("LoadExlData 找到ab路径 从bundle中读取" + abName + " 路径:" + path);
            // isCon chooses the target type. Constants become a PropertyStaticData and must be
            // Init'ed; prototypes replace PropertyManager's propertyData.
            if (isCon)
            {
                TextAsset consTxt = LoadAsset<TextAsset>(abName, assetName);
                if (consTxt != null)
                {
                    BXSDKLogUtil.DebugLog("找到 " + assetName + "资源");
                    PropertyStaticData dataSave = BXExcelUtil.DeserializeClass<PropertyStaticData>(consTxt.bytes);
                    dataSave.Init();
                }
                else
                {
                    BXSDKLogUtil.DebugLog("未找到" + assetName);
                }
            }
            else
            {
                TextAsset proTxt = LoadAsset<TextAsset>(abName, assetName);
                if (proTxt != null)
                {
                    BXSDKLogUtil.DebugLog("找到 " + assetName + "资源");
                    SingleBase<PropertyManager>.Instance().propertyData = BXExcelUtil.DeserializeClass<PropertyData>(proTxt.bytes);
                }
                else
                {
                    BXSDKLogUtil.DebugLog("未找到" + assetName);
                }
            }
        }
        else
        {
            BXSDKLogUtil.DebugLog("未找到path:" + path);
        }
    }

    public static void LocalData()
    {
    }
}
