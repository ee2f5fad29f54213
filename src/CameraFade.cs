/*
 * Draws a full-screen texture whose alpha moves toward 0 (fade in) or 1 (fade out), reachable
 * through the static fade reference.
 */
using UnityEngine;

public class CameraFade : MonoBehaviour
{
    public static CameraFade fade;
	public Texture2D fadeOutTexture;
	public float fadeSpeed = 0.3f;	
	public int drawDepth = -1000;
	public Color alphaColor;
	private float alpha = 1.0f;
	private float fadeDir = -1.0f;

    void Start()
    {
        fade = this;
        alpha = 1f;
        fadeIn();
    }
	
    /// <summary>
    /// Alpha moves by direction times speed times deltaTime per OnGUI call and is clamped to 0..1.
    /// At 0.3, a fade from 1 to 0 takes about 3.3 s of calls. OnGUI can run more than once per
    /// frame, which shortens that.
    /// </summary>
    void OnGUI ()
    {
        alpha += fadeDir * fadeSpeed * Time.deltaTime;
        alpha = Mathf.Clamp01 (alpha);
		alphaColor.a = alpha;
		GUI.color = alphaColor;
		GUI.depth = drawDepth;
		GUI.DrawTexture (new Rect(0,0,Screen.width,Screen.height), fadeOutTexture);
    }

	public void fadeIn(){fadeDir = -1.0f;}
	/// <summary>
	/// The speed is raised to 0.8 (about 1.25 s for a full fade) and is not reset, so any later
	/// fadeIn also runs at 0.8.
	/// </summary>
	public void fadeOut()
	{
		fadeSpeed = 0.8f;
		fadeDir = 1.0f;
	}
}
