// Stands in for FairyGUI's text objects (GTextField, GRichTextField, GTextInput, TextField), laid out in a fixed-width font.
using System;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;

namespace FairyGUI
{
    public enum AlignType { Left, Center, Right }
    public enum AutoSizeType { None, Both, Height, Shrink }

    public class TextFormat
    {
        internal int size = 30;
    }

    /// <summary>
    /// The layout rule: a narrow (ASCII) character is half the font size wide, any other one the
    /// font size; lines break at '\n' and, where the field wraps, before a character that would
    /// pass the width. A line is the font size high, with 3 pixels between lines.
    /// </summary>
    public class TextField : DisplayObject
    {
        public class LineInfo
        {
            public int charCount;
            internal float width;
        }

        internal const int LineGap = 3;
        internal float layoutWidth;
        string _text = "";
        readonly List<LineInfo> _lines = new List<LineInfo>();
        float _textWidth, _textHeight;

        public TextFormat textFormat { get; set; } = new TextFormat();
        public AutoSizeType autoSize { get; set; } = AutoSizeType.Both;
        public float maxWidth { get; set; }

        public string text { get => _text; set => _text = value ?? ""; }

        /// <summary>Lays out the text of the HTML without its tags.</summary>
        public string htmlText
        {
            set => text = WebUtility.HtmlDecode(Regex.Replace(value ?? "", "<[^>]*>", ""));
        }

        public List<LineInfo> lines
        {
            get
            {
                Layout();
                return _lines;
            }
        }

        internal float textWidth { get { Layout(); return _textWidth; } }
        internal float textHeight { get { Layout(); return _textHeight; } }

        void Layout()
        {
            int size = textFormat.size;
            float wrap = autoSize == AutoSizeType.Both ? maxWidth : layoutWidth;
            if (wrap <= 0) wrap = float.MaxValue;
            _lines.Clear();
            LineInfo line = new LineInfo();
            foreach (char c in _text)
            {
                if (c == '\n')
                {
                    line.charCount++;
                    _lines.Add(line);
                    line = new LineInfo();
                    continue;
                }
                float w = c < 128 ? size / 2f : size;
                if (line.charCount > 0 && line.width + w > wrap)
                {
                    _lines.Add(line);
                    line = new LineInfo();
                }
                line.width += w;
                line.charCount++;
            }
            _lines.Add(line);
            _textWidth = 0;
            foreach (LineInfo l in _lines) _textWidth = Math.Max(_textWidth, l.width);
            _textHeight = _lines.Count * size + (_lines.Count - 1) * LineGap;
        }
    }

    public class InputTextField : TextField
    {
        internal InputTextField() { autoSize = AutoSizeType.None; }
    }

    public class GTextField : GObject
    {
        internal readonly TextField _tf;

        public GTextField() { _tf = CreateTextField(); }
        internal virtual TextField CreateTextField() => new TextField();

        public override string text
        {
            get => _tf.text;
            set
            {
                _tf.text = value;
                UpdateSize();
            }
        }

        public AlignType align { get; set; }
        public AutoSizeType autoSize
        {
            get => _tf.autoSize;
            set { _tf.autoSize = value; UpdateSize(); }
        }
        public float maxWidth
        {
            get => _tf.maxWidth;
            set { _tf.maxWidth = value; UpdateSize(); }
        }
        public TextFormat textFormat => _tf.textFormat;

        /// <summary>The number of laid-out lines (the project's own addition to FairyGUI).</summary>
        public int textLines => _tf.lines.Count;
        public float textWidth => _tf.textWidth;

        internal override void HandleSizeChanged()
        {
            _tf.layoutWidth = _width;
            if (_tf.autoSize == AutoSizeType.Height) SetSizeRaw(_width, _tf.textHeight);
        }

        /// <summary>Follows the text: Both sizes the field to it, Height keeps the width and takes its height.</summary>
        internal void UpdateSize()
        {
            _tf.layoutWidth = _width;
            if (_tf.autoSize == AutoSizeType.Both) SetSizeRaw(_tf.textWidth, _tf.textHeight);
            else if (_tf.autoSize == AutoSizeType.Height) SetSizeRaw(_width, _tf.textHeight);
        }
    }

    public class GRichTextField : GTextField { }

    public class GTextInput : GTextField
    {
        EventListener _onChanged;
        public EventListener onChanged => _onChanged ?? (_onChanged = new EventListener(this));
        public InputTextField inputTextField => (InputTextField)_tf;
        internal override TextField CreateTextField() => new InputTextField();
    }
}
