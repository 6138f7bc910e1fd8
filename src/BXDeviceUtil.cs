/*
 * Classifies the screen shape from the device model and the screen's height-to-width ratio. A
 * model match in isNotLiuHai overrides both ratio checks. IsCutoutScene forces isQuanMian to
 * false.
 */
using UnityEngine;

public class BXDeviceUtil
{
    /// <summary>
    /// 代码覆盖场景类型 
    /// </summary>
    public static bool IsCutoutScene = false;
    /// <summary>
    /// 是否属于全面屏
    /// </summary>
    /// <returns></returns>
    public static bool isQuanMian()
    {
        //代码强制为false
        if (IsCutoutScene)
        {
            return false;
        }

        //预设为OPPOR11S和VIVOX20 这两个机型
        if (isNotLiuHai())
        {
            return false;
        }

        int width = Screen.width;
        float ratio = (float)Screen.height / width;
        // Both bounds are strict. For example, 1080x2040 gives about 1.889 and counts, but
        // 1080x2160 gives exactly 2.0 and does not.
        return 1.789 < ratio && ratio < 2;
    }

    //预设为OPPOR11S和VIVOX20 这两个机型
    public static bool isNotLiuHai()
    {
        string model = SystemInfo.deviceModel;
        // Substring match against four model fragments, which is case-sensitive.
        if (model.IndexOf("OPPO R11s") > -1
            || model.IndexOf("vivo X20A") > -1
            || model.IndexOf("16 X") > -1
            || model.IndexOf("JAT-AL00") > -1)
        {
            return true;
        }

        return false;
    }

    
    public static bool isLiuHai()
    {
        if (isNotLiuHai())
        {
            return false;
        }
        
        int width = Screen.width;
        // Integer division truncates, so this is true only when the height is at least twice the
        // width. For example, 1080x2340 gives 2 and counts, while 1080x2159 gives 1.
        int ratio = Screen.height / width;
        return ratio >= 2;
    }
}
