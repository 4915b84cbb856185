// The scenes the game loads by name, built in C# as the Unity scene would wire them: each scene is a
// method of this class named after it (host/Scenes/NAME.cs), with helpers for the common objects.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Scenes
{
    public static void Build(string name)
    {
        // Only a public static method with no parameters can match. For example, Build("Game")
        // invokes Scenes.Game(), while helpers that take parameters, such as Canvas or Obj, never
        // match.
        MethodInfo scene = typeof(Scenes).GetMethod(name, BindingFlags.Public | BindingFlags.Static, null, Type.EmptyTypes, null);
        if (scene == null) throw new ArgumentException("No scene " + name);
        scene.Invoke(null, null);
    }

    public static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        // With worldPositionStays set to false, the child keeps its local values, so it sits at
        // its parent's origin until it is given a position.
        if (parent != null) go.transform.SetParent(parent.transform, false);
        // Activation is set after parenting. An inactive object makes its whole subtree inactive
        // in the hierarchy, and Screen skips such objects.
        go.SetActive(active);
        return go;
    }

    public static T Obj<T>(string name, GameObject parent = null, bool active = true) where T : Component
    {
        return Obj(name, parent, active).AddComponent<T>();
    }

    public static Text Label(string name, GameObject parent, string text = "", bool active = true)
    {
        Text label = Obj<Text>(name, parent, active);
        label.text = text;
        return label;
    }

    public static Button Btn(string name, GameObject parent, UnityAction onClick = null, bool active = true)
    {
        GameObject go = Obj(name, parent, active);
        // Every Btn gets an Image and a ButtonSFXOnClick. A null onClick leaves the button with no
        // listener.
        go.AddComponent<Image>();
        Button button = go.AddComponent<Button>();
        go.AddComponent<ButtonSFXOnClick>();
        if (onClick != null) button.onClick.AddListener(onClick);
        return button;
    }

    public static Image Img(string name, GameObject parent, bool active = true)
    {
        return Obj<Image>(name, parent, active);
    }

    public static GameObject Canvas(string name = "Canvas")
    {
        GameObject go = Obj(name);
        // The canvas is sized to the screen and centred at half its width and height, so its rect
        // spans from (0, 0) to the screen size.
        go.AddComponent<Canvas>();
        ((RectTransform)go.transform).sizeDelta = new Vector2(UnityEngine.Screen.width, UnityEngine.Screen.height);
        go.transform.position = new Vector3(UnityEngine.Screen.width / 2f, UnityEngine.Screen.height / 2f, 0);
        return go;
    }

    public static Camera MainCamera(GameObject parent = null)
    {
        GameObject go = Obj("Main Camera", parent);
        // The MainCamera tag is what Camera.main looks for. The z of -10 places the camera behind
        // the z = 0 plane along its forward axis.
        go.tag = "MainCamera";
        go.transform.localPosition = new Vector3(0, 0, -10);
        return go.AddComponent<Camera>();
    }

    /// <summary>A copy of a project prefab (Resources/PATH.json), as the scene holds it.</summary>
    public static GameObject Prefab(string path, GameObject parent = null)
    {
        // A null parent gives a root object. The name is reset to the last path segment, so
        // "UI/Orb" gives Orb, which drops the "(Clone)" suffix that Instantiate adds.
        GameObject go = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(path), parent == null ? null : parent.transform);
        go.name = path.Substring(path.LastIndexOf('/') + 1);
        return go;
    }
}
