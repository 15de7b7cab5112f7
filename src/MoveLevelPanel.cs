/*
 * Forwards drags on this panel to the current level: OnBeginDrag stores the pointer as the level's
 * startPos, and OnDrag and OnEndDrag pass each new position to setMovePos, which scrolls by the
 * change since the last event.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class MoveLevelPanel : MonoBehaviour ,IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerClickHandler, IPointerUpHandler
{
    // Use this for initialization
    void Start () {
        
    }
    
    // Update is called once per frame
    void Update () {
        
    }
    public void OnBeginDrag(PointerEventData eventData)
    {
        // Every handler does nothing while no level is loaded.
        if (GameManager.instance.level == null)
            return;
        GameManager.instance.level.startPos = eventData.position;
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (GameManager.instance.level == null)
            return;
        GameManager.instance.level.setMovePos(eventData.position);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (GameManager.instance.level == null)
            return;
        GameManager.instance.level.setMovePos(eventData.position);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
    }

    public void OnPointerUp(PointerEventData eventData)
    {
    }
}
