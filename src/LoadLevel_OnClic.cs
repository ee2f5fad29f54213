/*
 * Loads scenes from buttons, either with a loading panel and progress bar or directly, and can
 * also jump to a fixed scene on a timer.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class LoadLevel_OnClic : MonoBehaviour {

    /// <summary>
    /// When set, Start loads SceneName automatically after 2 seconds.
    /// </summary>
    public bool inTime;
    public string SceneName;

	private AsyncOperation async = null;
	public Image imageComponent;
	public GameObject loadingPanel;
    // Use this for initialization
    void Start()
    {
        // Resets the time scale because WaitForSeconds uses scaled time. If the scale were left at
        // 0 after a pause, the timed load would never fire.
        Time.timeScale = 1;
        if(inTime)
        {
            StartCoroutine(MoveScene());
        }
    }

	// Update is called once per frame
	void Update () {
		if (async != null) 
		{
			SetFillAmount(async.progress);
		}
	}
	
	public void Load (string level)
	{
		StartCoroutine(LoadLevel (level));
	}
	
	/// <summary>
	/// With an AudioSource present, it stops the audio, shows the panel and loads asynchronously,
	/// and Update fills the bar from async. Without one, the scene loads synchronously and the
	/// panel never appears.
	/// </summary>
	IEnumerator LoadLevel(string level)
    {
        if (GetComponent<AudioSource>())
        {
            GetComponent<AudioSource>().Stop();
			
			loadingPanel.SetActive(true);
			async = Application.LoadLevelAsync(level);
			yield return async;
			
        }else
        {
            Application.LoadLevel(level);
        }
	}

    IEnumerator MoveScene()
    {
        yield return new WaitForSeconds(2);
        Application.LoadLevel(SceneName); 
    }

	protected void SetFillAmount(float amount){
		if(imageComponent != null){
			// The bar is offset by 0.3. Progress 0.4 shows 0.7, and progress 0.7 or more already
			// shows a full bar, because fillAmount is clamped to 1.
			imageComponent.fillAmount = amount+0.3f;
		}
	}
	
	public void QuitApplication()
	{
		Application.Quit ();
	}
}
