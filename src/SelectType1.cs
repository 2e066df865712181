/*
 * Drives a paged scroll view. Dragging moves the RectTransform directly and tracks the nearest
 * page, a quick final flick advances one page, and while not dragging Update eases the panel
 * toward the current page. Page n sits at the starting anchored position minus n times
 * pageDistance along each enabled axis. PageSelect holds the zero-based page index and the page
 * count.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class PageSelect : MonoBehaviour
{
    public int nowPage;
    public int maxPage = 5;
}

public class SelectType1 : PageSelect, IEndDragHandler, IDragHandler, IPointerDownHandler, IPointerUpHandler
{
    public bool draging;

    public float moveSpeed = 5;
    public float movePageByDragSpeed = 50;
    public bool moveX = true;
    public bool moveY = false;
    public RectTransform rectTransfrom;
    public float pageDistance = 1280;
    public bool fixLimit;
    public float moveScale = 3;

    Vector2 vec = Vector2.zero;

    Vector2 oldPosition;
    Vector2 oldAnchoredPosition;
    int oldPage;

    private float screenScale;

    void Awake()
    {
        // Converts screen pixels to layout units against an 800 wide reference, e.g. 0.5 on a 1600
        // pixel screen.
        screenScale = 800f / Screen.width;
        // The start position is page 0's location, and all page targets and limits are offsets
        // from it.
        oldAnchoredPosition = rectTransfrom.anchoredPosition;
    }

    #region Interface Implementation
    
    public void OnPointerUp(PointerEventData eventData)
    {
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        // Remembers the page at press, so OnEndDrag can tell whether the drag already changed it.
        oldPage = nowPage;
    }


    public void OnEndDrag(PointerEventData eventData)
    {
        draging = false;

        // A flick only counts when the drag itself did not cross to another page.
        if (nowPage != oldPage)
            return;

        if (moveX)
        {
            // this.vec holds the raw pixel delta of the last drag event. Beyond
            // movePageByDragSpeed, a positive delta goes back a page and a negative one goes
            // forward.
            if (vec.x > movePageByDragSpeed)
                nowPage--;
            if (vec.x < -movePageByDragSpeed)
                nowPage++;
        }

        if (moveY)
        {
            if (vec.y > movePageByDragSpeed)
                nowPage--;
            if (vec.y < -movePageByDragSpeed)
                nowPage++;
        }

        if (nowPage < 0)
            nowPage = 0;
        if (nowPage > maxPage - 1)
            nowPage = maxPage - 1;
    }

    public void OnDrag(PointerEventData eventData)
    {
        Vector2 vec = (rectTransfrom.anchoredPosition - oldAnchoredPosition);

        // Picks the nearest page from the offset, e.g. offset -1900 over pageDistance 1280 rounds
        // -(-1.48) to page 1.
        if(moveX)
            nowPage = -Mathf.RoundToInt(vec.x / pageDistance);
        if(moveY)
            nowPage = -Mathf.RoundToInt(vec.y / pageDistance);
        if (nowPage < 0)
            nowPage = 0;
         if(nowPage >maxPage-1)
             nowPage=maxPage-1;

        // Scales the drag delta to layout units and zeroes it on disabled axes.
        vec = eventData.delta * moveScale *screenScale;
        if (!moveX)
            vec.x = 0;
        if (!moveY)
            vec.y = 0;

        rectTransfrom.anchoredPosition += vec;
    
        if (fixLimit)
        {
            //設一個距鄰檢查系統
           
            if (moveX)
            {
                // Keeps the offset within -(maxPage-1)*pageDistance to 0, e.g. -5120 to 0 with
                // five pages of 1280.
                if (rectTransfrom.anchoredPosition.x - oldAnchoredPosition.x < -((maxPage - 1) * pageDistance))
                {
                    vec = rectTransfrom.anchoredPosition;
                    vec.x = -(maxPage - 1) * pageDistance + oldAnchoredPosition.x;
                    rectTransfrom.anchoredPosition = vec;
                }

                if (rectTransfrom.anchoredPosition.x - oldAnchoredPosition.x > 0)
                {
                   vec = rectTransfrom.anchoredPosition;
                   vec.x = 0+ oldAnchoredPosition.x;
                   rectTransfrom.anchoredPosition = vec;
                }
            }
            
            if(moveY)
            {
                if (rectTransfrom.anchoredPosition.y - oldAnchoredPosition.y < -((maxPage - 1) * pageDistance))
                {
                    vec = rectTransfrom.anchoredPosition;
                    vec.y = -(maxPage - 1) * pageDistance + oldAnchoredPosition.y;
                    rectTransfrom.anchoredPosition = vec;
                }

                if (rectTransfrom.anchoredPosition.y - oldAnchoredPosition.y > 0)
                {
                    vec = rectTransfrom.anchoredPosition;
                    vec.y = 0+ oldAnchoredPosition.y;
                    rectTransfrom.anchoredPosition = vec;
                }
            }
        }

        draging = eventData.dragging;
        // Stores the unscaled delta for the flick check in OnEndDrag.
        this.vec = eventData.delta;
    }
#endregion


    // Update is called once per frame
    void Update()
    {
        if (draging)
        {
        }
        else
        {
            // Closes a fixed fraction of the remaining gap each frame, e.g. 5 times 0.016 s moves
            // 8% closer.
            if(moveX)
                rectTransfrom.anchoredPosition = Vector2.Lerp(rectTransfrom.anchoredPosition, new Vector2(-nowPage* pageDistance+oldAnchoredPosition.x,oldAnchoredPosition.y), moveSpeed * Time.deltaTime);
            if (moveY)
                rectTransfrom.anchoredPosition = Vector2.Lerp(rectTransfrom.anchoredPosition,
                    new Vector2(oldAnchoredPosition.x, -nowPage* pageDistance + oldAnchoredPosition.y), moveSpeed * Time.deltaTime);
        }
    }
}
