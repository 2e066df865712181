// Stand-in for the Unity engine (UnityEngine.UI): widgets that hold their values, and the vertex effects
// (BaseVertexEffect, Shadow) whose ModifyVertices the host calls when it builds a mesh. Nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine
{
	public class TextGenerator
	{
		// Set by the host: the size best fit chose.
		public int fontSizeUsedForBestFit;
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;

		public void SetVerticesDirty() { }
	}

	public class Text : Graphic
	{
		public string text = "";
		public bool resizeTextForBestFit;
		public int resizeTextMaxSize = 40;
		TextGenerator generator;

		public TextGenerator cachedTextGenerator
		{
			get
			{
				if (generator == null)
					generator = new TextGenerator();
				return generator;
			}
		}
	}

	public class Image : Graphic
	{
		public Sprite sprite;

		public void SetNativeSize() { }
	}

	public class Button : Behaviour
	{
		[Serializable]
		public class ButtonClickedEvent : UnityEvent { }

		ButtonClickedEvent clicked = new ButtonClickedEvent();

		public ButtonClickedEvent onClick { get { return clicked; } }
	}

	public class Toggle : Behaviour
	{
		public bool isOn;
	}

	public struct UIVertex
	{
		public Vector3 position;
		public Color32 color;
	}

	public abstract class BaseVertexEffect : Behaviour
	{
		protected Graphic graphic { get { return GetComponent<Graphic>(); } }

		public bool IsActive() { return isActiveAndEnabled; }

		public abstract void ModifyVertices(List<UIVertex> verts);

#if UNITY_EDITOR
		protected virtual void OnValidate() { }
#endif
	}

	public class Shadow : BaseVertexEffect
	{
		public Color effectColor = new Color(0f, 0f, 0f, 0.5f);
		public Vector2 effectDistance = new Vector2(1f, -1f);
		public bool useGraphicAlpha = true;

		// Appends an unchanged copy of verts[start..end), then moves the originals by (x, y) and gives them the
		// shadow colour, its alpha scaled by the vertex's own when useGraphicAlpha is set.
		protected void ApplyShadow(List<UIVertex> verts, Color32 color, int start, int end, float x, float y)
		{
			for (int i = start; i < end; i++)
			{
				UIVertex v = verts[i];
				verts.Add(v);
				v.position = new Vector3(v.position.x + x, v.position.y + y, v.position.z);
				Color32 c = color;
				if (useGraphicAlpha)
					c.a = (byte)(c.a * v.color.a / 255);
				v.color = c;
				verts[i] = v;
			}
		}

		public override void ModifyVertices(List<UIVertex> verts)
		{
			if (!IsActive())
				return;
			ApplyShadow(verts, effectColor, 0, verts.Count, effectDistance.x, effectDistance.y);
		}
	}
}
