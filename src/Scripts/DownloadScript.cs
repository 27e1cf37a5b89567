/*
 * Logs whether a virus was left, using a Fakes count copied once from GameManager in Start, so
 * later changes to that count are not seen by Download.
 */
using UnityEngine;

public class DownloadScript : MonoBehaviour {
    public GameObject GameManager;
    int fakes;
    

	// Use this for initialization
	void Start () {
        fakes = GameManager.GetComponent<GameManager>().Fakes;
    }
	
	// Update is called once per frame
	void Update () {
        Debug.Log(fakes);
	}

    public void Download()
    {
        if (fakes >= 1)
        {
            Debug.Log("Mission Failed  You left a virus");
        }
        else if (fakes <= 0)
        {
            Debug.Log("You Saved the World");
        }
    }
}
