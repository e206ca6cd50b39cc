// Stand-in for Unity's UI, event and scene modules (UnityEngine.UI, .Events, .EventSystems, .SceneManagement, .Assertions).
using System.Collections.Generic;

namespace UnityEngine.Events
{
    /// <summary>
    /// Unity's Button also does nothing unless the left button was used and the button is
    /// interactable; this stub ignores eventData and has no interactable check.
    /// </summary>
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);

        public void RemoveListener(UnityAction call) => listeners.Remove(call);

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray()) call();
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public GameObject pointerEnter;
    }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;
    using UnityEngine.EventSystems;

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    public class Button : Behaviour, IPointerClickHandler
    {
        public UnityEvent onClick { get; } = new UnityEvent();

        // A click reaches the listeners only while the button is active and enabled.
        public void OnPointerClick(PointerEventData eventData)
        {
            if (isActiveAndEnabled) onClick.Invoke();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
    }
}

namespace UnityEngine.Assertions
{
    public static class Assert
    {
    }
}
