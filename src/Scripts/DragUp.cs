/*
 * Works like the drag-down handler, moving both columns to the pointer's y and clamping them
 * against topnum and secondnum, but Update also moves them back upward each frame while no bound
 * stops them. Both bounds and the start y recorded in Start limit that upward drift.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class DragUp : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public GameObject TopColumn;
    public GameObject SecondColumn;
    private Vector3 StartPos1, StartPos2, TopPos;
    public int secondnum;
    public int topnum;

    void Start()
    {
        TopPos = TopColumn.GetComponent<RectTransform>().position;
        // StartPos1 is the top column's y when the scene starts and is the ceiling that Update
        // moves toward.
        StartPos1 = TopColumn.transform.position;
        StartPos2 = SecondColumn.transform.position;
    }
    public void OnBeginDrag(PointerEventData eventData)
    {
        Debug.Log("Start drag");
    }


    public void OnDrag(PointerEventData eventData)
    {
        Debug.Log("During drag");
        TopColumn.GetComponent<RectTransform>().position = new Vector3((TopColumn.GetComponent<RectTransform>().position).x, Input.mousePosition.y, 0);
        SecondColumn.GetComponent<RectTransform>().position = new Vector3((SecondColumn.GetComponent<RectTransform>().position).x, Input.mousePosition.y, 0);
        if ((TopColumn.GetComponent<RectTransform>().position).y >= -topnum)
            TopColumn.GetComponent<RectTransform>().position = new Vector3((TopColumn.GetComponent<RectTransform>().position).x, topnum, 0);
        if ((SecondColumn.GetComponent<RectTransform>().position).y <= secondnum)
            SecondColumn.GetComponent<RectTransform>().position = new Vector3((SecondColumn.GetComponent<RectTransform>().position).x, secondnum, 0);

    }


    public void OnEndDrag(PointerEventData eventData)
    {
    }
    void Update()
    {
        
            // The top column rises at 150 units per second only while it is above topnum and below
            // its start y, so at 60 frames per second it climbs about 2.5 units a frame.
            if (TopColumn.GetComponent<RectTransform>().position.y > topnum)
            {
                if (TopColumn.GetComponent<RectTransform>().position.y < StartPos1.y)
                    {
                        TopColumn.GetComponent<RectTransform>().position = new Vector3((TopColumn.GetComponent<RectTransform>().position).x, (TopColumn.GetComponent<RectTransform>().position).y + Time.deltaTime * 150, 0);
                    }
            }
            if (SecondColumn.GetComponent<RectTransform>().position.y > secondnum)
            {
                // While the second column is above secondnum and below the top column's start y,
                // it rises at 250 units per second and pulls the top column up an extra 50, so the
                // two move together.
                if (SecondColumn.GetComponent<RectTransform>().position.y < StartPos1.y)
                {
                    SecondColumn.GetComponent<RectTransform>().position = new Vector3((SecondColumn.GetComponent<RectTransform>().position).x, (SecondColumn.GetComponent<RectTransform>().position).y + Time.deltaTime * 250, 0);
                    TopColumn.GetComponent<RectTransform>().position = new Vector3((TopColumn.GetComponent<RectTransform>().position).x, (TopColumn.GetComponent<RectTransform>().position).y + Time.deltaTime * 50, 0);
                }
            }
    }
}
