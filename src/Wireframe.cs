using UnityEngine;

public class Wireframe : MonoBehaviour {
	void Start()
	{
		// Hides the whole object when the shader level is below 40.
		if (SystemInfo.graphicsShaderLevel < 40)
		{
			gameObject.SetActive(false);
		}
	}

	void OnGUI()
	{
		// Calculate the area the checkbox occupies
		Vector2 size = new Vector2(180.0f, 16.0f);
		Vector2 offset = new Vector2(10.0f, 10.0f);
		Rect checkboxArea = new Rect();
		checkboxArea.size = size;
		// GUI y grows downward, so y = Screen.height - 16 - 10 pins the box bottom-left.
		checkboxArea.position = new Vector2(offset.x, Screen.height - size.y - offset.y);

		// Find out if we're rendering wireframe
		MeshRenderer renderer = GetComponent<MeshRenderer>();
		// The checkbox shows this renderer's state. Children are set to match only when it
		// changes.
		bool wireframe = renderer.enabled;
		wireframe = GUI.Toggle(checkboxArea, wireframe, "Wireframe");
		
		// Toggle wireframe state if checkbox state has changed
		if (wireframe != renderer.enabled)
		{
			renderer.enabled = wireframe;

			// Also toggle wireframe on all children
			MeshRenderer[] renderers = GetComponentsInChildren<MeshRenderer>();
			foreach (MeshRenderer mr in renderers)
			{
				mr.enabled = wireframe;
			}
		}
	}
}
