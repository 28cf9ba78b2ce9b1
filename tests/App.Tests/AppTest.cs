using System.Net;
using System.Net.Sockets;
using UnityEngine;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Boots the app as the host does, against the backend stand-in started in this process, with a fresh data folder
/// per test (so a fresh device for the stand-in).
/// </summary>
public abstract class AppTest : IDisposable
{
    static readonly Lazy<int> serverPort = new Lazy<int>(() =>
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        StandInServer.Start(port);
        return port;
    });

    protected readonly HostSession App = new HostSession();
    /// <summary>What the app and the stand-ins print while the test runs (OpenURL, ads, sharing, the backend's events).</summary>
    protected readonly StringWriter Printed = new StringWriter();
    readonly TextWriter console = Console.Out;
    readonly string dataPath = Path.Combine(Path.GetTempPath(), "app-test-" + Guid.NewGuid().ToString("N"));

    protected AppTest()
    {
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", dataPath);
        Environment.SetEnvironmentVariable("SERVER_STANDIN", "http://127.0.0.1:" + serverPort.Value);
        Console.SetOut(Printed);
    }

    /// <summary>What is printed while the action runs.</summary>
    protected string PrintedBy(Action act)
    {
        int from = Printed.GetStringBuilder().Length;
        act();
        return Printed.ToString().Substring(from);
    }

    /// <summary>Starts the app (again, on the same data folder) and waits for the given screen.</summary>
    protected void Start<TScreen>(string link = null) where TScreen : ScreenBase
    {
        App.Load(link);
        Assert.True(App.RunUntil(() => App.CurrentScreen is TScreen, 20), "no " + typeof(TScreen).Name + ":\n" + App.Render());
    }

    /// <summary>A first start that skips each step of the first-time flow, up to the home screen.</summary>
    protected void StartAtHome()
    {
        Start<FtueChooseFavouritesScreen>();
        Tap("skipButton");
        Assert.True(Wait(() => App.Render().Contains("Choose your favourite player")), App.Render());
        foreach (Type step in new[] { typeof(FtueEnableNotificationsScreen), typeof(FtueKeyFeaturesScreen), typeof(HomeScreenNew) })
        {
            ScreenBase before = App.CurrentScreen;
            Tap("skipButton");
            Assert.True(Wait(() => App.CurrentScreen != before && step.IsInstanceOfType(App.CurrentScreen), 20), "no " + step.Name + ":\n" + App.Render());
        }
    }

    /// <summary>Renders the screen, then taps the first control whose line holds the words.</summary>
    protected void Tap(string words, string text = null)
    {
        Assert.True(App.Tap(words, text), "nothing to tap holds '" + words + "':\n" + App.Render());
        App.Run(0.1f);
    }

    /// <summary>Taps the control of the row showing the words (their first or last line): of the controls whose row (the
    /// parent of their holder) holds the words, the last one above that line, else the first one below it.</summary>
    protected void TapRow(string words, bool last = false)
    {
        string[] lines = App.Render().Split('\n');
        int at = last ? Array.FindLastIndex(lines, l => l.Contains(words)) : Array.FindIndex(lines, l => l.Contains(words));
        int Line(int n) => Array.FindIndex(lines, l => l.StartsWith("[" + n + "]"));
        var inRow = Enumerable.Range(1, App.Controls.Count)
            .Where(n => App.Controls[n - 1].transform.parent.parent.GetComponentsInChildren<TMPro.TMP_Text>().Any(t => t.text.Contains(words))).ToList();
        int control = inRow.Where(n => Line(n) <= at).DefaultIfEmpty(inRow.FirstOrDefault(n => Line(n) > at)).Last();
        Assert.True(at >= 0 && App.Tap(control), "no row '" + words + "':\n" + App.Render());
        App.Run(0.1f);
    }

    protected bool Wait(Func<bool> condition, float seconds = 10) => App.RunUntil(condition, seconds);

    public virtual void Dispose()
    {
        Console.SetOut(console);
        PlayerLoop.Reset();
        try { Directory.Delete(dataPath, true); } catch (IOException) { }
    }
}
