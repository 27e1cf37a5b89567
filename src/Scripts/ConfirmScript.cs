using UnityEngine;

public class ConfirmScript : MonoBehaviour {
    public bool ok;
	// Use this for initialization

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        Debug.Log(ok);
    }

    
    /// <summary>
    /// The buttons store the answer in ok and hide the dialog. ok keeps that value until the next
    /// press.
    /// </summary>
    public void Yes()
    {
        ok = true;
        gameObject.SetActive(false);
    }
    public void No()
    {
        ok = false;
        gameObject.SetActive(false);
    }
}
