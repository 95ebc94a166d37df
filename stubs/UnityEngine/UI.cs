// Stand-in for the Unity engine: the UI components the scripts use, in screen pixels.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;

        public RectTransform rectTransform
        {
            get { return (RectTransform)transform; }
        }
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1;

        public void SetNativeSize()
        {
            if (sprite)
                rectTransform.sizeDelta = sprite.size;
        }
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class Slider : Behaviour
    {
        public float value;
    }

    public class Scrollbar : Behaviour
    {
        public float size;
    }

    public class Dropdown : Behaviour
    {
        public int value;
    }

    public class GraphicRaycaster : Behaviour
    {
        public void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
            Collect(transform, eventData.position, resultAppendList);
        }

        static void Collect(Transform t, Vector2 point, List<RaycastResult> results)
        {
            if (!t.gameObject.activeSelf)
                return;
            Vector2 d = point - (Vector2)t.position, half = ((RectTransform)t).sizeDelta / 2;
            // Results are appended parent before child with no depth sorting, unlike Unity, which
            // returns them topmost first.
            if (t.GetComponent<Graphic>() && System.Math.Abs(d.x) <= half.x && System.Math.Abs(d.y) <= half.y)
                results.Add(new RaycastResult { gameObject = t.gameObject });
            foreach (Transform child in t.children)
                Collect(child, point, results);
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
    }

    public class PointerEventData
    {
        public Vector2 position;
        public Camera pressEventCamera;

        public PointerEventData(EventSystem eventSystem)
        {
        }
    }

    public struct RaycastResult
    {
        public GameObject gameObject;
    }

    public interface IDragHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}

namespace UnityEngine
{
    public static class RectTransformUtility
    {
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            // Camera, rotation, scale and pivot are ignored and the result is always true, unlike
            // Unity, which can return false.
            localPoint = screenPoint - (Vector2)rect.position;
            return true;
        }
    }
}
