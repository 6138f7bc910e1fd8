/*
 * Starts the xLua environment for hot-fix scripts downloaded into the fishhotfix folder. Scripts
 * run only if HotFix.lua.txt exists there. Start adds a loader that maps each module name to a
 * .lua.txt file in that folder. Update ticks the environment every frame. OnDestroy runs
 * HotFixDispose and disposes the environment only when that script file is present.
 */
using GameCommon.BXLog;
using brisato.BXSDKLocal.BXLog;
using System.IO;
using System.Text;
using UnityEngine;
using XLua;

public class FishHotFix_Inlet : SingleMonoBase<FishHotFix_Inlet>
{
    //此类为lua入口
    public static string PATH = DownloaderManager.ROOTPATH;

    LuaEnv luaenv = null;
    void Start()
    {
        // The environment is always created, so Update ticks it even when no script was loaded.
        luaenv = new LuaEnv(); //初始化Lua管理器
                               //初始化lua加载路径
        if (File.Exists(PATH + "/fishhotfix/HotFix.lua.txt"))
        {
            luaenv.AddLoader(MyLoader); //加载自定义loader
            luaenv.DoString("require 'HotFix'"); //启动lua
        }
    }
    //更新lua脚本
    private byte[] MyLoader(ref string filePath)
    {
        // For example, require 'HotFix' reads fishhotfix/HotFix.lua.txt. A missing file makes
        // File.ReadAllText throw.
        string path = PATH + "/fishhotfix/" + filePath + ".lua.txt";

        string txt = File.ReadAllText(path);
        return Encoding.UTF8.GetBytes(txt);
    }
    protected override void Update()
    {
        if (luaenv != null)
        {
            luaenv.Tick();  //更新lua资源
        }
    }
    protected void OnDestroy()
    {
        // Without HotFixDispose.lua.txt, the environment is left undisposed.
        if (File.Exists(PATH + "/fishhotfix/HotFixDispose.lua.txt"))
        {
            luaenv.DoString("require 'HotFixDispose'");
            luaenv.Dispose();
        }
    }
}
