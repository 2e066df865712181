using System.Collections.Generic;
using UnityEngine.UI;

namespace UnityEngine.UI
{
	/// <summary>
	/// Eight-direction outline: four diagonal and four axis-aligned copies, with offsets shrunk for
	/// best-fit text.
	/// </summary>
	[AddComponentMenu("UI/Effects/NicerOutline", 15)]
	public class NicerOutline : BaseVertexEffect
	{
        [SerializeField]
        private Color m_EffectColor = new Color(0f, 0f, 0f, 0.5f);

        [SerializeField]
		private Vector2 m_EffectDistance = new Vector2(1f, -1f);

        [SerializeField]
		private bool m_UseGraphicAlpha = true;

		public Color effectColor
        {
            get
            {
                return this.m_EffectColor;
            }
            set
            {
                this.m_EffectColor = value;
                if (base.graphic != null)
                {
                    base.graphic.SetVerticesDirty();
                }
            }
        }

		public Vector2 effectDistance
        {
            get
            {
                return this.m_EffectDistance;
            }
            set
            {
				// Clamping happens before the equality check, so a value that clamps to the stored
				// one causes no redraw.
				if (value.x > 600)
					value.x = 600;
				if (value.x < -600)
					value.x = -600;
				if (value.y > 600)
					value.y = 600;
				if (value.y < -600)
					value.y = -600;

                if (this.m_EffectDistance == value)
                {
                    return;
                }
                this.m_EffectDistance = value;
                if (base.graphic != null)
                {
                    base.graphic.SetVerticesDirty();
                }
            }
        }

		public bool useGraphicAlpha
        {
            get
            {
                return this.m_UseGraphicAlpha;
            }
            set
            {
                this.m_UseGraphicAlpha = value;
                if (base.graphic != null)
                {
                    base.graphic.SetVerticesDirty();
                }
            }
        }

		/// <summary>
		/// Appends an unchanged copy of verts[start..end), then turns the originals into the
		/// shifted, recoloured shadow.
		/// </summary>
		protected void ApplyShadow(List<UIVertex> verts, Color32 color, int start, int end, float x, float y)
        {
            // Reserves room for doubling so the Adds in the loop do not reallocate repeatedly.
            int neededCapacity = verts.Count * 2;
            if (verts.Capacity < neededCapacity)
            {
                verts.Capacity = neededCapacity;
            }
            for (int i = start; i < end; i++)
            {
                UIVertex vertex = verts[i];
                verts.Add(vertex);
                Vector3 position = vertex.position;
                position.x += x;
                position.y += y;
                vertex.position = position;
                Color32 newColor = color;
                if (this.m_UseGraphicAlpha)
                {
                    // Integer math scales the effect alpha by the vertex alpha, e.g. 128 with
                    // vertex alpha 128 gives 64.
                    newColor.a = (byte)(newColor.a * verts[i].color.a / 255);
                }
                vertex.color = newColor;
                verts[i] = vertex;
            }
        }
        /// <summary>
        /// Each pass shades the block the previous pass appended, so N vertices become 9N and the
        /// untouched glyphs come last and draw on top.
        /// </summary>
        public override void ModifyVertices(List<UIVertex> verts)
        {
            if (!base.IsActive())
            {
                return;
            }
            Text text = GetComponent<Text>();
            float scale = 1f;
            if (text && text.resizeTextForBestFit)
            {
                // e.g. best-fit size 20 with max size 41 gives 20/40 = 0.5, halving the offsets.
                scale = (float)text.cachedTextGenerator.fontSizeUsedForBestFit / (text.resizeTextMaxSize - 1);
            }
            float distanceX = this.effectDistance.x * scale;
            float distanceY = this.effectDistance.y * scale;
            int start = 0;
            int count = verts.Count;
            this.ApplyShadow(verts, this.effectColor, start, verts.Count, distanceX, distanceY);
            start = count;
            count = verts.Count;
            this.ApplyShadow(verts, this.effectColor, start, verts.Count, distanceX, -distanceY);
            start = count;
            count = verts.Count;
            this.ApplyShadow(verts, this.effectColor, start, verts.Count, -distanceX, distanceY);
            start = count;
            count = verts.Count;
            this.ApplyShadow(verts, this.effectColor, start, verts.Count, -distanceX, -distanceY);
            start = count;
            count = verts.Count;
			// These last four passes offset along one axis only.
			this.ApplyShadow(verts, this.effectColor, start, verts.Count, distanceX, 0);
			start = count;
			count = verts.Count;
			this.ApplyShadow(verts, this.effectColor, start, verts.Count, -distanceX, 0);
			start = count;
			count = verts.Count;
			this.ApplyShadow(verts, this.effectColor, start, verts.Count, 0, distanceY);
			start = count;
			count = verts.Count;
			this.ApplyShadow(verts, this.effectColor, start, verts.Count, 0, -distanceY);
		}

#if UNITY_EDITOR
		protected override void OnValidate()
		{
			// Sends Inspector edits through the setter so out-of-range values get clamped and
			// stored. An in-range value equals itself and returns early.
			effectDistance = m_EffectDistance;
			base.OnValidate();
		}
#endif
	}
}
