// A stand-in for the Unity engine's UI, not the engine: Text, Image, Button, BaseVertexEffect and
// UIVertex (UnityEngine.UI), EventTrigger and PointerEventData (UnityEngine.EventSystems), and the
// UnityEvent that a Button's onClick is.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void Invoke() { foreach (UnityAction call in listeners.ToArray()) call(); }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class Image : Behaviour
	{
		float fill = 1f;
		public float fillAmount { get { return fill; } set { fill = System.Math.Max(0f, System.Math.Min(1f, value)); } }	// kept within 0 to 1
	}

	public class Button : Behaviour
	{
		public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	public struct UIVertex
	{
		public Vector3 position;
		public Color32 color;
	}

	public abstract class BaseVertexEffect : MonoBehaviour
	{
		public bool IsActive() { return enabled && gameObject.activeInHierarchy; }
		public abstract void ModifyVertices(List<UIVertex> verts);
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { }

	public class EventTrigger : MonoBehaviour
	{
		public virtual void OnPointerDown(PointerEventData eventData) { }
		public virtual void OnPointerUp(PointerEventData eventData) { }
	}
}
