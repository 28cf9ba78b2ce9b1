// Stands in for Unity's old WWW download (over the UnityWebRequest stand-in) and WWWForm (a holder of the form's parts).
using System;
using System.Collections.Generic;
using UnityEngine.Networking;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        readonly UnityWebRequest request;
        public WWW(string url) { request = UnityWebRequest.Get(url); request.SendWebRequest(); }
        public override bool keepWaiting => !request.isDone;
        public bool isDone => request.isDone;
        public string error => request.error;
        public string text => request.isDone ? request.downloadHandler.text : "";
        public byte[] bytes => request.downloadHandler.data ?? Array.Empty<byte>();
        public void LoadImageIntoTexture(Texture2D texture) => texture?.LoadImage(bytes);
        public static string EscapeURL(string s) => System.Net.WebUtility.UrlEncode(s);
        public void Dispose() => request.Dispose();
    }

    public class WWWForm
    {
        readonly List<(string name, byte[] data, string fileName)> fields = new List<(string, byte[], string)>();
        /// <summary>
        /// Parts are only stored; unlike Unity's WWWForm, nothing builds or exposes the form's
        /// body.
        /// </summary>
        public void AddBinaryData(string fieldName, byte[] contents, string fileName) => fields.Add((fieldName, contents, fileName));
    }
}
