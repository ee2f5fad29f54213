/*
 * Sets up the main menu. It applies the saved language to the toggles and the Localization
 * instance, then slides the title, the buttons and the play button in one after another. It also
 * shows the player's ADN and high score, taken from the SaveData profile.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class MainMenu : MonoBehaviour {
    public int ADN,HightScore;
    public GEAnim m_Play;
    public GEAnim m_Title1;
    public GEAnim m_Buttons;
    public Text UIADN;
    public Text UIHightScore; 
    public int timeOfNotification;
    public Toggle Esp;
    public Toggle Eng;
	
	// Use this for initialization
	void Start () 
    {
	    // Only the values "English" and "Español" are handled. With no saved language, or any
	    // other value, both toggles and the current language stay as they were.
	    if(Esp != null && PlayerPrefs.GetString("Language") == "English")
        {
            Eng.isOn = true;
            Esp.isOn = false;
            Localization.instance.currentLanguage = "English";

        }else if(Esp != null && PlayerPrefs.GetString("Language") == "Español")
        {
            Esp.isOn = true;
            Eng.isOn = false;
            Localization.instance.currentLanguage = "Español";
        }
        StartCoroutine(MoveButtons());
        // Needs SaveData.myData to be set before this Start whenever the file exists. HightScore
        // is read only here, so it changes on screen only on the next menu load.
        if (System.IO.File.Exists(Application.persistentDataPath + "/Profile.dg"))
            {
                ADN = SaveData.myData.ADN;
                HightScore = SaveData.myData.HightScore;
            }
	}
 
    /// <summary>
    /// Changes the language in Localization, which keeps it in PlayerPrefs for Start and the shop.
    /// </summary>
    public void Lenguaje(string idioma)
    {
        Localization.instance.currentLanguage = idioma;
    }

	// Update is called once per frame
	void Update () 
    {
        // Read every frame, so ADN spent or earned elsewhere shows at once.
        ADN = SaveData.myData.ADN;
        UIADN.text = ADN.ToString();
        UIHightScore.text = HightScore.ToString();
	}


    /// <summary>
    /// The title starts at 0.1 s, the buttons at 0.4 s and the play button at 0.7 s after Start.
    /// </summary>
    IEnumerator MoveButtons()
    {
        yield return new WaitForSeconds(0.1f);
        m_Title1.MoveIn(eGUIMove.Self);
        yield return new WaitForSeconds(0.3f); 
        m_Buttons.MoveIn(eGUIMove.Self);
        yield return new WaitForSeconds(0.3f);
        m_Play.MoveIn(eGUIMove.Self);

    }

    public void ShareTweet()
    {
        Application.OpenURL("https://twitter.com/MiteDor");
    }
    public void ShareFacebook()
    {
        Application.OpenURL("https://www.facebook.com/renretia");
    }

}
