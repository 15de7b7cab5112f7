using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Lets the user drag a horizontal ScrollRect freely, then eases it to one of five fixed pages.
/// </summary>
public class NewScroll : MonoBehaviour,IBeginDragHandler,IEndDragHandler
{
    // note:
    // move to a start point, then snap scroll!
    private ScrollRect rect;
    // select page => get page position from here
    private float targethorizontal;
    public float smooting=4f;
    /// <summary>
    /// Five evenly spaced normalized positions, so the content is laid out as five pages.
    /// </summary>
    private float[] page = new float[]{0,0.25f, 0.5f,0.75f, 1};


    private bool isDrag=false;
    private float touchDownX;
    private int currentIndex = 0;
    // Start is called before the first frame update
    void Start()
    {
        rect = transform.GetComponent<ScrollRect>();
    }

    // Update is called once per frame
    void Update()
    {
        if(isDrag == false)
        {
            // Easing runs only while not dragging; a frame with deltaTime 0.05 and smooting 4
            // moves 20 percent of the remaining gap.
            rect.horizontalNormalizedPosition = Mathf.Lerp(rect.horizontalNormalizedPosition, targethorizontal, Time.deltaTime * smooting);
        }
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
       
        isDrag = true;
        touchDownX = eventData.position.x;
    }
    public void OnEndDrag(PointerEventData eventData)
    {

        isDrag = false;
        //find the nearest page
        float position = rect.horizontalNormalizedPosition;
        int index = 0;
        float distance = Mathf.Abs(page[index] - position);
        for (int i=1; i<page.Length; i++)
        {
            float dists = Mathf.Abs(page[i] - position);
            if(dists < distance)
            {
                index = i;
                distance = dists;
            }
        }

        // a long enough drag flips to the neighbouring page
        float distancedrag = eventData.position.x - touchDownX;
        // A drag wider than 80 pixels that still lands nearest the current page moves one page:
        // rightwards goes back, leftwards goes forward.
        if(Mathf.Abs(distancedrag) > 80)
        {
            if(distancedrag > 0)
            {
                if (index == currentIndex)
                {
                    index--;
                }
                    
            }
            if (distancedrag < 0)
            {
                if(index == currentIndex)
                {
                    index++;
                }
            }
            //restrict index pagenumber
            if (index<0)
            {
                index = 0;
            }
            if (index >= page.Length)
            {
                index = page.Length - 1;
            }
        }
       
        setPageIndex(index);

    }
    /// <summary>
    /// The index must be 0 through 4; no bounds check is done here.
    /// </summary>
    public void setPageIndex(int index)
    {
        currentIndex = index;
        
        targethorizontal = page[index];
    }

}
