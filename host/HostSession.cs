// The host's part of what Unity does: it loads the app's one scene (the root object with Main, Game and UIManager,
// and the UnityDeeplinks receiver), runs the player loop, shows the screen as text and turns taps into clicks.
// The tests drive the app through this same class.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class HostSession
{
    const BindingFlags Fields = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

    public GameObject Root { get; private set; }
    public Game Game { get; private set; }
    public UIManager UiManager { get; private set; }
    public UnityDeeplinks Deeplinks { get; private set; }

    /// <summary>The numbered controls of the last Render: Buttons and input fields.</summary>
    public List<Component> Controls { get; } = new List<Component>();

    /// <summary>Loads the scene as Unity would at start; a fresh engine and fresh app statics, as in a new process.</summary>
    public void Load(string link = null)
    {
        PlayerLoop.Reset();
        Game.userData = null;
        AdvancedSearchScreen.advancedSearchData = null;

        // The scene root, as the scene file holds it: its serialized references point at the root's own components.
        GameObject scene = Resources.Load<GameObject>("Main");
        UIManager uiManager = scene.AddComponent<UIManager>();
        Game game = scene.AddComponent<Game>();
        SetField(game, "uiManager", uiManager);
        SetField(scene.GetComponent<Main>(), "game", game);
        // The scene's canvas, whose width UIManager reads from its parent.
        var canvas = new GameObject("Canvas");
        canvas.AddComponent<Canvas>();
        ((RectTransform)canvas.transform).sizeDelta = new Vector2(Screen.width, Screen.height);
        Root = UnityEngine.Object.Instantiate(scene, canvas.transform);
        Root.name = "Main";
        Game = Root.GetComponent<Game>();
        UiManager = Root.GetComponent<UIManager>();

        PitchPrefab();
        Deeplinks = new GameObject("UnityDeeplinks").AddComponent<UnityDeeplinks>();
        if (!string.IsNullOrEmpty(link))
        {
            Deeplinks.onDeeplink(link);
        }
    }

    /// <summary>The advanced search pitch, as its prefab holds it: a position for each title the backend knows, labelled.</summary>
    static void PitchPrefab()
    {
        var pitch = Resources.Load<GameObject>("UI/Widgets/AdvancedSearch/AdvancedSearchParameterContentPositions").GetComponent<AdvancedSearchParameterContentPositions>();
        foreach (var blank in pitch.pitchPositions) UnityEngine.Object.DestroyImmediate(blank.transform.parent.gameObject);
        pitch.pitchPositions = "GK SW DC DL DR WBL WBR DMC MC ML MR AMC AML AMR ST".Split(' ').Select(name =>
        {
            var position = UnityEngine.Object.Instantiate(Resources.Load<AdvancedSearchPitchPosition>("AdvancedSearchPitchPosition"), pitch.transform);
            position.PositionName = name;
            var label = new GameObject(name).AddComponent<TextMeshProUGUI>();
            label.text = name;
            label.transform.SetParent(position.GetComponentInChildren<Button>(true).transform);
            return position;
        }).ToArray();
    }

    static void SetField(object target, string name, object value)
    {
        FieldInfo field = target.GetType().GetField(name, Fields);
        // The blank child (in its holder) that stood for the reference before the scene's own object is set.
        if (field.GetValue(target) is Component stray && stray.transform.parent != null)
        {
            UnityEngine.Object.DestroyImmediate(stray.transform.parent.gameObject);
        }
        field.SetValue(target, value);
    }

    /// <summary>Runs frames for the given real seconds, at Application.targetFrameRate.</summary>
    public void Run(float seconds)
    {
        DateTime end = DateTime.UtcNow.AddSeconds(seconds);
        do
        {
            Frame();
        } while (DateTime.UtcNow < end);
    }

    /// <summary>Runs frames until the condition holds; false when it did not within the seconds given.</summary>
    public bool RunUntil(Func<bool> condition, float seconds = 10)
    {
        DateTime end = DateTime.UtcNow.AddSeconds(seconds);
        while (!condition())
        {
            if (DateTime.UtcNow > end) return false;
            Frame();
        }
        return true;
    }

    public void Frame()
    {
        DateTime start = DateTime.UtcNow;
        PlayerLoop.RunFrame();
        int fps = Application.targetFrameRate > 0 ? Application.targetFrameRate : 30;
        int left = 1000 / fps - (int)(DateTime.UtcNow - start).TotalMilliseconds;
        if (left > 0) Thread.Sleep(left);
    }

    public ScreenBase CurrentScreen => UiManager.GetCurrentScreen();
    public DialogBase CurrentDialog => UiManager.GetCurrentDialog();

    /// <summary>The active texts of the screen, header, bottom bar and dialog, with the controls numbered.</summary>
    public string Render()
    {
        Controls.Clear();
        var sb = new StringBuilder();
        string screen = CurrentScreen != null ? CurrentScreen.GetType().Name : "none";
        string dialog = CurrentDialog != null ? CurrentDialog.GetType().Name : "none";
        sb.AppendLine("==== screen: " + screen + "   dialog: " + dialog);
        foreach (string part in new[] { "headerParent", "screensParent", "ftueParent", "footerParent", "dialogParent" })
        {
            var parent = (Transform)typeof(UIManager).GetField(part, Fields).GetValue(UiManager);
            if (parent == null || !parent.gameObject.activeInHierarchy || parent.childCount == 0) continue;
            var lines = new List<string>();
            Walk(parent, lines);
            if (lines.Count == 0) continue;
            sb.AppendLine("-- " + part.Replace("Parent", ""));
            foreach (string line in lines) sb.AppendLine(line);
        }
        return sb.ToString();
    }

    void Walk(Transform t, List<string> lines)
    {
        if (!t.gameObject.activeInHierarchy) return;
        Component control = Control(t.gameObject);
        if (control != null)
        {
            Controls.Add(control);
            var inner = new List<string>();
            foreach (Transform child in t) Texts(child, inner);
            string own = Text(t.gameObject);
            if (own != null) inner.Insert(0, own);
            string kind = control is Button ? "button" : control is OpenHyperlink ? "link" : "input";
            lines.Add("[" + Controls.Count + "] " + kind + " " + t.gameObject.name + (inner.Count > 0 ? ": " + string.Join(" | ", inner) : ""));
            return;
        }
        string text = Text(t.gameObject);
        if (text != null) lines.Add("  " + text);
        foreach (Transform child in t) Walk(child, lines);
    }

    static void Texts(Transform t, List<string> texts)
    {
        if (!t.gameObject.activeInHierarchy) return;
        string text = Text(t.gameObject);
        if (text != null) texts.Add(text);
        foreach (Transform child in t) Texts(child, texts);
    }

    static string Text(GameObject go)
    {
        string text = null;
        foreach (Component c in go.GetComponents<Component>())
        {
            if (c is TMP_Text tmp && tmp.enabled) text = tmp.text;
        }
        return string.IsNullOrWhiteSpace(text) ? null : text.Replace("\n", " / ");
    }

    static Component Control(GameObject go)
    {
        foreach (Component c in go.GetComponents<Component>())
        {
            if (c is Button || c is TMP_InputField || c is OpenHyperlink) return c;
        }
        return null;
    }

    /// <summary>Taps control n of the last Render, or types text into it and submits it (taps those words of a link text); false when there is no such control.</summary>
    public bool Tap(int n, string text = null)
    {
        if (n < 1 || n > Controls.Count || Controls[n - 1] == null) return false;
        // As in Unity, what a click handler throws is logged and the app goes on.
        try { Click(Controls[n - 1], text); }
        catch (Exception e) { Debug.LogException(e); }
        return true;
    }

    static void Click(Component control, string text)
    {
        switch (control)
        {
            case Button button:
                button.OnPointerClick(null);
                break;
            case TMP_InputField input:
                input.Select();
                if (text == null) break;
                input.text = text;
                input.onEndEdit.Invoke(text);
                input.onSubmit.Invoke(text);
                break;
            case OpenHyperlink link:
                // The pointer goes on the words given (the text's start without), as the TMP stand-in lays the text out.
                Input.mousePosition = new Vector3(text == null ? 0 : link.GetComponent<TMP_Text>().text.IndexOf(text), 0);
                link.OnPointerClick(null);
                break;
        }
    }

    /// <summary>Taps the first control whose rendered line holds the words; false when none does.</summary>
    public bool Tap(string words, string text = null)
    {
        string[] lines = Render().Split('\n');
        foreach (string line in lines)
        {
            if (!line.StartsWith("[") || !line.Contains(words)) continue;
            return Tap(int.Parse(line.Substring(1, line.IndexOf(']') - 1)), text);
        }
        return false;
    }

    public void Back() => Input.PressKey(KeyCode.Escape);
}
