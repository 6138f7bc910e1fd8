// Stands in for FairyGUI's UIPackage and UIObjectFactory: builds objects from the package descriptions in src/Resources/UI.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using FairyGUI.Utils;
using UnityEngine;

namespace FairyGUI
{
    public static class UIObjectFactory
    {
        internal static readonly Dictionary<string, Type> extensions = new Dictionary<string, Type>();

        public static void SetPackageItemExtension(string url, Type type) => extensions[url] = type;
    }

    /// <summary>
    /// A package description (UI/X.xml) is
    /// <c>&lt;package id="8 chars" name="..."&gt;</c> holding image items <c>&lt;image id name/&gt;</c>
    /// and component items <c>&lt;com|button|label|progress id name w h ctl="name:pages,..." tr="name[:seconds],..." mode="check"&gt;</c>
    /// whose child elements are its children in order: <c>image, text, rich, input, loader, graph,
    /// group, list</c> or <c>com</c> (with <c>url</c>), with the attributes n (name), x, y, w, h,
    /// v="0" (hidden), g (the group it belongs to), on="ctl:0,1" (shown only on those pages),
    /// size and auto (text: font size, and autoSize both|height|none|shrink), text, and for a list
    /// item (its default item URL) and count (items it holds from the start).
    /// </summary>
    public class UIPackage
    {
        static readonly Dictionary<string, UIPackage> byKey = new Dictionary<string, UIPackage>();

        internal string id, name, path;
        readonly Dictionary<string, XElement> itemsById = new Dictionary<string, XElement>();
        readonly Dictionary<string, XElement> itemsByName = new Dictionary<string, XElement>();

        const float TransitionSeconds = 0.3f;

        public static UIPackage AddPackage(string assetPath)
        {
            if (byKey.TryGetValue(assetPath, out UIPackage pkg)) return pkg;
            // This stub reads an XML description from a TextAsset at assetPath, whereas FairyGUI
            // loads the binary package file that its editor publishes for that path.
            TextAsset asset = Resources.Load<TextAsset>(assetPath);
            if (asset == null) throw new Exception($"FairyGUI: cannot load ui package in '{assetPath}'");
            XElement root = XDocument.Parse(asset.text).Root;
            pkg = new UIPackage { id = (string)root.Attribute("id"), name = (string)root.Attribute("name"), path = assetPath };
            if (byKey.TryGetValue(pkg.id, out UIPackage same)) return byKey[assetPath] = same;
            foreach (XElement item in root.Elements())
            {
                pkg.itemsById[(string)item.Attribute("id")] = item;
                pkg.itemsByName[(string)item.Attribute("name")] = item;
            }
            byKey[pkg.id] = byKey[pkg.name] = byKey[assetPath] = pkg;
            return pkg;
        }

        public static void RemovePackage(string packageIdOrName)
        {
            if (!byKey.TryGetValue(packageIdOrName, out UIPackage pkg))
                throw new Exception($"FairyGUI: '{packageIdOrName}' is not a valid package id or name.");
            // Only the lookup keys are dropped here, whereas FairyGUI also disposes the package
            // and unloads its assets.
            foreach (string key in byKey.Where(p => p.Value == pkg).Select(p => p.Key).ToList()) byKey.Remove(key);
        }

        public static GObject CreateObject(string pkgName, string resName)
        {
            // A missing package or item throws in this stub, whereas FairyGUI's CreateObject
            // returns null, logging an error for a missing item. Packages are also found here by
            // id or asset path, not only by name.
            if (!byKey.TryGetValue(pkgName, out UIPackage pkg)) throw new Exception($"FairyGUI: package '{pkgName}' is not added");
            if (!pkg.itemsByName.TryGetValue(resName, out XElement item) || item.Name == "image")
                throw new Exception($"FairyGUI: no component '{resName}' in package '{pkgName}'");
            return pkg.Build(item);
        }

        public static string GetItemURL(string pkgName, string resName)
        {
            if (!byKey.TryGetValue(pkgName, out UIPackage pkg)) return null;
            if (pkg.itemsByName.TryGetValue(resName, out XElement item)) return "ui://" + pkg.id + (string)item.Attribute("id");
            Debug.LogWarning($"FairyGUI: no item '{resName}' in package '{pkgName}'");
            return null;
        }

        internal static GObject CreateObjectFromURL(string url)
        {
            string pid = url.Length > 13 && url.StartsWith("ui://") ? url.Substring(5, 8) : null;
            // An unknown package or item throws here, whereas FairyGUI's public
            // CreateObjectFromURL returns null instead.
            if (pid == null || !byKey.TryGetValue(pid, out UIPackage pkg)) throw new Exception($"FairyGUI: the package of '{url}' is not added");
            if (!pkg.itemsById.TryGetValue(url.Substring(13), out XElement item) || item.Name == "image")
                throw new Exception($"FairyGUI: no component '{url}' in package '{pkg.name}'");
            return pkg.Build(item);
        }

        /// <summary>Creates the item's object (its registered class, else by kind), its controllers,
        /// transitions and children, then calls ConstructFromXML.</summary>
        GComponent Build(XElement item)
        {
            string url = "ui://" + id + (string)item.Attribute("id");
            Type kind = item.Name.LocalName switch
            {
                "button" => typeof(GButton),
                "label" => typeof(GLabel),
                "progress" => typeof(GProgressBar),
                _ => typeof(GComponent),
            };
            Type type = UIObjectFactory.extensions.TryGetValue(url, out Type ext) ? ext : kind;
            if (!kind.IsAssignableFrom(type))
                throw new Exception($"FairyGUI: {url} ({name}/{(string)item.Attribute("name")}) is a {kind.Name} but is registered as {type.Name}");
            GComponent com = (GComponent)Activator.CreateInstance(type);
            com.resourceURL = url;
            com._gameObjectName = (string)item.Attribute("name");
            com.SetSizeRaw(Num(item, "w"), Num(item, "h"));
            if (com is GButton button) button.checkMode = (string)item.Attribute("mode") == "check";
            foreach (string[] c in Pairs(item, "ctl")) com._controllers.Add(new Controller(c[0], int.Parse(c[1])));
            foreach (string[] t in Pairs(item, "tr"))
                com._transitions.Add(new Transition(com, t[0], t.Length > 1 ? float.Parse(t[1], CultureInfo.InvariantCulture) : TransitionSeconds));
            List<XElement> defs = item.Elements().ToList();
            foreach (XElement def in defs) com.AddChild(Child(def));
            for (int i = 0; i < defs.Count; i++)
            {
                GObject child = com._children[i];
                string g = (string)defs[i].Attribute("g"), on = (string)defs[i].Attribute("on");
                if (g != null) child.group = (GGroup)com.GetChild(g);
                if (on != null)
                {
                    string[] parts = on.Split(':');
                    child.gearCtl = com._controllers.Find(c => c.name == parts[0]);
                    child.gearPages = parts[1].Split(',').Select(int.Parse).ToArray();
                }
            }
            com.ConstructFromXML(new XML(item));
            return com;
        }

        static GObject Child(XElement def)
        {
            GObject obj;
            switch (def.Name.LocalName)
            {
                case "com": obj = CreateObjectFromURL((string)def.Attribute("url")); break;
                case "text": obj = new GTextField(); break;
                case "rich": obj = new GRichTextField(); break;
                case "input": obj = new GTextInput(); break;
                case "loader": obj = new GLoader(); break;
                case "graph": obj = new GGraph(); break;
                case "group": obj = new GGroup(); break;
                case "list": obj = new GList { defaultItem = (string)def.Attribute("item") }; break;
                default: obj = new GImage(); break;
            }
            obj.name = (string)def.Attribute("n") ?? "";
            obj.x = Num(def, "x");
            obj.y = Num(def, "y");
            obj.SetSize(def.Attribute("w") != null ? Num(def, "w") : obj is GComponent ? obj.width : 100,
                        def.Attribute("h") != null ? Num(def, "h") : obj is GComponent ? obj.height : obj is GTextField ? 30 : 100);
            obj.visible = (string)def.Attribute("v") != "0";
            if (obj is GTextField tf)
            {
                if (def.Attribute("size") != null) tf.textFormat.size = (int)Num(def, "size");
                string auto = (string)def.Attribute("auto");
                if (auto != null) tf.autoSize = (AutoSizeType)Enum.Parse(typeof(AutoSizeType), auto, true);
                tf.text = (string)def.Attribute("text") ?? "";
            }
            if (obj is GList list)
                for (int i = (int)Num(def, "count"); i > 0; i--) list.AddItemFromPool();
            return obj;
        }

        static float Num(XElement e, string attr) =>
            e.Attribute(attr) == null ? 0 : float.Parse((string)e.Attribute(attr), CultureInfo.InvariantCulture);

        static IEnumerable<string[]> Pairs(XElement e, string attr) =>
            ((string)e.Attribute(attr) ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries).Select(s => s.Split(':'));
    }
}
