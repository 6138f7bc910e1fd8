// Stands in for FairyGUI's widgets: GButton, GLabel, GProgressBar, GList, GLoader, GImage, GGraph, GGroup, Controller, Transition.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace FairyGUI
{
    public delegate void ListItemRenderer(int index, GObject item);
    public delegate void PlayCompleteCallback();

    public class GImage : GObject { }

    public class GGroup : GObject { }

    public class GGraph : GObject
    {
        internal DisplayObject nativeObject;
        public void SetNativeObject(DisplayObject obj) => nativeObject = obj;
    }

    public class GLoader : GObject
    {
        string _url;
        NTexture _texture;
        public FillType fill { get; set; }
        public Color color { get; set; } = Color.white;

        public string url
        {
            get => _url;
            set { _url = value; _texture = null; }
        }
        public override string icon { get => url; set => url = value; }
        public NTexture texture
        {
            get => _texture;
            set { _texture = value; _url = null; }
        }
    }

    /// <summary>A component whose title and icon go to its "title" and "icon" children.</summary>
    public class GTitled : GComponent
    {
        internal string _title, _icon;
        public string title
        {
            get => _title;
            set { _title = value; SetPart("title", value); }
        }
        public override string text { get => title; set => title = value; }
        public override string icon
        {
            get => _icon;
            set { _icon = value; SetPart("icon", value); }
        }
    }

    public class GLabel : GTitled { }

    public class GButton : GTitled
    {
        internal bool _selected, checkMode;

        /// <summary>Also turns the "button" controller to its down page, as FairyGUI does.</summary>
        public bool selected
        {
            get => _selected;
            set
            {
                _selected = value;
                Controller c = _controllers.Find(k => k.name == "button");
                if (c != null && c.pageCount > 1) c.selectedIndex = value ? 1 : 0;
            }
        }
    }

    public class GProgressBar : GComponent
    {
        double _value;
        GTweener _tween;

        /// <summary>Setting the value stops a running TweenValue, as in FairyGUI.</summary>
        public double value
        {
            get => _value;
            set
            {
                _tween?.Kill();
                _value = value;
            }
        }

        public GTweener TweenValue(double value, float duration)
        {
            _tween?.Kill();
            return _tween = GTween.To((float)_value, (float)value, duration).SetTarget(this, v => _value = v);
        }
    }

    public class GList : GComponent
    {
        internal string defaultItem;
        public ListItemRenderer itemRenderer;

        readonly Dictionary<string, Queue<GObject>> _pool = new Dictionary<string, Queue<GObject>>();
        readonly EventCallback1 _clickItem;
        EventListener _onClickItem;
        int _numItems;

        /// <summary>Fires with data = the item when an item is clicked (the list listens to each item's onClick).</summary>
        public EventListener onClickItem => _onClickItem ?? (_onClickItem = new EventListener(this));

        public GList()
        {
            _scrollPane = new ScrollPane();
            _clickItem = context => onClickItem.Call(context.sender);
        }

        public GObject AddItemFromPool()
        {
            // As FairyGUI's GetFromPool, an item taken from the pool is shown again.
            if (_pool.TryGetValue(defaultItem, out Queue<GObject> q) && q.Count > 0)
            {
                GObject item = q.Dequeue();
                item.visible = true;
                return AddChild(item);
            }
            return AddChild(UIPackage.CreateObjectFromURL(defaultItem));
        }

        public void RemoveChildrenToPool()
        {
            while (_children.Count > 0) RemoveToPool(_children[_children.Count - 1]);
        }

        void RemoveToPool(GObject child)
        {
            RemoveChild(child);
            if (!_pool.TryGetValue(child.resourceURL, out Queue<GObject> q)) _pool[child.resourceURL] = q = new Queue<GObject>();
            q.Enqueue(child);
        }

        /// <summary>Keeps numItems children from the pool and renders each with itemRenderer.</summary>
        public int numItems
        {
            get => itemRenderer != null ? _numItems : _children.Count;
            set
            {
                _numItems = value;
                while (_children.Count < value) AddItemFromPool();
                while (_children.Count > value) RemoveToPool(_children[_children.Count - 1]);
                if (itemRenderer != null)
                    for (int i = 0; i < value; i++) itemRenderer(i, _children[i]);
            }
        }

        public void SetVirtual() { }

        public void AllChildSetVisible(bool value)
        {
            foreach (GObject child in _children) child.visible = value;
        }

        internal override GObject AddChildAt(GObject child, int index)
        {
            base.AddChildAt(child, index);
            child.onClick.Add(_clickItem);
            return child;
        }

        internal override void RemoveChild(GObject child)
        {
            child.onClick.Remove(_clickItem);
            base.RemoveChild(child);
        }
    }

    public class Controller
    {
        internal string name;
        internal int pageCount;
        int _selectedIndex;

        internal Controller(string name, int pageCount)
        {
            this.name = name;
            this.pageCount = pageCount;
        }

        public int selectedIndex
        {
            get => _selectedIndex;
            set
            {
                if (value < -1 || value >= pageCount)
                    throw new IndexOutOfRangeException($"FairyGUI: controller '{name}' has {pageCount} pages, not {value}");
                _selectedIndex = value;
            }
        }

        public void SetSelectedIndex(int value) => selectedIndex = value;
    }

    /// <summary>A named transition that lasts its duration on the player's clock, then calls back.
    /// It changes no property: the descriptions give only names and durations.</summary>
    public class Transition : ITick
    {
        internal string name;
        internal float duration;
        readonly GComponent _owner;
        PlayCompleteCallback _onComplete;
        float _left;
        bool _playing;

        internal Transition(GComponent owner, string name, float duration)
        {
            _owner = owner;
            this.name = name;
            this.duration = duration;
        }

        public void Play() => Play(null);
        public void Play(PlayCompleteCallback onComplete) => Start(onComplete);
        public void PlayReverse(PlayCompleteCallback onComplete) => Start(onComplete);

        /// <summary>Shifts the XY values of items labelled with this prefix; the descriptions label
        /// none, so there is nothing to shift.</summary>
        public void AddValueXY(string labelPrefix, float dx, float dy) { }

        void Start(PlayCompleteCallback onComplete)
        {
            Stop(true);
            _owner._played = name;
            _onComplete = onComplete;
            _playing = true;
            _left = duration;
            if (duration <= 0) Stop(true);
            else Ticker.Add(this);
        }

        /// <summary>Ends a playing transition, calling its callback when asked to (a replay does, a dispose does not).</summary>
        internal void Stop(bool callBack)
        {
            if (!_playing) return;
            _playing = false;
            Ticker.Remove(this);
            PlayCompleteCallback cb = _onComplete;
            _onComplete = null;
            if (callBack) cb?.Invoke();
        }

        bool ITick.Tick(float dt)
        {
            if (_owner.disposed) return false;
            _left -= dt;
            if (_left > 0) return true;
            Stop(true);
            return false;
        }
    }
}
