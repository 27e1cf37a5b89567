/*
 * Scene switching for menu buttons: each public method loads a scene by name, and restart reloads
 * whichever scene is currently loaded through the legacy Application level API.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UIScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void Mainmenu()
    {
        SceneManager.LoadScene("Main Menu");
    }

    public void Level1()
    {
        SceneManager.LoadScene("Tutorial");
    }

    public void restart()
    {
        Application.LoadLevel(Application.loadedLevel);
    }

    public void Level2()
    {
        SceneManager.LoadScene("Tutorial2");
    }
}
