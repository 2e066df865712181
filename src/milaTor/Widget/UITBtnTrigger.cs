/*
 * Plays UITween show or hide tweens for every id in ids when the selected pointer event arrives.
 * Each of the three handlers checks type, so only one of them acts. Trigger calls ShowTween or
 * HideTween for each id, depending on useShow.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace milaTor.Widget
{
public class UITBtnTrigger : MonoBehaviour,IPointerDownHandler,IPointerUpHandler,IPointerClickHandler
{
    public enum UITweenButtonEventType
    {
        OnClick,
        OnUp,
        OnDown
    }
    /// <summary>
    /// The EventSystem sends OnPointerClick only when the press and the release land on the same
    /// object, unlike OnUp.
    /// </summary>
    public UITweenButtonEventType type;
    public bool useShow = true;
    /// <summary>
    /// The default holds one empty id, and Trigger passes it to UITween unchanged.
    /// </summary>
    public string[] ids = new string[]{ string.Empty};
    public void OnPointerDown(PointerEventData eventData)
    {
        if(type == UITweenButtonEventType.OnDown)
        {
            Trigger();
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (type == UITweenButtonEventType.OnUp)
        {
            Trigger();
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if(type == UITweenButtonEventType.OnClick)
        {
            Trigger();
        }
    }

    private void Trigger()
    {
        for (int i = 0; i < ids.Length; ++i)
        {
            if (useShow)
            {
                UITween.ShowTween(ids[i]);
            }
            else
            {
                UITween.HideTween(ids[i]);
            }
        }
    }
}
}
