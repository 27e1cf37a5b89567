/*
 * Steps through a tutorial by click count: clicks one to seven each reveal the next speech bubble
 * and play the ding, leaving earlier bubbles shown, and the eighth click loads Level1 when the
 * Level1 flag is set or Level2 otherwise. Clicks after the eighth match no branch and do nothing.
 * The other pointer handlers only write log messages.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;



public class TutorialScript : MonoBehaviour, IPointerClickHandler, IPointerUpHandler, IPointerExitHandler, IPointerEnterHandler {
    /// <summary>
    /// Counter is the number of clicks so far; it is raised before the checks, so the first click
    /// makes it 1 and shows Bubble1.
    /// </summary>
    public int counter;
    public bool Level1;
    public AudioClip Ding;
    public AudioSource Source;
    public GameObject Bubble1, Bubble2, Bubble3, Bubble4, Bubble5, Bubble6, Bubble7;


    // Use this for initialization
    void Start () {
        Source.clip = Ding;

    }
	
    public void OnPointerClick(PointerEventData eventData)
    {
        counter += 1;
        if(counter == 1)
        {
            Bubble1.SetActive(true);
            Source.Play();
        }
        else if (counter == 2)
        {
            Bubble2.SetActive(true);
            Source.Play();
        }
        else if (counter == 3)
        {
            Bubble3.SetActive(true);
            Source.Play();
        }
        else if (counter == 4)
        {
            Bubble4.SetActive(true);
            Source.Play();
        }
        else if (counter == 5)
        {
            Bubble5.SetActive(true);
            Source.Play();
        }
        else if (counter == 6)
        {
            Bubble6.SetActive(true);
            Source.Play();
        }
        else if (counter == 7)
        {
            Bubble7.SetActive(true);
            Source.Play();
        }
        else if (counter == 8)
        {
            // The two checks are exclusive because a bool is either false or true, so exactly one
            // scene loads.
            if(Level1 == false)
            SceneManager.LoadScene("Level2");
            if(Level1 == true)
            SceneManager.LoadScene("Level1");
        }

    }
    public void OnPointerDown(PointerEventData eventData)
    {
        Debug.Log("Mouse Down: " + eventData.pointerCurrentRaycast.gameObject.name);
    }
    public void OnPointerEnter(PointerEventData eventData)
    {
        Debug.Log("Mouse Enter");
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        Debug.Log("Mouse Exit");
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        Debug.Log("Mouse Up");
    }
}
