// Stand-in for the plugin's task helpers: a continuation that runs on the engine's main thread.
using System;
using System.Threading.Tasks;
using UnityEngine;

namespace Firebase.Extensions
{
    public static class TaskExtension
    {
        // The continuation runs at the start of the next frame, once the task has finished.
        public static Task ContinueWithOnMainThread<T>(this Task<T> task, Action<Task<T>> continuation)
        {
            return task.ContinueWith(done => Engine.Post(() => continuation(done)));
        }
    }
}
