/*
 * Cuts UBB-formatted text into the lines a FairyGUI text field would wrap it into. Split lays the
 * text out in a temporary TextField with the given field's format, auto-size and width, and hands
 * each line's character count to Parse. Parse strips the known tags, keeps one entry per visible
 * character with its latest tag and value, and rebuilds each line from its share of entries.
 */
using FairyGUI;
using System.Collections.Generic;
using System.Text;
using FairyGUI.Utils;

public class TextSpliter
{

    public static TextSpliter inst = new TextSpliter();
    string _text;
    int _readPos;

    /// <summary>
    /// Holds the tag names Parse removes from the visible text; any other bracketed name stays as
    /// literal characters.
    /// </summary>
    HashSet<string> handlers;

    public TextSpliter()
    {
        handlers = new HashSet<string>();

        handlers.Add("url");
        handlers.Add("img");
        handlers.Add("b");
        handlers.Add("i");
        handlers.Add("u");
        handlers.Add("sup");
        handlers.Add("sub");
        handlers.Add("color");
        handlers.Add("font");
        handlers.Add("size");
        handlers.Add("align");
    }


    public List<string> Split(string text, GTextField textField, bool raw = false)
    {
        // The measured text is encoded for the HTML of the measuring field; the parse reads the
        // text itself, whose characters are the ones the line character counts count.
        string renderText = XMLUtils.EncodeString(text);

        TextField tf = new TextField();

        tf.textFormat = textField.textFormat;

        tf.autoSize = textField.autoSize;

        tf.maxWidth = textField.maxWidth;
        tf.htmlText = UBBParser.inst.Parse(renderText);

        // Collects one count per laid-out line, in order. Their sum must not exceed the number of
        // characters Parse finds, or indexing past its lists throws.
        List<int> split = new List<int>();
        foreach (TextField.LineInfo line in tf.lines)
        {
            split.Add(line.charCount);
        }

        return Parse(text, split, raw);
    }

    /// <summary>
    /// Builds parallel chars, tags and attrs lists, then consumes split's counts in turn, each
    /// count taking that many entries as one line. For example, "[color=#f00]ab[/color]c" with
    /// split [2,1] gives "[color=#f00]a[/color][color=#f00]b[/color]" and "c".
    /// </summary>
    public List<string> Parse(string text, List<int> split, bool raw = false)
    {
        List<string> chars = new List<string>();
        List<string> tags = new List<string>();
        List<string> attrs = new List<string>();

        _text = text;
        int pos = 0;
        int pos1, pos2;
        // tag and attr hold the last tag read, opening or closing, and apply to every character
        // added after it.
        string tag = null;
        string attr = null;
        StringBuilder buffer = null;

        while ((pos1 = _text.IndexOf('[', pos)) != -1)
        {
            if (buffer == null)
            {
                buffer = new StringBuilder();
            }
            // An escaped '[' is kept as text, without its backslash, and added to the
            // per-character lists with the text before it.
            if (pos1 > 0 && _text[pos1 - 1] == '\\')
            {
                string esc = _text.Substring(pos, pos1 - pos - 1) + "[";
                for (int i = 0; i < esc.Length; i++)
                {
                    chars.Add(esc[i] + "");
                    tags.Add(tag);
                    attrs.Add(attr);
                }
                buffer.Append(_text, pos, pos1 - pos - 1);
                buffer.Append('[');
                pos = pos1 + 1;
                continue;
            }

            string chs = _text.Substring(pos, pos1 - pos);
            for (int i = 0; i < chs.Length; i++)
            {
                chars.Add(chs[i] + "");
                tags.Add(tag);
                attrs.Add(attr);
            }

            buffer.Append(_text, pos, pos1 - pos);
            pos = pos1;

            // With no closing ']', the loop stops, and the tail block below keeps everything from
            // this '[' onward as plain characters.
            if ((pos2 = _text.IndexOf(']', pos)) == -1)
            {
                break;
            }

            // An empty "[]" is kept as two literal characters.
            if (pos2 == pos + 1)
            {
                for (int i = 0; i < 2; i++)
                {
                    chars.Add(_text[pos + i] + "");
                    tags.Add(tag);
                    attrs.Add(attr);
                }
                buffer.Append(_text, pos, 2);
                pos = pos2 + 1;
                continue;
            }

            // A leading '/' is skipped, so a closing tag sets the same name with no value, and
            // later characters are written unwrapped.
            int startPos = _text[pos + 1] == '/' ? pos + 2 : pos + 1;
            tag = _text.Substring(startPos, pos2 - startPos);
            _readPos = pos2 + 1;
            attr = null;
            int equalsPos = tag.IndexOf('=');
            if (equalsPos != -1)
            {
                attr = tag.Substring(equalsPos + 1);
                tag = tag.Substring(0, equalsPos);
            }

            tag = tag.ToLower();

            // Unknown tags, which also include names that differ only in case since the name is
            // lower-cased first, are kept character by character with brackets under their own
            // name and value.
            if (!handlers.Contains(tag))
            {
                for (int i = pos; i <= pos2; i++)
                {
                    chars.Add(_text[i] + "");
                    tags.Add(tag);
                    attrs.Add(attr);
                }
                buffer.Append(_text, pos, pos2 - pos + 1);
            }

            pos = _readPos;
        }

        List<string> ret = new List<string>();
        int start = 0;
        // A null buffer means no '[' occurred, so the lists are empty and the text is sliced
        // directly by the counts.
        if (buffer == null)
        {
            buffer = new StringBuilder();
            foreach (int i in split)
            {
                buffer.Clear();
                for (int j = start; j < (start + i); j++)
                {
                    buffer.Append(_text[j]);
                }
                ret.Add(buffer.ToString());
                start += i;
            }


        }
        else
        {
            if (pos < _text.Length)
            {
                string chs = _text.Substring(pos, _text.Length - pos);
                for (int i = 0; i < chs.Length; i++)
                {
                    chars.Add(chs[i] + "");
                    // The tail after the last tag carries an empty tag and value, so it is always
                    // written plain.
                    tags.Add("");
                    attrs.Add("");
                }
                buffer.Append(_text, pos, _text.Length - pos);
            }

            foreach (int i in split)
            {
                buffer.Clear();
                for (int j = start; j < (start + i); j++)
                {
                    string ch = chars[j];
                    string tg = tags[j];
                    string at = attrs[j];
                    // With raw set, every character is written bare. Otherwise each character with
                    // a value gets its own opening and closing tag, so every line is complete on
                    // its own. Tags without a value, such as b, are dropped.
                    if (raw || string.IsNullOrEmpty(at))
                    {
                        buffer.Append(ch);
                    }
                    else
                    {
                        buffer.Append("[");
                        buffer.Append(tg);
                        buffer.Append("=");
                        buffer.Append(at);
                        buffer.Append("]");
                        buffer.Append(ch);
                        buffer.Append("[/");
                        buffer.Append(tg);
                        buffer.Append("]");
                    }

                }
                ret.Add(buffer.ToString());
                start += i;
            }
        }
        _text = null;
        return ret;
    }
}
