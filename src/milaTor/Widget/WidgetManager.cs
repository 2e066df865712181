/*
 * Keeps one widget instance per id, made on demand from the record's Resources prefab, plus a
 * stack of the shown widgets. Push and HideLastOne change both the stack and the widgets' active
 * state. RemoveWidget is reached through Widget.DestroyWidget and drops the widget from both the
 * stack and the id map.
 */
using UnityEngine;
using System.Collections.Generic;

namespace milaTor.Widget
{
	/// <summary>
	/// Makes widgets from their records' prefabs and keeps the shown ones on a stack, the top one
	/// last.
	/// </summary>
	public class WidgetManager : wSingleton<WidgetManager>
	{
		public List<WidgetData> datas;
		Dictionary<WidgetName, Widget> widgets = new Dictionary<WidgetName, Widget>();
		List<Widget> stack = new List<Widget>();

		public int nowStackSize
		{
			get { return stack.Count; }
		}

		/// <summary>
		/// Records with PoolOnLoad are made now and kept inactive until pushed.
		/// </summary>
		public override void Awake()
		{
			base.Awake();
			for (int i = 0; i < datas.Count; i++)
			{
				if (datas[i].PoolOnLoad)
				{
					Widget widget = MakeWidget(datas[i].Id);
					if (widget != null)
					{
						widget.gameObject.SetActive(false);
					}
				}
			}
		}

		public void Push(WidgetName id, bool show, bool hideLast)
		{
			Widget widget = GetWidget(id);
			if (widget == null)
			{
				widget = MakeWidget(id);
				if (widget == null)
				{
					return;
				}
			}
			// Removing first means pushing a widget already on the stack moves it to the top
			// instead of listing it twice; if it was the top, hideLast then hides the entry below
			// it.
			stack.Remove(widget);
			if (hideLast && stack.Count > 0)
			{
				stack[stack.Count - 1].gameObject.SetActive(false);
			}
			stack.Add(widget);
			if (show)
			{
				widget.gameObject.SetActive(true);
			}
		}

		public void HideLastOne()
		{
			// Precondition: the stack is not empty, else indexing throws.
			Widget top = stack[stack.Count - 1];
			stack.RemoveAt(stack.Count - 1);
			top.gameObject.SetActive(false);
		}

		public Widget GetWidget(WidgetName id)
		{
			Widget widget;
			widgets.TryGetValue(id, out widget);
			return widget;
		}

		/// <summary>
		/// Called by a widget being destroyed.
		/// </summary>
		public void RemoveWidget(Widget widget)
		{
			stack.Remove(widget);
			// Keys are gathered first because removing from a dictionary while enumerating it
			// throws.
			List<WidgetName> ids = new List<WidgetName>();
			foreach (KeyValuePair<WidgetName, Widget> pair in widgets)
			{
				if (pair.Value == widget)
				{
					ids.Add(pair.Key);
				}
			}
			for (int i = 0; i < ids.Count; i++)
			{
				widgets.Remove(ids[i]);
			}
		}

		Widget MakeWidget(WidgetName id)
		{
			WidgetData data = datas.Find(d => d.Id == id);
			if (data == null)
			{
				Debug.LogError("No WidgetData for widget " + id);
				return null;
			}
			GameObject widgetObject = (GameObject)Instantiate(Resources.Load(data.perfabPath));
			Widget widget = widgetObject.GetComponent<Widget>();
			// Indexer assignment replaces any earlier widget registered under this id.
			widgets[id] = widget;
			return widget;
		}
	}
}
