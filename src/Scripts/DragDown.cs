/*
 * Lets the user drag two UI columns vertically: each drag event moves both columns' y to the mouse
 * while keeping their x, then clamps them against topnum and secondnum.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class DragDown : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler {
    public GameObject TopColumn;
    public GameObject SecondColumn;
    public int secondnum;
    public int topnum;
    private Vector3 StartPos, TopPos;

    void Start()
    {
        TopPos = TopColumn.GetComponent<RectTransform>().position;
        StartPos = TopColumn.transform.position;
    }
    public void OnBeginDrag(PointerEventData eventData)
    {
        Debug.Log("Start drag");
    }


    public void OnDrag(PointerEventData eventData)
    {
        Debug.Log("During drag");
        // The columns follow the pointer vertically only, and x is re-read from each column so the
        // horizontal layout is left as it was.
        TopColumn.GetComponent<RectTransform>().position = new Vector3((TopColumn.GetComponent<RectTransform>().position).x, Input.mousePosition.y, 0);
        SecondColumn.GetComponent<RectTransform>().position = new Vector3((SecondColumn.GetComponent<RectTransform>().position).x, Input.mousePosition.y, 0);
        // Once the top column reaches -topnum or higher it is pinned to topnum, while the next
        // check holds the second column at secondnum or above.
        if ((TopColumn.GetComponent<RectTransform>().position).y >=-topnum)
            TopColumn.GetComponent<RectTransform>().position = new Vector3((TopColumn.GetComponent<RectTransform>().position).x, topnum, 0);
        if ((SecondColumn.GetComponent<RectTransform>().position).y <= secondnum)
            SecondColumn.GetComponent<RectTransform>().position = new Vector3((SecondColumn.GetComponent<RectTransform>().position).x, secondnum, 0);


    }


    public void OnEndDrag(PointerEventData eventData)
    {
    }
    void Update()
    {
        Debug.Log(TopColumn.GetComponent<RectTransform>().position.y);
    }
}
