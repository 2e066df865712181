/*
 * Draws a four-way diagonal outline around UI text by stacking shifted copies of its vertices, and
 * shrinks the offsets when best-fit sizing reduces the font.
 */
using System.Collections.Generic;
using UnityEngine;



namespace UnityEngine.UI
{
	[AddComponentMenu("UI/Effects/BestFit Outline", 15)]
	public class BestFitOutline : Shadow
	{
        protected BestFitOutline()
        { }







        public override void ModifyVertices(List<UIVertex> verts)
        {
            if (!IsActive())
                return;
            Text text = GetComponent<Text>();

            float scale = 1;
            if (text && text.resizeTextForBestFit)
            {
                // e.g. best-fit size 24 with max size 49 gives 24/48 = 0.5, halving the offsets.
                scale = (float)text.cachedTextGenerator.fontSizeUsedForBestFit / (text.resizeTextMaxSize - 1);

            }

            var start = 0;
            var end = verts.Count;
            // Each pass shades the block the previous pass appended, so N vertices become 5N, with
            // the original glyphs drawn last, on top.
            ApplyShadow(verts, effectColor, start, verts.Count, effectDistance.x * scale, effectDistance.y * scale);

            start = end;
            end = verts.Count;
            ApplyShadow(verts, effectColor, start, verts.Count, effectDistance.x * scale, -effectDistance.y * scale);

            start = end;
            end = verts.Count;
            ApplyShadow(verts, effectColor, start, verts.Count, -effectDistance.x * scale, effectDistance.y * scale);

            start = end;
            end = verts.Count;
            ApplyShadow(verts, effectColor, start, verts.Count, -effectDistance.x * scale, -effectDistance.y * scale);
        }
	}
}
