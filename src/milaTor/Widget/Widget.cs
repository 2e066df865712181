using UnityEngine;

namespace milaTor.Widget
{
	/// <summary>
	/// Base of the menu panels that WidgetManager makes and stacks.
	/// </summary>
	public class Widget : MonoBehaviour
	{
		protected virtual void Awake()
		{
		}

		/// <summary>
		/// Takes this widget off the manager. At teardown the manager may be gone already.
		/// </summary>
		public void DestroyWidget()
		{
			WidgetManager manager = wSingleton<WidgetManager>.Instance;
			if (manager != null)
			{
				manager.RemoveWidget(this);
			}
		}
	}
}
