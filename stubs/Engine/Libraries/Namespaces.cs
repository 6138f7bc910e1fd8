// Namespaces of Unity-only packages that the game names in using lines and takes no type from.
// A namespace reaches the game only through a type in it, so each holds an internal marker.
namespace UnityEngine.UI { internal static class Namespace { } }
namespace UnityEngine.Events { internal static class Namespace { } }
namespace DoozyUI { internal static class Namespace { } }
