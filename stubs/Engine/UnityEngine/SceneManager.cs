// Stands in for Unity's scene loading: a scene is the list of root objects that the player registers for it in Host.Scenes.
using System;
using System.Linq;
using StandIn;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Activate(sceneName);

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => LoadSceneAsync(sceneBuildIndex.ToString());

        /// <summary>Loading ends at 0.9 and waits there until allowSceneActivation is set, as in Unity.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            bool done = false;
            SceneLoad op = new SceneLoad(() => done);
            Action check = null;
            check = () =>
            {
                if (!op.allowSceneActivation) return;
                Host.Frame -= check;
                Activate(sceneName);
                done = true;
            };
            Host.Frame += check;
            return op;
        }

        class SceneLoad : AsyncOperation
        {
            public SceneLoad(Func<bool> isDone) { done = isDone; }
            public override float progress => isDone ? 1 : 0.9f;
        }

        static void Activate(string sceneName)
        {
            if (!Host.Scenes.TryGetValue(sceneName, out Action createRoots))
                throw new ArgumentException("Scene '" + sceneName + "' is not in the build");
            foreach (GameObject go in GameObject.all.Where(g => g.transform.parent == null && !g.keepOnLoad).ToList())
                Object.Destroy(go);
            createRoots();
        }
    }
}
