/*
 * Each frame writes into the Text on this object the string that Localization.instance returns for
 * key, and records the language it used; before Localization.instance exists it leaves the text.
 * An empty or null key gives empty text. OnLocalize compares that recorded language with the
 * current one.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Attaching this script to a widget will make it possible to localize it's text (or sprite) contents using the specified key.
/// </summary>

[AddComponentMenu("UI/UI Templates/Localize")]
public class UILocalize : MonoBehaviour
{
	public string key;

	string mLanguage;
	bool mStarted = false;

	/// <summary>
	/// Localize the widget.
	/// </summary>
	/// <param name="loc">Localization object.</param>
	void OnLocalize (Localization loc)
	{
		if (mLanguage != loc.currentLanguage)
			Localize();
	}	
	void OnEnable () { if (mStarted && Localization.instance != null) Localize(); }
	void Start ()
	{
		mStarted = true;
		if (Localization.instance != null) Localize();
	}
	void Update ()
	{
		if (Localization.instance != null)
		{
			Localization loc = Localization.instance;
			Text lbl = GetComponent<Text>();
			// Get is called only when key has content.
			lbl.text= string.IsNullOrEmpty(key) ? string.Empty : loc.Get(key);
			mLanguage = loc.currentLanguage;
		}
	}
	/// <summary>
	/// Force-localize the widget.
	/// </summary>

	public void Localize () { Update(); }
}
