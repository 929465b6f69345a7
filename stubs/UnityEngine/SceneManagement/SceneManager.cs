// Part of the engine stand-in for Unity (not Unity itself): asks the frame loop to switch scenes
// before the next frame. Safe to call from any thread.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.RequestLoad(sceneName);
        }
    }
}
