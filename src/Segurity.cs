/*
 * Hides the play button and shows another object once the stored first-run hour or day has passed.
 * Both are written to PlayerPrefs only when missing, so they keep the first launch's values.
 */
using UnityEngine;
using System;

public class Segurity : MonoBehaviour {
    public int Hour,Day;
    public GameObject PlayButton;
    public GameObject ShowLog;
	// Use this for initialization
	void Start () {
        if (!PlayerPrefs.HasKey("Hours"))
        {
            PlayerPrefs.SetInt("Hours",DateTime.Now.Hour);
        }
        if (!PlayerPrefs.HasKey("Day"))
        {
            PlayerPrefs.SetInt("Day",DateTime.Now.Day);
        }
        Hour = PlayerPrefs.GetInt("Hours");
        Day = PlayerPrefs.GetInt("Day");

        // Example: a stored hour of 10 blocks play from hour 12 onward on the same day, while hour
        // 11 still passes. Any different day of the month blocks at once. Update repeats the same
        // check every frame so that it trips during a session too.
        if(Hour + 1 < System.DateTime.Now.Hour || Day != System.DateTime.Now.Day)
        {
            Debug.Log("Entro");
            PlayButton.SetActive(false);
            ShowLog.SetActive(true);
        }

	}
	
	// Update is called once per frame
	void Update () {
	    if(Hour + 1 < System.DateTime.Now.Hour || Day != System.DateTime.Now.Day)
        {
            Debug.Log("Entro");
            PlayButton.SetActive(false);
            ShowLog.SetActive(true);
        }

	}
}
