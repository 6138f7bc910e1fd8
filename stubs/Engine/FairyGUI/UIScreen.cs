// Stands in for the phone's screen and touch: prints the visible FairyGUI tree and clicks or types into it by path.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using FairyGUI;
using UnityEngine;

namespace StandIn
{
    /// <summary>
    /// A path names objects from GRoot joined by '/': a child by its name (a child of GRoot by its
    /// package item name), an unnamed child or one whose name an earlier sibling already has by
    /// its index, and a list item always by its index in the list; "TEXT" in quotes names the
    /// first shown child that shows that text.
    /// </summary>
    public static class UIScreen
    {
        /// <summary>One line per shown object: path, kind, "text", icon, controller pages, the transition it last played.</summary>
        public static string Print()
        {
            StringBuilder sb = new StringBuilder();
            PrintChildren(sb, GRoot.inst, "", 0);
            return sb.ToString();
        }

        /// <summary>Fires what a touch on the object fires; returns "" or what went wrong.</summary>
        public static string Click(string path)
        {
            GObject target = Find(path, out string error);
            if (target == null) return error;
            if (GRoot.inst.focus != target) GRoot.inst.focus = null;
            try
            {
                if (target is GTextInput) target.RequestFocus();
                if (target is GButton button && button.checkMode) button.selected = !button.selected;
                for (GObject o = target; o != null; o = o.parent) o.onClick.Call();
            }
            catch (Exception e)
            {
                Debug.LogError(e.ToString());
                return "error: " + e.Message;
            }
            return "";
        }

        /// <summary>Puts text into the input at path ("\n" is Enter, kept as a newline) and fires onChanged.</summary>
        public static string Type(string path, string text)
        {
            GObject target = Find(path, out string error);
            if (target == null) return error;
            if (!(target is GTextInput input)) return "not an input: " + path;
            try
            {
                input.RequestFocus();
                input.text = text.Replace("\\n", "\n");
                input.onChanged.Call();
            }
            catch (Exception e)
            {
                Debug.LogError(e.ToString());
                return "error: " + e.Message;
            }
            return "";
        }

        static void PrintChildren(StringBuilder sb, GComponent com, string path, int depth)
        {
            List<string> segments = Segments(com);
            for (int i = 0; i < com.numChildren; i++)
            {
                GObject child = com.GetChildAt(i);
                if (!child.shown) continue;
                string childPath = path.Length == 0 ? segments[i] : path + "/" + segments[i];
                if (!(child is GGroup) && !(child is GImage && child.name.Length == 0))
                    sb.Append(' ', depth * 2).Append(childPath).Append("  ").Append(Describe(child)).Append('\n');
                if (child is GComponent sub) PrintChildren(sb, sub, childPath, depth + 1);
            }
        }

        static string Describe(GObject o)
        {
            StringBuilder sb = new StringBuilder(Kind(o));
            string text = null, icon = null;
            switch (o)
            {
                case GTextField t: text = t.text; break;
                case GLoader l:
                    icon = l.url;
                    if (l.texture != null) icon = "tex:" + (l.texture.nativeTexture ? l.texture.nativeTexture.name : "?");
                    break;
                case GTitled b:
                    if (b.GetChild("title") == null) text = b.title;
                    if (b.GetChild("icon") == null) icon = b.icon;
                    break;
            }
            if (!string.IsNullOrEmpty(text)) sb.Append(" \"").Append(text.Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\"", "\\\"")).Append('"');
            if (!string.IsNullOrEmpty(icon)) sb.Append(' ').Append(icon);
            if (o is GProgressBar p) sb.Append(" value=").Append(Math.Round(p.value).ToString(CultureInfo.InvariantCulture));
            if (o is GButton { selected: true }) sb.Append(" selected");
            if (o.grayed) sb.Append(" grayed");
            if (o is GComponent c)
                foreach (Controller k in c._controllers)
                    if (k.name != "button") sb.Append(' ').Append(k.name).Append('=').Append(k.selectedIndex);
            if (o is GComponent { _played: not null } played) sb.Append(" played=").Append(played._played);
            return sb.ToString();
        }

        static string Kind(GObject o) => o switch
        {
            GButton _ => "button",
            GLabel _ => "label",
            GProgressBar _ => "progress",
            GList _ => "list",
            GComponent _ => "com",
            GTextInput _ => "input",
            GRichTextField _ => "rich",
            GTextField _ => "text",
            GLoader _ => "loader",
            GGraph _ => "graph",
            GGroup _ => "group",
            _ => "image",
        };

        static List<string> Segments(GComponent com)
        {
            List<string> segments = new List<string>();
            for (int i = 0; i < com.numChildren; i++)
            {
                GObject child = com.GetChildAt(i);
                string seg = child.name;
                if (com == GRoot.inst && seg.Length == 0) seg = child.gameObjectName ?? "";
                if (com is GList || seg.Length == 0 || segments.Contains(seg)) seg = i.ToString(CultureInfo.InvariantCulture);
                segments.Add(seg);
            }
            return segments;
        }

        static bool Shows(GObject o, string text) => o.shown && (o.text == text || o is GComponent c && c._children.Exists(k => Shows(k, text)));

        /// <summary>The object at path if it is shown and touchable all the way up to GRoot.</summary>
        static GObject Find(string path, out string error)
        {
            GObject o = GRoot.inst;
            foreach (string seg in path.Trim().Trim('/').Split('/'))
            {
                GComponent com = o as GComponent;
                int index = com == null ? -1 : Segments(com).IndexOf(seg);
                if (index < 0 && com != null && int.TryParse(seg, out int n) && n >= 0 && n < com.numChildren) index = n;
                if (index < 0 && com != null && seg.Length > 2 && seg[0] == '"' && seg[^1] == '"') index = com._children.FindIndex(c => Shows(c, seg[1..^1]));
                if (index < 0)
                {
                    error = "no object at " + path;
                    return null;
                }
                o = com.GetChildAt(index);
            }
            for (GObject p = o; p != null && p != GRoot.inst; p = p.parent)
            {
                if (!p.shown)
                {
                    error = "not visible: " + path;
                    return null;
                }
                if (!p.touchable)
                {
                    error = "not touchable: " + path;
                    return null;
                }
            }
            error = null;
            return o;
        }
    }
}
