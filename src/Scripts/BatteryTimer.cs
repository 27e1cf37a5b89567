/*
 * Counts a battery down once per second in the LoseTime coroutine and turns elapsed seconds into a
 * falling percentage shown as text. When Seconds reaches zero and GameManager has not set
 * GameOver, it plays the battery clip once and shows the battery lose screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BatteryTimer : MonoBehaviour {
    public int Seconds;
    private float secondsPerPercent;
    public bool GameOver;
    private float counter;
    public GameObject LosescreenBattery;
    public int Percentage;
    public Text BatteryLife;
    public AudioClip Battery;
    public AudioSource source;
    bool playsound;

    // Use this for initialization
    void Start () {
        source.clip = Battery;
        // Float division spreads the total time over the percent steps, so Seconds 200 with
        // Percentage 100 gives 2 seconds per percent.
        secondsPerPercent = (float)Seconds / Percentage;
        StartCoroutine("LoseTime");
    }

    // Update is called once per frame
    void Update () {
        BatteryLife.text = Percentage.ToString() + "%";
        Debug.Log(Percentage);
        if (counter >= secondsPerPercent)
        {
            counter -= secondsPerPercent;
            Percentage -= 1;
        }
        if(Seconds <= 0 && !GameOver)
        {
            if (playsound == false)
                {
                source.Play();
                playsound = true;
                }
           
            LosescreenBattery.SetActive(true);
            StopCoroutine("LoseTime");
        }
    }
    IEnumerator LoseTime()
    {
        while (true)
        {
            yield return new WaitForSeconds(1);
            Seconds -= 1;
            counter += 1;
        }
    }
}
