// Stand-in for the Unity engine (UnityEngine.Events, UnityEngine.EventSystems): a listener list invoked in
// order, and the pointer event data and handler interfaces the host calls on widgets.
using System;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	[Serializable]
	public class UnityEvent
	{
		// Runtime listeners only: not copied as serialized data.
		[NonSerialized]
		UnityAction calls;

		public void AddListener(UnityAction call) { calls += call; }

		public void RemoveListener(UnityAction call) { calls -= call; }

		public void Invoke()
		{
			if (calls != null)
				calls();
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
		public Vector2 delta;
		public bool dragging;
	}

	public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
	public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
	public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
	public interface IDragHandler { void OnDrag(PointerEventData eventData); }
	public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
}
