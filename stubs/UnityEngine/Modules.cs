// Stand-in for Unity's UI, events, scene manager and Playables/Timeline modules (UnityEngine.UI,
// UnityEngine.Events, UnityEngine.SceneManagement, UnityEngine.Playables, UnityEngine.Timeline):
// the members that src/ calls and the few a host needs to build scenes. Unity is not rebuilt.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void RemoveAllListeners() => listeners.Clear();
        public void Invoke()
        {
            foreach (var call in listeners.ToArray()) call();
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        public RectTransform rectTransform => (RectTransform)transform;
    }

    public class Image : Graphic
    {
        public Sprite sprite;

        /// <summary>Sizes the rect to the sprite's texture.</summary>
        public void SetNativeSize() => rectTransform.sizeDelta = new Vector2(sprite.texture.width, sprite.texture.height);
    }

    public class Text : Graphic
    {
        public string text = string.Empty;
    }

    public class Button : MonoBehaviour
    {
        public UnityEvent onClick = new UnityEvent();
        public bool interactable = true;
        public Image image => GetComponent<Image>();
    }

    public class Slider : MonoBehaviour
    {
        public float value;
    }
}

namespace UnityEngine.SceneManagement
{
    using UnityEngine.Events;

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public enum LoadSceneMode { Single }

    /// <summary>A load takes effect at the end of the frame: every root not kept is destroyed, then sceneLoaded is raised.</summary>
    public static class SceneManager
    {
        static Scene active;
        static string pending;
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => active;
        /// <summary>
        /// Any name is accepted, unlike Unity, which logs an error for a scene not in the build and
        /// loads nothing.
        /// </summary>
        public static void LoadScene(string sceneName) => pending = sceneName;

        internal static void Finish()
        {
            if (pending == null) return;
            foreach (var go in Engine.Objects.ToArray())
                if (go.transform.parent == null && !go.keep) Object.Destroy(go);
            active.name = pending;
            pending = null;
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        }

        internal static void Reset()
        {
            active = new Scene();
            pending = null;
            sceneLoaded = null;
        }
    }
}

namespace UnityEngine.Playables
{
    public struct FrameData { }

    public struct PlayableGraph
    {
        IExposedPropertyTable resolver;
        public static PlayableGraph Create() => new PlayableGraph();
        public void SetResolver(IExposedPropertyTable value) => resolver = value;
        public IExposedPropertyTable GetResolver() => resolver;
    }

    public struct Playable
    {
        PlayableGraph graph;
        public static Playable Create(PlayableGraph graph) => new Playable { graph = graph };
        public PlayableGraph GetGraph() => graph;
    }
}

namespace UnityEngine.Timeline
{
    using UnityEngine.Playables;

    public class BasicPlayableBehaviour : Object
    {
        public virtual void OnGraphStart(Playable playable) { }
        public virtual void OnBehaviourPlay(Playable playable, FrameData info) { }
        public virtual void OnBehaviourPause(Playable playable, FrameData info) { }
    }
}
