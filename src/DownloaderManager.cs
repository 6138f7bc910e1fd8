/*
 * Keeps local asset bundles and Lua hot-fix scripts in step with a remote manifest. UpdateByTxt
 * downloads the remote manifest and compares it with the local copy. UpdateAsset re-downloads
 * entries whose fields changed, and UpdateAssetNew downloads entries missing locally. After each
 * file arrives, the local manifest is rewritten and the scan restarts from scratch, so finished
 * entries match and are skipped. A single static IsDownFail flag carries the result of the last
 * download to every caller, and the stored callbacks report the overall outcome.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Networking;
using com.pelnotor.idiom;
using GameCommon.BXLog;
using brisato.BXSDKLocal;
using brisato.BXSDKLocal.BXLog;

public class DownloaderManager : SingleMonoBase<DownloaderManager>
{
    /// <summary>
    /// Only File is passed by the calls here.
    /// </summary>
    public enum DownType
    {
        File,       //普通文件使用File,Lua,读取用File.ReadAllLines();版号txt都是FIle
        AssetBundle,//AB使用
        AudioClip,  //音频使用
        Texture,    //贴图使用
    }
    public static string cdnFieldName = "/";
    public static string cdnPath = "https://cdn.example/idiom_redpacket";
    public static string version_md5 = "/Version/update.txt";
    public static string version = "/Version";
    public static string assetBundles = "/AB";
    public static string hotFix = "/fishhotfix";
    /// <summary>
    /// Root for every local path. The local manifest lives at Version/update.txt under it.
    /// </summary>
    public static string ROOTPATH = Application.persistentDataPath;
    public static string localTxtPath = ROOTPATH + version_md5;
    public static string skillPath = ROOTPATH + "/AB/skilldata";
    public static string effectPath = ROOTPATH + "/AB/effectdata";
    public static string actionPath = ROOTPATH + "/AB/actiondata";
    public static string gearactPath = ROOTPATH + "/AB/gearactiondata";
    public static string mapPath = ROOTPATH + "/AB/mapdata";
    public static string proPath = ROOTPATH + "/AB/prototype";
    public static string conProPath = ROOTPATH + "/AB/constantsinfostatic";
    public static bool ISNEW = false;
    /// <summary>
    /// Set by DownloadAssetBundles after each request and read by all the update coroutines. It
    /// shows only the latest download.
    /// </summary>
    private static bool IsDownFail = false;
    public static System.Action succeCallBack = null; 
    public static System.Action failCallBack = null;
    private static string urlPath { get { return cdnPath + cdnFieldName; } }
    public static string urlTxtPath { get { return urlPath + version_md5; } }
    /// <summary>
    /// Read by AssetBundlesManager to decide whether bundles may be loaded.
    /// </summary>
    public static bool IsDownLoadSuccess = false;//更新ab包是这个 不涉及热更
    /// <summary>
    /// 从txt更新
    /// </summary>
    public static IEnumerator UpdateByTxt(System.Action success, System.Action fail,bool newTxt =false)
    {
        succeCallBack = success;
        failCallBack = fail;
        ISNEW = newTxt;
        IsDownFail = false;
        // With a local manifest present, only differences are fetched. Otherwise the else branch
        // below sets up a full first download.
        if (File.Exists(localTxtPath))
        {
            List<string> newTxtStrs = new List<string>();
            List<string> localTxtStrs = new List<string>();
            #region 网络加载
            using (UnityWebRequest downloader = UnityWebRequest.Get(urlTxtPath))
            {
                yield return downloader.SendWebRequest();
                if (downloader.isNetworkError || downloader.isHttpError)
                {
                    IsDownFail = true;
                    Debug.LogError(downloader.error);
                    if (failCallBack != null)
                    {
                        failCallBack();
                    }
                }
                else
                {
                    DownloadHandler handler = downloader.downloadHandler;
                    using (MemoryStream memory = new MemoryStream(handler.data))
                    {
                        int index = 0;
                        byte[] buffer = new byte[1024 * 1024];
                        string[] newStrs = new string[256];
                        // The whole response is decoded as UTF-8 with carriage returns removed and
                        // split into lines. A body larger than the 1 MB buffer is read in chunks,
                        // and only the last chunk's lines remain.
                        while ((index = memory.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            string current = System.Text.Encoding.UTF8.GetString(buffer, 0, index).Replace("\r", "");
                            newStrs = current.Split('\n');
                        }
                        // When the call comes from the first-install path, the local manifest is
                        // empty, so only the new-entry pass runs.
                        if (!ISNEW)
                        {
                            yield return SingleMonoBase<DownloaderManager>.GetInstance().StartCoroutine(UpdateAsset(newStrs));
                        }
                        yield return SingleMonoBase<DownloaderManager>.GetInstance().StartCoroutine(UpdateAssetNew(newStrs));

                    }
                }
            }
            #endregion

            // Success is reported only if no download failed. A failure has already called
            // failCallBack inside the update coroutines.
            if (!IsDownFail)
            {
                if (succeCallBack != null)
                {
                    succeCallBack();
                }
            }
        }
        else
        {
            // No local manifest yet: the remote one is downloaded to the local path so the
            // download is checked, then overwritten with an empty file. The recursive call with
            // newTxt true then treats every remote entry as new.
            yield return SingleMonoBase<DownloaderManager>.GetInstance().StartCoroutine(DownloaderManager.DownloadAssetBundles(urlTxtPath, localTxtPath, DownloaderManager.DownType.File));
            File.WriteAllLines(localTxtPath, new List<string>());
            if (IsDownFail)
            {
                if (failCallBack != null)
                {
                    failCallBack();
                }
            }
            else
            {
                yield return SingleMonoBase<DownloaderManager>.GetInstance().StartCoroutine(DownloaderManager.UpdateByTxt(success, fail, true));
            }
        }
    }

    /// <summary>
    /// 更新本地ab和fishhotfix
    /// </summary>
    /// <returns></returns>
    public static IEnumerator UpdateAsset(string[] newStrs)
    {
        string[] localStrs = File.ReadAllLines(localTxtPath);
        List<string> writeLine = new List<string>();
        writeLine.AddRange(localStrs);
        for (int i = 0; i < localStrs.Length; i++)
        {
            bool isHave = false;
            // Manifest lines are colon-separated and need at least three fields. Field 0 is the
            // file name, and fields 1 and 2 must both match for the file to count as current.
            string[] local = localStrs[i].Split(':');
            for (int j = 0; j < newStrs.Length; j++)
            {
                string[] newSt = newStrs[j].Split(':');
                if (newSt.Length > 2 && local.Length > 2 && newSt[0] == local[0])
                {
                    if (newSt[1] == local[1] && newSt[2] == local[2])
                    {
                        isHave = true;
                        break;
                    }
                    else
                    {
                        // A changed entry takes the remote line in the list that will be written
                        // back, so the local manifest records the new fields once the file is
                        // downloaded.
                        writeLine[i] = newStrs[j];
                        break;
                    }
                }
            }
            // Entries that are current, or that have an empty name, are not downloaded.
            if (!isHave&&local[0] != "")
            {
                // Names containing "lua" go to the hot-fix folder and the rest to the AB folder,
                // on the server and locally.
                string localFolder = ROOTPATH + (local[0].Contains("lua") ? hotFix : assetBundles);
                // Names that resolve outside their folder, such as "../x", are skipped and never
                // downloaded.
                if (!IsInsideFolder(localFolder, localFolder + "/" + local[0]))
                {
                    continue;
                }
                if (local[0].Contains("lua"))
                {
                    string serverPath = urlPath + hotFix + "/" + local[0];
                    string localPath = ROOTPATH + hotFix + "/" + local[0];
                    yield return SingleMonoBase<DownloaderManager>.GetInstance().StartCoroutine(DownloaderManager.PathDownloadAssetBundles(serverPath, localPath, writeLine, newStrs));
                    if (IsDownFail)
                    {
                        if (failCallBack != null)
                        {
                            failCallBack();
                        }
                        // The first failed file ends the pass and reports failure once.
                        yield break;
                    }
                }
                else
                {
                    string serverPath = urlPath + assetBundles + "/" + local[0];
                    string localPath = ROOTPATH + assetBundles + "/" + local[0];
                    yield return SingleMonoBase<DownloaderManager>.GetInstance().StartCoroutine(DownloaderManager.PathDownloadAssetBundles(serverPath, localPath, writeLine, newStrs));
                    if (IsDownFail)
                    {
                        if (failCallBack != null)
                        {
                            failCallBack();
                        }
                        yield break;
                    }
                }
            }
        }
    }
    /// <summary>
    /// 增加本地ab和fishhotfix
    /// </summary>
    /// <returns></returns>
    public static IEnumerator UpdateAssetNew(string[] newStrs)
    {
        string[] localStrs = File.ReadAllLines(localTxtPath);
        List<string> writeLine = new List<string>();
        writeLine.AddRange(localStrs);
        for (int i = 0; i < newStrs.Length; i++)
        {
            bool isHave = false;
            string[] newSt = newStrs[i].Split(':');
            for (int j = 0; j < localStrs.Length; j++)
            {
                string[] local = localStrs[j].Split(':');
                // Only the name field is compared. Any local entry with the same name, whatever
                // its other fields, counts as present.
                if (newSt.Length > 2&&local.Length>2 && newSt[0] == local[0])
                {
                   isHave = true;
                   break;
                }
            }
            // Remote lines with fewer than three fields, including blank lines, are ignored.
            if (!isHave && newSt.Length > 2)
            {
                string localFolder = ROOTPATH + (newSt[0].Contains("lua") ? hotFix : assetBundles);
                if (!IsInsideFolder(localFolder, localFolder + "/" + newSt[0]))
                {
                    continue;
                }
                //准备
                writeLine.Add(newStrs[i]);
                if (newSt[0].Contains("lua"))
                {
                    string serverPath = urlPath + hotFix + "/" + newSt[0];
                    string localPath = ROOTPATH + hotFix + "/" + newSt[0];
                    yield return SingleMonoBase<DownloaderManager>.GetInstance().StartCoroutine(DownloaderManager.NewPathDownloadAssetBundles(serverPath, localPath, writeLine, newStrs));
                    if (IsDownFail)
                    {
                        if (failCallBack != null)
                        {
                            failCallBack();
                        }
                        yield break;
                    }
                }
                else
                {
                    string serverPath = urlPath + assetBundles + "/" + newSt[0];
                    string localPath = ROOTPATH + assetBundles + "/" + newSt[0];
                    yield return SingleMonoBase<DownloaderManager>.GetInstance().StartCoroutine(DownloaderManager.NewPathDownloadAssetBundles(serverPath, localPath, writeLine, newStrs));
                    if (IsDownFail)
                    {
                        if (failCallBack != null)
                        {
                            failCallBack();
                        }
                        yield break;
                    }
                }
            }
        }
    }
    /// <summary>
    /// 本地ab和fishhotfix 更新单个资源
    /// </summary>
    /// <returns></returns>
    private static IEnumerator PathDownloadAssetBundles(string url, string path, List<string> writeLine, string[] newStrs)
    {
        yield return SingleMonoBase<DownloaderManager>.GetInstance().StartCoroutine(DownloaderManager.DownloadAssetBundles(url, path, DownloaderManager.DownType.File));
        if (!IsDownFail)
        {
            // The manifest is saved after every file, so an interrupted update resumes from the
            // last saved state. The scan then restarts from the file that was just written.
            File.WriteAllLines(localTxtPath, writeLine);
            yield return SingleMonoBase<DownloaderManager>.GetInstance().StartCoroutine(DownloaderManager.UpdateAsset(newStrs));
        }
    }
    /// <summary>
    /// 增加本地ab和fishhotfix增加资源
    /// </summary>
    /// <returns></returns>
    private static IEnumerator NewPathDownloadAssetBundles(string url, string path, List<string> writeLine, string[] newStrs)
    {
        yield return SingleMonoBase<DownloaderManager>.GetInstance().StartCoroutine(DownloaderManager.DownloadAssetBundles(url, path, DownloaderManager.DownType.File));
        if (!IsDownFail)
        {
            File.WriteAllLines(localTxtPath, writeLine);
            yield return SingleMonoBase<DownloaderManager>.GetInstance().StartCoroutine(DownloaderManager.UpdateAssetNew(newStrs));
        }
    }

    private static bool IsInsideFolder(string baseFolder, string path)
    {
        try
        {
            // Both paths are fully resolved, and the root gets exactly one trailing separator.
            // This keeps a sibling such as "AB2" from matching "AB" by prefix.
            string root = Path.GetFullPath(baseFolder).TrimEnd('/', '\\') + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(path);
            return full.StartsWith(root, System.StringComparison.Ordinal);
        }
        catch (System.Exception)
        {
            // A path that cannot be resolved counts as outside the folder.
            return false;
        }
    }

    /// <summary>
    /// 从服务器获取资源 目标路径和保存路径可自由选择
    /// </summary>
    public static IEnumerator DownloadAssetBundles(string url, string path, DownloaderManager.DownType type = DownloaderManager.DownType.File)
    {
        using (UnityWebRequest downloader = UnityWebRequest.Get(url))
        {
            // DownloadHandlerFile streams the body straight to the given path instead of holding
            // it in memory.
            downloader.downloadHandler = new DownloadHandlerFile(path);
            downloader.SendWebRequest();
            // Progress is polled once per frame and reported as 0 to 100.
            while (!downloader.isDone)
            {
                UIUtils.NotifProgress(downloader.downloadProgress * 100, "资源更新");
                yield return null;
            }
            if (downloader.error != null)
            {
                IsDownFail = true;
                Debug.LogError(downloader.error);
                yield break;
            }
            else
            {
                // Success clears the flag, so one good download resets any earlier failure.
                IsDownFail = false;
                UIUtils.NotifProgress(100, "资源更新");
            }
            yield break;
        }
    }

}
