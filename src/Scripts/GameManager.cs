/*
 * Holds the level's shared counts: Start sums SizeNumber over every object tagged App into
 * OccupiedSpace and records the starting Real count, AppScript handlers lower OccupiedSpace, Real
 * and Fakes as entries are removed, and Update redraws the space, remaining-app and rating texts.
 * Download ends the level: with no fakes left it shows the win screen and scores how many real
 * apps survived, otherwise it shows the lose screen, and both paths set the battery's GameOver
 * flag so its timer no longer ends the game.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {
    public int TotalSpace;
    public int OccupiedSpace;
    public Text Space;
    public Text HDYD;
    public Text RealApps;
    public int FreeSpace;
    public int Fakes;
    public int Real;
    public GameObject[] ActiveApps = new GameObject[0];
    public int startsize;
    public int score;
    public GameObject Battery;
    public AudioClip VirusSound;
    public AudioClip Important;
    public AudioClip WinningSound;
    public AudioSource source;
    public GameObject Winscreen;
    public GameObject Losescreen;

    // Use this for initialization
    void Start () {
        ActiveApps = GameObject.FindGameObjectsWithTag("App");
        foreach(GameObject i in ActiveApps)
        {
            OccupiedSpace += i.GetComponent<AppScript>().SizeNumber;
        }
        startsize = Real;
    }
	
	// Update is called once per frame
	void Update () {
        FreeSpace = TotalSpace - OccupiedSpace;
        Space.text = OccupiedSpace.ToString() + "/" + TotalSpace.ToString() + "MB";
        RealApps.text = Real.ToString() + "/" + startsize.ToString();
        if (score == 3)
            HDYD.text = "Hey...That's pretty good";
        else if (score == 2)
            HDYD.text = "Meh...it's ok";
        else if (score == 1)
            HDYD.text = "Could have done better";
        else if (score == 0)
            HDYD.text = "Man I suck...";
    }
    public void Download()
    {
        //check if you left a virus and haven't won yet
        if (Fakes <= 0)
        {
            source.clip = WinningSound;
            source.Play();
            Winscreen.SetActive(true);
            Battery.GetComponent<BatteryTimer>().GameOver = true;

            // Scores use integer halves: with startsize 6, Real 6 scores 3, Real 3 to 5 scores 2,
            // Real 1 or 2 scores 1 and Real 0 scores 0.
            if (Real == startsize)
                score = 3;
            else if (Real >= startsize / 2 && Real < startsize)
                score = 2;
            else if (Real < startsize / 2 && Real > 0)
                score = 1;
            else if (Real == 0)
                score = 0;
                
        }
        //Lose Level Completely
        else if(Fakes >=1)
        {
            source.clip = VirusSound;
            source.Play();
            Battery.GetComponent<BatteryTimer>().GameOver = true;
            Losescreen.SetActive(true);
            Debug.Log("Lose, you left a virus");
        }
    }
}
