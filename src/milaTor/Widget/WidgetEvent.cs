/*
 * A serializable UnityEvent with no arguments, so widget events can be set up in the inspector.
 */
using UnityEngine;
using UnityEngine.Events;
using DG.Tweening;

using UnityEngine.UI;
namespace milaTor.Widget
{
	[System.Serializable]
	public class WidgetEvent : UnityEvent
	{
	}
}
