// Stand-in for Unity's SceneManager: the host opens the one scene with the code that builds its objects;
// LoadScene loads it at the start of the next frame: the root objects not kept with DontDestroyOnLoad are
// destroyed and the scene is built again.
using System;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        private static Scene active;
        private static Action build;
        private static bool loading;

        // Stand-in only: the host's part, called once; builds the scene now and again at each load.
        public static void Open(string name, Action builder)
        {
            active.name = name;
            build = builder;
            loading = false;
            build();
        }

        public static Scene GetActiveScene() => active;

        public static void LoadScene(string sceneName) => loading = true;

        internal static void LoadPending()
        {
            if (!loading) return;
            loading = false;
            foreach (var go in GameObject.all.Where(g => (object)g.transform.parent == null && !g.keptOnLoad).ToArray())
                go.DestroyNow();
            build();
        }
    }
}
