/*
 * Loads JSON level files and one idiom file from the "prototype" asset bundle through
 * ResourceManagerCenter. Level files go through JsonUtility into LevelData objects. The idiom file
 * goes through Newtonsoft into a JObject that Init stores in static IdiomJObj, so Init must run
 * before IdiomJObj is read. SaveJson writes a LevelData back as a JSON file under the streaming
 * assets path.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public class LevelDataManager : SingleBase<LevelDataManager>
{
    private static string _bundleName = "prototype";
    private static string _path = "Data/LevelData/";
    private static string _idiomPath = "Data/IdiomData/";
    public static int panelSize = 9;
    /// <summary>
    /// Stays null until Init runs, and stays null if the idiom asset cannot be loaded.
    /// </summary>
    public static JObject IdiomJObj = null;

    public void Init()
    {
        IdiomJObj = GetIdiomJsonObj(_idiomPath, "wordInfo");
    }

    JObject GetIdiomJsonObj(string path, string fileName)
    {
        TextAsset textA = SingleMonoBase<ResourceManagerCenter>.GetInstance().LoadAssetToMemory<TextAsset>(path + fileName, _bundleName);
        if (textA == null || textA.bytes == null)
        {
            Debug.LogError("LoadLevel Data error:" + fileName);
            return null;
        }
        return (JObject)JsonConvert.DeserializeObject(textA.text);
    }

    public LevelData LoadLevelData(int id, bool sort = true)
    {
        // Example: id 5 loads the asset "Data/LevelData/level_5".
        string name = "level_" + id;

        LevelData levelData = GetJsomData<LevelData>(_path, name);

        if (sort && levelData != null)
        {
            // Shuffles only the answer order; a missing file gives null to the caller.
            levelData.answer = RandomSortList(levelData.answer);
        }

        return levelData;
    }

    /// <summary>
    /// Builds a new list by inserting each item at a random index from 0 to the current count
    /// inclusive, which gives a random permutation; the input list is left unchanged.
    /// </summary>
    public List<T> RandomSortList<T>(List<T> ListT)
    {
        System.Random random = new System.Random();
        List<T> newList = new List<T>();
        foreach (T item in ListT)
        {
            newList.Insert(random.Next(newList.Count + 1), item);
        }
        return newList;
    }

    T GetJsomData<T>(string path, string fileName) where T : class
    {
        TextAsset textA = SingleMonoBase<ResourceManagerCenter>.GetInstance().LoadAssetToMemory<TextAsset>(path + fileName, _bundleName);
        if (textA == null || textA.bytes == null)
        {
            Debug.LogError("LoadLevel Data error:" + fileName);
            return null;
        }
        // JsonUtility fills the public fields of T whose names match the JSON keys.
        return JsonUtility.FromJson<T>(textA.text);
    }

    /// <summary>
    /// 保存json数据
    /// </summary>
    public void SaveJson(LevelData _levelData)
    {
        if (_levelData != null)
        {
            // Example: a level with id "5" is written to the streaming assets path plus
            // "/Leveldata/level_5.json".
            string path = Application.streamingAssetsPath + "/Leveldata/level_" + _levelData.id + ".json";  //写入的文件路径
            string Json = JsonUtility.ToJson(_levelData);  //要存储的json数据

            // Creates the folder first, because File.Create and WriteAllText both need it to
            // exist.
            string directoryName = Path.GetDirectoryName(path);
            if (!Directory.Exists(directoryName))
            {
                Directory.CreateDirectory(directoryName);
            }

            // A new file is written through a UTF-8 StreamWriter; an existing file is overwritten
            // whole with WriteAllText.
            if (!File.Exists(path))
            {
                using (FileStream fs = File.Create(path))
                {
                    StreamWriter sw = new StreamWriter(fs, Encoding.UTF8);
                    try
                    {
                        sw.Write(Json);
                        //清空缓冲区
                        sw.Close();
                        //关闭流
                        fs.Close();
                        fs.Dispose();
                    }
                    catch (IOException e)
                    {
                        Debug.Log(e.Message);
                    }
                }

            }
            else if (File.Exists(path))
            {
                //如果文件存在，则覆盖
                File.WriteAllText(path, Json);
            }

            // Logged after either branch, once writing has been attempted.
            Debug.Log("保存成功");
        }
        else
        {
            Debug.LogError("json data nill");
        }
    }
}

/// <summary>
/// 题目答案数据
/// </summary>
public class LevelData
{
    /// <summary>
    /// JsonUtility maps these public fields by name to keys in a level_N file; a key missing from
    /// the file leaves its field at the initial value shown.
    /// </summary>
    public string id = "";
    public List<string> word = new List<string>();
    public List<string> idiom = new List<string>();
    public List<int> posx = new List<int>();
    public List<int> posy = new List<int>();
    public List<int> answer = new List<int>();

}

/// <summary>
/// 成语数据
/// </summary>
public class IdiomData
{
    public string pron = "";
    public string source = "";
    public string expl = "";
}
