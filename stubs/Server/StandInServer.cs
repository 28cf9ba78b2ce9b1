/*
 * Start builds the server, optionally points its data at a state file, starts the listener and
 * runs Loop on a background thread. Loop takes each request in turn and passes it to Handle, and
 * returns once GetContext throws, as it does after Stop closes the listener. An exception while
 * handling is logged and answered with 400.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using System.Web;

/// <summary>
/// Stands in for the app's backend on http://127.0.0.1:PORT/. The engine stand-in sends every
/// request for a non-local host here with its path and query, so routes go by path only. Data
/// replies are a JSON array of one DataResponse, encrypted as the app decrypts them; the
/// geolocation and event routes answer plain text. Requests are handled one at a time.
/// </summary>
public class StandInServer
{
    const string AesKey = "YOUR_AES_KEY";

    readonly HttpListener listener = new HttpListener();
    readonly StandInData data;

    public int Port { get; }

    StandInServer(int port, string dataPath)
    {
        Port = port;
        data = new StandInData(dataPath ?? Path.Combine(AppContext.BaseDirectory, "data.json"));
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
    }

    public static StandInServer Start(int port, string dataPath = null, string statePath = null)
    {
        StandInServer server = new StandInServer(port, dataPath);
        if (statePath != null)
        {
            server.data.KeepState(statePath);
        }
        server.listener.Start();
        new Thread(server.Loop) { IsBackground = true, Name = "StandInServer" }.Start();
        return server;
    }

    public void Stop()
    {
        listener.Close();
    }

    void Loop()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try
            {
                context = listener.GetContext();
            }
            catch (Exception)
            {
                return;
            }

            try
            {
                Handle(context);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("[server] " + context.Request.Url + ": " + e.Message);
                Write(context, 400, "bad request");
            }
        }
    }

    void Handle(HttpListenerContext context)
    {
        HttpListenerRequest request = context.Request;
        string path = request.Url.AbsolutePath.TrimEnd('/').ToLowerInvariant();
        var query = HttpUtility.ParseQueryString(request.Url.Query);
        string body = request.HasEntityBody ? new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd() : string.Empty;

        switch (path)
        {
            case "":
                Write(context, 200, "ok");
                return;
            case "/event":
                Console.WriteLine("[event] " + body);
                Write(context, 200, "ok");
                return;
            case "/api/geolocation":
                Write(context, 200, data.Geolocation.ToJsonString(), "application/json");
                return;
            case "/api/router":
                if (query["code"] != data.RouterKey)
                {
                    Write(context, 403, "wrong key");
                    return;
                }
                Reply(context, data.Router());
                return;
            case "/api/data":
            case "/api/advsearch":
            case "/api/nationslist":
            case "/api/apilink":
                if (query["code"] != data.DataKey)
                {
                    Write(context, 403, "wrong key");
                    return;
                }
                JsonObject response = data.Answer(path, query, body);
                data.SaveState();
                if (response == null)
                {
                    Write(context, 200, "ok");
                    return;
                }
                Reply(context, response);
                return;
            default:
                Write(context, 404, "not found");
                return;
        }
    }

    static void Reply(HttpListenerContext context, JsonObject response)
    {
        Write(context, 200, EncryptHelper.EncryptString(new JsonArray(response).ToJsonString(), AesKey));
    }

    static void Write(HttpListenerContext context, int status, string text, string contentType = "text/plain")
    {
        byte[] bytes = Encoding.UTF8.GetBytes(text);
        context.Response.StatusCode = status;
        context.Response.ContentType = contentType + "; charset=utf-8";
        context.Response.ContentLength64 = bytes.Length;
        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        context.Response.Close();
    }
}
