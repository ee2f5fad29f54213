/*
 * Shows which achievements the player has unlocked by copying the saved flags into a list of icons
 * and swapping in a shared sprite for each unlocked one.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

[Serializable]
public class ArchivementInfo
{
    public GameObject ArchivementIcon;
    public bool Enabled;

}

public class MissionManager : MonoBehaviour {
    public Sprite ArchSprite;

    public ArchivementInfo[] skills;

	// Use this for initialization
	void Start () {
        // The loop runs over the saved array's length, so skills needs at least that many entries,
        // 22 for a fresh profile, or the indexing throws.
        for(int i = 0; i < SaveData.myData.Archivements.Length; i++)
        {
            skills[i].Enabled = SaveData.myData.Archivements[i];
            
        }
        UpdateInformation();
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    /// <summary>
    /// Only unlocked entries are changed. Locked icons keep whatever sprite they already show.
    /// </summary>
    public void UpdateInformation()
    {
        for(int i = 0; i < skills.Length; i++)
        {
            if(skills[i].Enabled)
            {
                skills[i].ArchivementIcon.GetComponent<Image>().sprite = ArchSprite;
            }
        }

    }
}
