// Stands in for Unity's UnityWebRequest: real HTTP through one HttpClient, sent on a background task. Requests for hosts
// that are not this machine go to the address in the setting SERVER_STANDIN (same path and query), or fail as a network
// error when it is not set. The waiting coroutine resumes in the player loop once the response is in.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    /// <summary>
    /// Sending either fails before SendWebRequest returns, so isDone is already true, or completes
    /// on a background task; Unity's own requests always finish asynchronously, on a later frame.
    /// </summary>
    public class UnityWebRequest : IDisposable
    {
        static readonly HttpClient client = new HttpClient(new SocketsHttpHandler { UseProxy = false }) { Timeout = Timeout.InfiniteTimeSpan };
        readonly Dictionary<string, string> headers = new Dictionary<string, string>();
        UnityWebRequestAsyncOperation operation;
        volatile bool finished;
        bool networkError;

        public string url { get; set; }
        public string method { get; set; }
        public int timeout { get; set; }
        public UploadHandler uploadHandler { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public long responseCode { get; private set; }
        public string error { get; private set; }
        public bool isDone => finished;
        public bool isNetworkError => finished && networkError;
        public bool isHttpError => finished && !networkError && responseCode >= 400;

        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }
        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler) : this(url, method)
        { this.downloadHandler = downloadHandler; this.uploadHandler = uploadHandler; }

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, "GET", new DownloadHandlerBuffer(), null);

        public void SetRequestHeader(string name, string value) => headers[name] = value;

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (operation != null) throw new InvalidOperationException("UnityWebRequest has already been sent");
            operation = new UnityWebRequestAsyncOperation(this);
            Uri target = Target(url);
            if (target == null) Fail(0, "Cannot resolve destination host");
            else
            {
                var message = new HttpRequestMessage(new HttpMethod(method ?? "GET"), target);
                if (uploadHandler?.data != null) message.Content = new ByteArrayContent(uploadHandler.data);
                foreach (var h in headers)
                    if (!message.Headers.TryAddWithoutValidation(h.Key, h.Value))
                    {
                        message.Content ??= new ByteArrayContent(Array.Empty<byte>());
                        message.Content.Headers.Remove(h.Key);
                        message.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                    }
                var cts = timeout > 0 ? new CancellationTokenSource(TimeSpan.FromSeconds(timeout)) : new CancellationTokenSource();
                Task.Run(() => Send(message, cts.Token));
            }
            return operation;
        }

        // Where a request really goes: loopback as is, any other host to SERVER_STANDIN, or nowhere (null).
        internal static Uri Target(string address)
        {
            if (!Uri.TryCreate(address, UriKind.Absolute, out var uri) || (uri.Scheme != "http" && uri.Scheme != "https")) return null;
            if (uri.IsLoopback || uri.Host == "localhost" || (IPAddress.TryParse(uri.Host.Trim('[', ']'), out var ip) && IPAddress.IsLoopback(ip))) return uri;
            var standIn = Environment.GetEnvironmentVariable("SERVER_STANDIN");
            if (string.IsNullOrEmpty(standIn) || !Uri.TryCreate(standIn, UriKind.Absolute, out var s)) return null;
            return new Uri(s, uri.PathAndQuery);
        }

        async Task Send(HttpRequestMessage message, CancellationToken token)
        {
            try
            {
                using var response = await client.SendAsync(message, token);
                byte[] body = await response.Content.ReadAsByteArrayAsync(token);
                downloadHandler?.SetData(body);
                responseCode = (long)response.StatusCode;
                error = responseCode >= 400 ? "HTTP/1.1 " + responseCode + " " + response.ReasonPhrase : null;
                finished = true;
            }
            catch (OperationCanceledException) { Fail(0, "Request timeout"); }
            catch (Exception e) { Fail(0, e is HttpRequestException h && h.InnerException != null ? h.InnerException.Message : e.Message); }
        }

        void Fail(long code, string message) { responseCode = code; error = message; networkError = true; finished = true; }

        /// <summary>
        /// Dispose does nothing here, so the handlers stay usable and a request in flight runs on;
        /// Unity's Dispose frees the request's resources and, by default, disposes its handlers.
        /// </summary>
        public void Dispose() { }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal UnityWebRequestAsyncOperation(UnityWebRequest request) { webRequest = request; }
        public UnityWebRequest webRequest { get; }
        internal override bool Done => webRequest.isDone;
    }

    public class UploadHandler : IDisposable
    {
        public byte[] data { get; protected set; }
        public void Dispose() { }
    }

    public class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data) { this.data = data; }
    }

    public class DownloadHandler : IDisposable
    {
        byte[] received;
        internal void SetData(byte[] bytes) => received = bytes;
        public byte[] data => received;
        public string text => received == null ? "" : System.Text.Encoding.UTF8.GetString(received);
        public void Dispose() { }
    }

    public class DownloadHandlerBuffer : DownloadHandler { }
}
