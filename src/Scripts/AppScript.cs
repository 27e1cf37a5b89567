/*
 * Represents one app entry in the storage-cleaning screen: Start fills the title, size label and
 * icon from inspector values, and the public Delete, Fake and Important handlers each play the
 * delete clip and remove the entry. Delete and Fake subtract the entry's size from the
 * GameManager's OccupiedSpace and lower its Real or Fakes count, which GameManager later reads to
 * decide win, loss and score, while Important shows the lose screen instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class AppScript : MonoBehaviour {
    public Text Title;
    public string Name;
    public int SizeNumber;
    public GameObject Losescreen;
    public Text Size;
    public string sizename;
    public Image Icon;
    public Sprite IconImage;
    public GameObject Confirm;
    public AudioClip Deletesound;
    public AudioSource source;
    public bool fake;
    public GameObject GameManager;

    // Use this for initialization
    void Start () {
        Title.text = Name;
        Size.text = "Size: "+ SizeNumber.ToString() + " " + sizename;
        source.clip = Deletesound;
        Icon.sprite = IconImage;
    }
	
	// Update is called once per frame
	void Update () {

    }
    public void Delete()
    {
        GameManager.GetComponent<GameManager>().OccupiedSpace -= SizeNumber;
        GameManager.GetComponent<GameManager>().Real -= 1;
        source.Play();
        Destroy(gameObject);
        Debug.Log("Hello");
    }
    public void Fake()
    {
        GameManager.GetComponent<GameManager>().Fakes -= 1;
        GameManager.GetComponent<GameManager>().OccupiedSpace -= SizeNumber;
        source.Play();
        Destroy(gameObject);
    }
    public void Important()
    {
        Losescreen.SetActive(true);
        source.Play();
        Debug.Log("You Failed! You Deleted something important");
        Destroy(gameObject);
    }
    public void Q()
    {
        Application.Quit();
    }
    
}
