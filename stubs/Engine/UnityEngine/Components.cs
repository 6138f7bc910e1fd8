// Stands in for Unity's built-in components (sound, animation, sprites, particles, camera) and its editor and physics calls; no rendering or audio output.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public float volume { get; set; } = 1;
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop, whereas Unity clears it once a clip that does not loop
        /// has ended.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class AudioListener : Behaviour { }

    public class AnimationClip : Object
    {
        public float length { get; internal set; }
    }

    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips { get; internal set; } = new AnimationClip[0];
    }

    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public string state { get; private set; }
        public void Play(string stateName) => state = stateName;
    }

    public class Renderer : Component
    {
        public int sortingOrder { get; set; }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
    }

    public class ParticleSystem : Component
    {
        public void Play() { }
    }

    public class Camera : Behaviour
    {
        public int cullingMask { get; set; } = -1;
        public static Camera main => Object.FindObjectOfType<Camera>();
    }

    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawCube(Vector3 center, Vector3 size) { }
    }

    public static class LayerMask
    {
        /// <summary>
        /// Every name gives -1 here, which Unity returns only for an undefined layer name.
        /// </summary>
        public static int NameToLayer(string layerName) => -1;
    }

    public static class Physics
    {
        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore) { }
    }
}
