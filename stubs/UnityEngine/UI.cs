// Stand-in for the Unity engine's UI: a button that passes a click on while it is interactable,
// and a text that keeps what it shows.
namespace UnityEngine.UI
{
    public class Button : Component
    {
        public bool interactable = true;
        public System.Action onClick;

        /// <summary>A click on the button, as the event system would pass it.</summary>
        public void OnPointerClick()
        {
            if (interactable && gameObject.activeInHierarchy)
            {
                onClick?.Invoke();
            }
        }
    }

    public class Text : Component
    {
        public string text;
    }
}
