// Stands in for the Facebook SDK: initialises, prints what it is asked, and answers "not logged
// in": sign-in calls back cancelled, there is no access token, and shares and graph calls fail.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isUnityShown);
    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public enum HttpMethod { GET, POST, DELETE }

    public interface IResult
    {
        string Error { get; }
        bool Cancelled { get; }
    }
    public interface ILoginResult : IResult { }
    public interface IGraphResult : IResult { }
    public interface IShareResult : IResult { string PostId { get; } }

    /// <summary>
    /// Every result here reports an error and Cancelled at the same time, so a caller that tests
    /// Cancelled first treats each call as cancelled.
    /// </summary>
    class NotLoggedIn : ILoginResult, IGraphResult, IShareResult
    {
        public string Error => "not logged in";
        public bool Cancelled => true;
        public string PostId => null;
    }

    public class AccessToken
    {
        public static AccessToken CurrentAccessToken => null;
        public string UserId { get; }
        public string TokenString { get; }
        public IEnumerable<string> Permissions { get; } = new string[0];
    }

    public static class FB
    {
        public static bool IsInitialized { get; private set; }
        public static bool IsLoggedIn => false;

        /// <summary>
        /// Calls onInitComplete before returning and never calls onHideUnity, unlike the SDK, which
        /// calls it when its own UI covers the game.
        /// </summary>
        public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
        {
            IsInitialized = true;
            onInitComplete?.Invoke();
        }

        public static void ActivateApp() { }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            Console.WriteLine("[Facebook] log in asked: not logged in");
            callback?.Invoke(new NotLoggedIn());
        }

        public static void LogInWithPublishPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            Console.WriteLine("[Facebook] log in asked: not logged in");
            callback?.Invoke(new NotLoggedIn());
        }

        public static void LogOut() { }

        public static void ShareLink(Uri contentURL, string contentTitle, string contentDescription, Uri photoURL, FacebookDelegate<IShareResult> callback)
        {
            Console.WriteLine("[Facebook] share asked: " + contentURL + ": not logged in");
            callback?.Invoke(new NotLoggedIn());
        }

        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback, WWWForm formData)
        {
            Console.WriteLine("[Facebook] graph call asked: " + query + ": not logged in");
            callback?.Invoke(new NotLoggedIn());
        }
    }
}
