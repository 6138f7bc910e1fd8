// Stands in for FairyGUI.Utils: XML (opaque), UBBParser and XMLUtils.
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace FairyGUI.Utils
{
    /// <summary>What ConstructFromXML receives: the component's description.</summary>
    public class XML
    {
        internal readonly XElement element;
        internal XML(XElement element) { this.element = element; }
    }

    public static class XMLUtils
    {
        public static string EncodeString(string str) =>
            str?.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("'", "&apos;").Replace("\"", "&quot;");
    }

    /// <summary>Turns UBB tags ([b], [color=#f00], [url=..], [img]..[/img] ...) into HTML; other brackets stay.</summary>
    public class UBBParser
    {
        public static UBBParser inst = new UBBParser();

        static readonly Regex Tag = new Regex(@"\[(/?)(b|i|u|sup|sub|color|size|font|url|align)(?:=([^\]]*))?\]");

        public string Parse(string text)
        {
            text = Regex.Replace(text, @"\[img\]([^\[]*)\[/img\]", "<img src=\"$1\"/>");
            return Tag.Replace(text, m =>
            {
                string tag = m.Groups[2].Value, attr = m.Groups[3].Value;
                bool close = m.Groups[1].Value == "/";
                switch (tag)
                {
                    case "color": return close ? "</font>" : $"<font color=\"{attr}\">";
                    case "size": return close ? "</font>" : $"<font size=\"{attr}\">";
                    case "font": return close ? "</font>" : $"<font face=\"{attr}\">";
                    case "url": return close ? "</a>" : $"<a href=\"{attr}\">";
                    case "align": return close ? "</p>" : $"<p align=\"{attr}\">";
                    default: return close ? $"</{tag}>" : $"<{tag}>";
                }
            });
        }
    }
}
