// A plain stand-in for Unity's scene manager, not Unity itself: loading a scene only records its name.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static Scene active;
        public static void LoadScene(string sceneName) { active.name = sceneName; }
        public static Scene GetActiveScene() { return active; }
    }
}
