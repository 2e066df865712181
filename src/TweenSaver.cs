/*
 * Only holds a UITween reference set as a public field.
 */
using UnityEngine;

public class TweenSaver : MonoBehaviour
{
    public UITween tween;
}
