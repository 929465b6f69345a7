// Part of the engine stand-in for Unity (not Unity itself): asks the frame loop to switch scenes
// before the next frame. Like Unity, it refuses a call from another thread than the main one.
using System;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            if (!Engine.OnMainThread)
            {
                throw new InvalidOperationException("LoadScene can only be called from the main thread.");
            }
            Engine.RequestLoad(sceneName);
        }
    }
}
