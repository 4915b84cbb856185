// Stand-in for Unity's event system (UnityEngine.EventSystems) and scene loading
// (UnityEngine.SceneManagement), with the stand-in-only entries the host uses for clicks, drags and keys.
using System;
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public class BaseEventData { }

    public class PointerEventData : BaseEventData
    {
        public Vector2 position;
        public Vector2 delta;
    }

    public interface IEventSystemHandler { }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }


    /// <summary>
    /// Stand-in only: the pointer as the host drives it. Each call acts in the next frame, as in
    /// Unity: Fire1 and mousePosition are set for Update, then the click reaches the object.
    /// </summary>
    public static class Pointer
    {
        /// <summary>Where an object stands on the screen: a canvas object's position is in pixels already.</summary>
        public static Vector3 ScreenPosition(GameObject go)
        {
            if (Handler<Canvas>(go) != null || Camera.main == null) return go.transform.position;
            return Camera.main.WorldToScreenPoint(go.transform.position);
        }

        /// <summary>The object itself or its nearest parent that has a handler of type T, as Unity's event system bubbles.</summary>
        private static GameObject Handler<T>(GameObject go)
        {
            for (Transform t = go.transform; t != null; t = t.parent)
                if (t.gameObject.GetComponent<T>() != null) return t.gameObject;
            return null;
        }

        public static void Click(GameObject target)
        {
            Vector3 screen = ScreenPosition(target);
            Input.PressPointer(screen);
            EngineLoop.pendingInput += () =>
            {
                if (target == null || !target.activeInHierarchy) return;
                PointerEventData data = new PointerEventData { position = screen };
                GameObject clicked = null;
                for (Transform t = target.transform; t != null && clicked == null; t = t.parent)
                {
                    GameObject go = t.gameObject;
                    if (go.GetComponent<UI.Selectable>() != null || go.GetComponent<IPointerClickHandler>() != null) clicked = go;
                }
                if (clicked != null)
                {
                    foreach (Component c in clicked.components.ToArray())
                    {
                        if (c.destroyed || !(c is Behaviour b) || !b.enabled) continue;
                        if (c is UI.Button button && button.IsInteractable()) button.onClick.Invoke();
                        else if (c is UI.Toggle toggle && toggle.IsInteractable()) toggle.isOn = !toggle.isOn;
                        if (c is IPointerClickHandler handler) handler.OnPointerClick(data);
                    }
                }
                if (target.GetComponent<Collider2D>() != null)
                    foreach (Component c in target.components.ToArray())
                        if (c is MonoBehaviour mb && mb.enabled && !mb.destroyed) EngineLoop.Call(mb, "OnMouseDown");
            };
        }

        /// <summary>Begin-drag on the source, a drag to the target's screen position, then end-drag there.</summary>
        public static void Drag(GameObject source, GameObject target)
        {
            Vector3 from = ScreenPosition(source);
            EngineLoop.pendingInput += () =>
            {
                GameObject handler = Handler<IBeginDragHandler>(source) ?? Handler<IDragHandler>(source);
                if (handler == null || !handler.activeInHierarchy) return;
                Vector3 to = target == null ? from : ScreenPosition(target);
                PointerEventData data = new PointerEventData { position = from };
                foreach (IBeginDragHandler h in handler.GetComponents<IBeginDragHandler>()) h.OnBeginDrag(data);
                data.delta = (Vector2)(to - from);
                data.position = to;
                foreach (IDragHandler h in handler.GetComponents<IDragHandler>()) h.OnDrag(data);
                foreach (IEndDragHandler h in handler.GetComponents<IEndDragHandler>()) h.OnEndDrag(data);
            };
        }

        public static void Key(KeyCode key) { Input.PressKey(key); EngineLoop.pendingInput += () => { }; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        private static string pending;
        private static string active = "";

        /// <summary>Stand-in only: builds a scene by name; the host fills it.</summary>
        public static Action<string> sceneBuilder;

        public static void LoadScene(string sceneName) { pending = sceneName; }
        public static Scene GetActiveScene() { return new Scene { name = active }; }

        /// <summary>Stand-in only: a load asked for and not yet done.</summary>
        public static bool isLoadPending { get { return pending != null; } }

        internal static void RunPendingLoad()
        {
            if (pending == null) return;
            string name = pending;
            pending = null;
            EngineLoop.UnloadScene();
            active = name;
            if (sceneBuilder != null) EngineLoop.Build(() => sceneBuilder(name));
        }

        /// <summary>Stand-in only: the host's first scene, built at once.</summary>
        public static void LoadFirst(string sceneName)
        {
            pending = sceneName;
            RunPendingLoad();
        }

        internal static void Reset() { pending = null; active = ""; }
    }
}
