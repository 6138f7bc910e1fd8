/*
 * Joins and splits delimited strings, and wraps chat preview text in [color] UBB tags.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using UnityEngine;

public class StringUtil
{
    /// <summary>
    /// 3=5=6=7=8#4=5=6=
    /// </summary>
    /// <param name='str'>
    /// Level mult.
    /// </param>
    public static List<List<int>> ConfMultStrSpliter(string str)
    {
        // Splits groups on '#' and values on '=', so "3=5#4" gives [[3,5],[4]]. A null or blank
        // string gives an empty list. Any value that is not an integer, an empty one included,
        // makes int.Parse throw.
        List<List<int>> ret = new List<List<int>>();
        if (!string.IsNullOrWhiteSpace(str))
        {
            string[] groups = str.Split('#');
            for (int i = 0; i < groups.Length; i++)
            {
                List<int> ints = new List<int>();
                ret.Add(ints);
                string[] values = groups[i].Split('=');
                for (int j = 0; j < values.Length; j++)
                {
                    ints.Add(int.Parse(values[j]));
                }
            }
        }
        return ret;
    }

    /// <summary>
    /// Joins only when addon is non-empty. For example, "a" plus "b" gives "a#b", and an empty
    /// allready simply becomes addon.
    /// </summary>
    public static void AppendStr(ref string allready, string addon, string spliter = "#")
    {
        if (!string.IsNullOrEmpty(addon))
        {
            if (string.IsNullOrEmpty(allready))
            {
                allready = addon;
            }
            else
            {
                allready = allready + spliter + addon;
            }
        }
    }

    /// <summary>
    /// Concatenates the red mention tag, the grey name with a colon, and the red hongbao tag into
    /// one string.
    /// </summary>
    public static string SomeoneAtYouHongbao(string someone)
    {
        return SomeoneAtYou() + WrapSomeone(someone) + WrapRedHongbao();
    }

    public static string WrapGreyImage()
    {
        return WrapGrey("[图片]");
    }

    public static string WrapRedHongbao()
    {
        return WrapRed("[红包]");
    }

    public static string SomeoneAtYou()
    {
        return WrapRed("[有人@你]");
    }

    public static string WrapSomeone(string someone)
    {
        return WrapGrey(someone + ":");
    }

    public static string WrapGrey(string text)
    {
        return WrapColor("b8b8b8", text);
    }

    public static string WrapRed(string text)
    {
        return WrapColor("ff0000", text);
    }

    /// <summary>
    /// WrapColor("ff0000", "x") yields "[color=#ff0000]x[/color]", so color is passed without its
    /// '#'.
    /// </summary>
    public static string WrapColor(string color, string text)
    {
        return "[color=#" + color + "]" + text + "[/color]";
    }
}
