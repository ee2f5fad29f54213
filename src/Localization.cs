/*
 * Holds the texts of the current language, read from the language files the scene hands it
 * (key=value lines, through ByteReader). The chosen language is kept in PlayerPrefs "Language",
 * which MainMenu and the shop read. Reachable through the static instance.
 */
using UnityEngine;
using System.Collections.Generic;

public class Localization : MonoBehaviour
{
	static public Localization instance;

	/// <summary>
	/// One file per language, named after it: "English", "Español".
	/// </summary>
	public TextAsset[] languages;

	Dictionary<string, string> mDictionary = new Dictionary<string, string>();
	string mLanguage;

	/// <summary>
	/// Takes the saved language, or the first of the languages when none is saved.
	/// </summary>
	void Awake ()
	{
		instance = this;
		currentLanguage = PlayerPrefs.HasKey("Language") ? PlayerPrefs.GetString("Language") : languages[0].name;
	}

	/// <summary>
	/// Setting it loads that language's file and saves the choice. A name with no file is ignored.
	/// </summary>
	public string currentLanguage
	{
		get { return mLanguage; }
		set
		{
			foreach (TextAsset asset in languages)
			{
				if (asset.name == value)
				{
					mDictionary = new ByteReader(asset).ReadDictionary();
					mLanguage = value;
					PlayerPrefs.SetString("Language", value);
				}
			}
		}
	}

	/// <summary>
	/// The text of key in the current language, or the key itself when the file lacks it.
	/// </summary>
	public string Get (string key)
	{
		string val;
		return mDictionary.TryGetValue(key, out val) ? val : key;
	}
}
