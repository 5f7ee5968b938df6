// Stand-in for Unity's UI, events, event system and scene manager: only the members that the
// scripts, the example and the tests call.

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        UnityAction calls;
        public void AddListener(UnityAction call) { calls += call; }
        public void Invoke() { if (calls != null) calls(); }
    }

    public class UnityEvent<T0>
    {
        UnityAction<T0> calls;
        public void AddListener(UnityAction<T0> call) { calls += call; }
        public void Invoke(T0 arg0) { if (calls != null) calls(arg0); }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Text : Behaviour
    {
        public string text = "";
        internal override string Describe() { return "\"" + text + "\""; }
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public float fillAmount = 1;
        internal override string Describe() { return sprite ? "sprite " + sprite.name : fillAmount < 1 ? "fill " + Mathf.Format(fillAmount) : null; }
    }

    public class Slider : Behaviour
    {
        float current;
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();

        public float value
        {
            get { return current; }
            // Stores any number as given. Unity's Slider clamps the value to its min and max (0 to
            // 1 by default) before storing it and notifying listeners.
            set
            {
                if (current == value) return;
                current = value;
                onValueChanged.Invoke(value);
            }
        }

        internal override string Describe() { return "value " + Mathf.Format(current); }
    }

    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current;
        public GameObject currentSelectedGameObject { get; private set; }
        public void SetSelectedGameObject(GameObject selected) { currentSelectedGameObject = selected; }
        void Awake() { current = this; }
    }

    public class PointerEventData { }
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return Host.scene; }
        public static void LoadScene(int sceneBuildIndex) { Host.loading = sceneBuildIndex; }
        /// <summary>
        /// An unregistered name stores index -1 here. Unity logs an error and loads nothing.
        /// </summary>
        public static void LoadScene(string sceneName) { Host.loading = Host.scenes.FindIndex(s => s.name == sceneName); }
    }
}
