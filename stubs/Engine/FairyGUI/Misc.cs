// Stands in for FairyGUI's small pieces: Stage, UIConfig, NTexture, DisplayObject, GoWrapper, ScrollPane, FillType.
using UnityEngine;

namespace FairyGUI
{
    public enum FillType { None, Scale }

    public static class Stage
    {
        public static bool isTouchOnUI => false;
    }

    public static class UIConfig
    {
        public static string defaultFont = "";
    }

    public class NTexture
    {
        internal readonly Texture nativeTexture;
        public NTexture(Texture texture) { nativeTexture = texture; }
    }

    public class DisplayObject
    {
        public Vector3 position { get; set; }
    }

    /// <summary>Holds a GameObject (a Spine skeleton) shown in a GGraph.</summary>
    public class GoWrapper : DisplayObject
    {
        public GameObject wrapTarget { get; set; }
        public bool supportStencil { get; set; }
    }

    /// <summary>Scrolling has no effect on a screen printed as text.</summary>
    public class ScrollPane
    {
        public bool touchEffect { get; set; } = true;
        public void SetPercY(float value, bool ani) { }
        public void ScrollBottom() { }
    }
}
