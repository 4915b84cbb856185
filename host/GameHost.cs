// The start: does the Unity player's part. Builds the scene the game asks for by name, runs frames,
// takes typed commands and prints the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameHost
{
    public const float frameSeconds = 0.05f;
    public const float settleSeconds = 30f;

    public bool quit;

    public GameHost(string dataDir)
    {
        EngineLoop.Reset();
        Application.persistentDataPath = Path.GetFullPath(dataDir);
        Directory.CreateDirectory(Application.persistentDataPath);
        Application.isQuitting = false;
        Application.onQuit = () => quit = true;
        SceneManager.sceneBuilder = Scenes.Build;
    }

    public string sceneName { get { return SceneManager.GetActiveScene().name; } }

    public string Start(string scene)
    {
        SceneManager.LoadFirst(scene);
        Settle();
        return Screen();
    }

    public void Frames(float seconds)
    {
        for (float t = 0; t < seconds - 1e-4f && !quit; t += frameSeconds) EngineLoop.Step(frameSeconds);
    }

    /// <summary>Runs frames until no tween runs and no scene load waits, at most 30 s of game time.</summary>
    public void Settle()
    {
        // Two quiet frames in a row: a scene just loaded starts its tweens in its first frame.
        int quiet = 0;
        for (float t = 0; t < settleSeconds && !quit && quiet < 2; t += frameSeconds)
        {
            EngineLoop.Step(frameSeconds);
            quiet = LeanTween.tweensRunning == 0 && !SceneManager.isLoadPending ? quiet + 1 : 0;
        }
    }

    /// <summary>Runs one typed command and returns the screen after it.</summary>
    public string Do(string line)
    {
        string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return Screen();
        string arg = words.Length > 1 ? words[1].Trim() : "";
        switch (words[0])
        {
            case "tap":
                Pointer.Click(Find(arg));
                break;
            case "drag":
                string[] ends = arg.Split(new[] { " onto " }, StringSplitOptions.None);
                Pointer.Drag(Find(ends[0].Trim()), Find(ends[1].Trim()));
                break;
            case "swipe":
                Lean.LeanTouch.SimulateSwipe(new Vector2(arg == "left" ? -300 : 300, 0));
                break;
            case "key":
                Pointer.Key(arg == "escape" ? KeyCode.Escape : (KeyCode)Enum.Parse(typeof(KeyCode), arg, true));
                break;
            case "wait":
                Frames(float.Parse(arg, CultureInfo.InvariantCulture));
                break;
            case "show":
                return Screen();
            case "quit":
                quit = true;
                return "";
            default:
                throw new ArgumentException("Unknown command: " + words[0]);
        }
        Settle();
        return Screen();
    }

    /// <summary>The object by path or name; the newest active match wins, or with NAME#N the N-th (from 1).</summary>
    public static GameObject Find(string name)
    {
        int hash = name.LastIndexOf('#');
        int nth = hash > 0 && int.TryParse(name.Substring(hash + 1), out int n) ? n : 0;
        if (nth > 0) name = name.Substring(0, hash);
        List<GameObject> found = new List<GameObject>();
        foreach (GameObject go in UnityEngine.Object.FindObjectsOfType<GameObject>())
        {
            string path = PathOf(go);
            if (go.name == name || path == name || path.EndsWith("/" + name)) found.Add(go);
        }
        if (found.Count == 0 || nth > found.Count) throw new ArgumentException("Nothing active is named " + name);
        return nth > 0 ? found[nth - 1] : found[found.Count - 1];
    }

    private static IEnumerable<GameObject> Active()
    {
        List<GameObject> list = new List<GameObject>();
        foreach (GameObject root in UnityEngine.Object.FindObjectsOfType<GameObject>().Where(g => g.transform.parent == null)) Walk(root, list);
        return list;
    }

    private static void Walk(GameObject go, List<GameObject> list)
    {
        if (!go.activeInHierarchy) return;
        list.Add(go);
        foreach (Transform child in go.transform) Walk(child.gameObject, list);
    }

    public static string PathOf(GameObject go)
    {
        return go.transform.parent == null ? go.name : PathOf(go.transform.parent.gameObject) + "/" + go.name;
    }

    /// <summary>The scene name and every active Text as "path: text".</summary>
    public string Screen()
    {
        StringBuilder sb = new StringBuilder("== " + sceneName + " ==\n");
        foreach (GameObject go in Active())
        {
            Text text = go.GetComponent<Text>();
            if (text != null && text.enabled && !string.IsNullOrEmpty(text.text))
                sb.Append(PathOf(go)).Append(": ").Append(text.text.Replace("\n", " ")).Append('\n');
        }
        return sb.ToString();
    }
}
