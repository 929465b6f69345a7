// Stand-in for the sharing plugin: sharing a link only logs it and reports a posted share.
using System;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void FacebookDelegate<T>(T result);

    public interface IShareResult
    {
        string PostId { get; }
        bool Cancelled { get; }
    }

    public static class FB
    {
        /// <summary>
        /// Unlike the Facebook SDK's share dialog, this only logs, then calls back at once, never
        /// cancelled.
        /// </summary>
        public static void ShareLink(Uri contentURL = null, string contentTitle = "", string contentDescription = "",
            Uri photoURL = null, FacebookDelegate<IShareResult> callback = null)
        {
            string link = contentURL == null ? "(no link)" : contentURL.ToString();
            Debug.Log("Share stand-in: shared " + link + " \"" + contentTitle + "\"");
            if (callback != null)
            {
                callback(new ShareResult());
            }
        }

        private class ShareResult : IShareResult
        {
            public string PostId
            {
                get { return "stand-in-post"; }
            }

            public bool Cancelled
            {
                get { return false; }
            }
        }
    }
}
