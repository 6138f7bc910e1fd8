// Stands in for FairyGUI's GObject, GComponent and GRoot: a plain tree of UI objects without rendering.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace FairyGUI
{
    public class GObject
    {
        public string name = "";
        public object data;

        internal GComponent _parent;
        internal string _gameObjectName;
        internal string resourceURL;
        internal GGroup group;
        internal Controller gearCtl;
        internal int[] gearPages;
        internal bool disposed;
        internal float _width, _height;

        bool _visible = true, _touchable = true, _grayed;
        float _x, _y, _scaleX = 1, _scaleY = 1, _alpha = 1;
        int _sortingOrder;
        EventListener _onClick, _onFocusIn;

        public EventListener onClick => _onClick ?? (_onClick = new EventListener(this));
        public EventListener onFocusIn => _onFocusIn ?? (_onFocusIn = new EventListener(this));

        public GComponent parent => _parent;
        public string gameObjectName => _gameObjectName;

        public bool visible { get => _visible; set => _visible = value; }
        public bool touchable { get => _touchable; set => _touchable = value; }
        public bool grayed { get => _grayed; set => _grayed = value; }
        public bool enabled
        {
            get => !_grayed && _touchable;
            set { _grayed = !value; _touchable = value; }
        }

        public virtual string text { get => null; set { } }
        public virtual string icon { get => null; set { } }

        public float x { get => _x; set => _x = value; }
        public float y { get => _y; set => _y = value; }
        /// <summary>
        /// Only x and y are kept here: the getter's z is always 0 and a z that is set is dropped,
        /// whereas FairyGUI's GObject also stores and returns z.
        /// </summary>
        public Vector3 position
        {
            get => new Vector3(_x, _y, 0);
            set { _x = value.x; _y = value.y; }
        }

        public float width { get => _width; set => SetSize(value, _height); }
        public float height { get => _height; set => SetSize(_width, value); }
        public void SetSize(float wv, float hv)
        {
            _width = wv;
            _height = hv;
            HandleSizeChanged();
        }
        internal virtual void HandleSizeChanged() { }

        public float scaleX => _scaleX;
        public float scaleY => _scaleY;
        public void SetScale(float wv, float hv)
        {
            _scaleX = wv;
            _scaleY = hv;
        }

        public float alpha { get => _alpha; set => _alpha = value; }

        /// <summary>Non-zero orders keep a child above the zero-order ones, sorted ascending, as FairyGUI does.</summary>
        public int sortingOrder
        {
            get => _sortingOrder;
            set
            {
                if (value < 0) value = 0;
                if (_sortingOrder == value) return;
                int old = _sortingOrder;
                _sortingOrder = value;
                _parent?.ChildSortingOrderChanged(this, old, value);
            }
        }

        public GList asList => this as GList;
        public GGraph asGraph => this as GGraph;
        public GImage asImage => this as GImage;
        public GTextField asTextField => this as GTextField;

        public void MakeFullScreen() => SetSize(GRoot.inst.width, GRoot.inst.height);

        /// <summary>Gives this object the focus; onFocusIn fires when the focus moves to it.</summary>
        public void RequestFocus()
        {
            if (GRoot.inst.focus == this) return;
            GRoot.inst.focus = this;
            _onFocusIn?.Call();
        }

        public GTweener TweenFade(float endValue, float duration) =>
            GTween.To(_alpha, endValue, duration).SetTarget(this, v => _alpha = v);

        public virtual void Dispose()
        {
            if (disposed) return;
            disposed = true;
            _parent?.RemoveChild(this);
            if (GRoot.inst.focus == this) GRoot.inst.focus = null;
        }

        /// <summary>Shown on screen by itself: visible, its group shown, its gear page selected, and
        /// (for a component) a non-empty area, since a component clips its content.</summary>
        internal bool shown =>
            _visible && (group == null || group.shown)
            && (gearCtl == null || Array.IndexOf(gearPages, gearCtl.selectedIndex) >= 0)
            && !(this is GComponent && (_width <= 0 || _height <= 0));

        internal void SetSizeRaw(float wv, float hv)
        {
            _width = wv;
            _height = hv;
        }
    }

    public class GComponent : GObject
    {
        internal readonly List<GObject> _children = new List<GObject>();
        internal readonly List<Controller> _controllers = new List<Controller>();
        internal readonly List<Transition> _transitions = new List<Transition>();
        internal string _played;
        internal ScrollPane _scrollPane;

        public ScrollPane scrollPane => _scrollPane;
        public int numChildren => _children.Count;

        public GObject GetChildAt(int index)
        {
            if (index < 0 || index >= _children.Count)
                throw new ArgumentOutOfRangeException(nameof(index), $"FairyGUI: no child {index} in '{gameObjectName ?? name}' ({_children.Count} children)");
            return _children[index];
        }

        internal GObject GetChild(string childName) => _children.Find(c => c.name == childName);

        public GObject AddChild(GObject child) => AddChildAt(child, _children.Count);

        internal virtual GObject AddChildAt(GObject child, int index)
        {
            if (child._parent == this)
            {
                SetChildIndex(child, index);
                return child;
            }
            child._parent?.RemoveChild(child);
            // An index below 0 or past the children without a sorting order is clamped here,
            // whereas FairyGUI's AddChildAt throws for an index outside 0 to numChildren.
            if (child.sortingOrder != 0) index = SortedPos(child);
            else index = Math.Min(Math.Max(index, 0), ZeroCount());
            _children.Insert(index, child);
            child._parent = this;
            return child;
        }

        internal virtual void RemoveChild(GObject child)
        {
            if (_children.Remove(child)) child._parent = null;
        }

        public void RemoveChildren()
        {
            while (_children.Count > 0) RemoveChild(_children[_children.Count - 1]);
        }

        public void SetChildIndex(GObject child, int index)
        {
            int old = _children.IndexOf(child);
            if (old < 0) throw new ArgumentException("FairyGUI: not a child of this container");
            if (child.sortingOrder != 0) return;
            _children.RemoveAt(old);
            _children.Insert(Math.Min(Math.Max(index, 0), ZeroCount()), child);
        }

        internal void ChildSortingOrderChanged(GObject child, int oldValue, int newValue)
        {
            _children.Remove(child);
            _children.Insert(newValue == 0 ? ZeroCount() : SortedPos(child), child);
        }

        int ZeroCount() => _children.FindAll(c => c.sortingOrder == 0).Count;

        int SortedPos(GObject child)
        {
            int i = 0;
            while (i < _children.Count && (_children[i] == child || _children[i].sortingOrder == 0 || _children[i].sortingOrder <= child.sortingOrder)) i++;
            return i;
        }

        public Controller GetControllerAt(int index) => _controllers[index];
        public Transition GetTransitionAt(int index) => _transitions[index];
        public Transition GetTransition(string transName) => _transitions.Find(t => t.name == transName);

        /// <summary>Called once the children, controllers and transitions of the description exist.</summary>
        public virtual void ConstructFromXML(FairyGUI.Utils.XML xml) { }

        public override void Dispose()
        {
            if (disposed) return;
            foreach (Transition t in _transitions) t.Stop(false);
            for (int i = _children.Count - 1; i >= 0; i--) _children[i].Dispose();
            base.Dispose();
        }

        /// <summary>Sets the text of a button's or label's "title" child and the icon of its "icon" child.</summary>
        internal void SetPart(string part, string value)
        {
            GObject child = GetChild(part);
            if (child == null) return;
            if (part == "title") child.text = value;
            else child.icon = value;
        }
    }

    public class GRoot : GComponent
    {
        static GRoot _inst;
        internal GObject focus;

        public static GRoot inst
        {
            get
            {
                if (_inst == null)
                {
                    _inst = new GRoot();
                    _inst.SetSizeRaw(Screen.width, Screen.height);
                }
                return _inst;
            }
        }

        /// <summary>
        /// Both methods do nothing in this stub, whereas FairyGUI's GRoot turns the stage's UI
        /// sound on in EnableSound and off in DisableSound.
        /// </summary>
        public void EnableSound() { }
        public void DisableSound() { }
    }
}
