/*
 * Runs the skill shop. Four SkillInfo entries (0 shield, 1 pulse, 2 psychic, 3 resistance) copy
 * their levels from the SaveData profile, light up level pips and fill a detail panel for the
 * chosen skill. A purchase goes through SkillSelected and then BuySkill, which calls a Buy method.
 * That method checks and spends ADN, raises the level, adjusts the related profile value and
 * saves, and then the panel is refreshed. Every frame, Update refreshes the ADN display and the
 * pips and grants one-time achievement rewards once skills reach level 3, saving the profile each
 * time.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

/// <summary>
/// Shop data for one skill. Tittle and Info hold the Spanish text, and the English fields hold the
/// other language. Price is recomputed from PriceBase whenever the panel is shown. levelView needs
/// at least three pip objects, because level 3 switches on indices 0 to 2.
/// </summary>
[Serializable]
public class SkillInfo
{
    public Sprite Icon;
    public string Tittle;
    public string TittleEnglish;
    public string Info;
    public string InfoEnglish;
    public int PriceBase;
    public int Price;
    public int Level;
    public float rate;
    public GameObject[] levelView;
}

public class SkillManager : MonoBehaviour
{

    public Text ADNmax;
    /// <summary>
    /// The skill index chosen by SkillSelected and used by BuySkill. Values outside 0 to 3 make
    /// BuySkill do nothing.
    /// </summary>
    public int skillActive;
    public GameObject BuyButton;

    public Image Icon;
    public Text Tittle;
    public Text Info;
    public Text Price;


    public GameObject AchivementPanel;
    public Text NameAchivement;


    public AudioClip BuyFX;
    public AudioClip DenyBuyFX;
    public AudioClip ArchivementSound;

    /// <summary>
    /// The array order has to match the fixed indices used throughout: 0 shield, 1 pulse, 2
    /// psychic, 3 resistance.
    /// </summary>
    public SkillInfo[] skills;
    // Use this for initialization
    void Start()
    {
        // Levels come from the profile, so the shop reflects earlier purchases. Only pulse and
        // psychic carry a rate.
        skills[0].Level = SaveData.myData.ShieldLevel;
        

        skills[1].Level = SaveData.myData.PulseLevel;
        skills[1].rate = SaveData.myData.PulseRate;
        skills[2].Level = SaveData.myData.PsychicLevel;
        skills[2].rate = SaveData.myData.PsychicRate;

        skills[3].Level = SaveData.myData.ResistenceLevel;
        // Shows the shield panel first, which also computes skills[0].Price. Each Buy method
        // compares ADN against the Price left by the last UpdateInformation call for that skill,
        // so a skill's panel should be shown before it is bought.
        UpdateInformation(0);
        UpdateSkillLevel();

    }

    // Update is called once per frame
    void Update()
    {
        // The balance display and the pips are refreshed every frame, so any change to ADN or
        // levels appears without an explicit call.
        ADNmax.text = SaveData.myData.ADN.ToString();
        UpdateSkillLevel();

        // Pulse at level 3 unlocks achievement 17. The code opens the panel, names the achievement
        // in the saved language (leaving the text unchanged for any other value), plays the sound,
        // sets the flag, adds 120 ADN and saves. The flag keeps this from firing again on the next
        // frame.
        if (!SaveData.myData.Archivements[17] && SaveData.myData.PulseLevel == 3)
        {
            AchivementPanel.SetActive(true);
            
            if(PlayerPrefs.GetString("Language") == "Español")
            {
                NameAchivement.text = "Súper Ondas";
            }else if(PlayerPrefs.GetString("Language") == "English")
            {
                NameAchivement.text = "Super Waves";
            }

            GetComponent<AudioSource>().PlayOneShot(ArchivementSound);
            SaveData.myData.Archivements[17] = true;
            SaveData.myData.ADN += 120;
            SaveData.myData.Save();
        }

        // Same reward for psychic at level 3, stored as achievement 18.
        if (!SaveData.myData.Archivements[18] && SaveData.myData.PsychicLevel == 3)
        {
            AchivementPanel.SetActive(true);

            if (PlayerPrefs.GetString("Language") == "Español")
            {
                NameAchivement.text = "Psíquico";
            }
            else if (PlayerPrefs.GetString("Language") == "English")
            {
                NameAchivement.text = "Psychic";
            }

            GetComponent<AudioSource>().PlayOneShot(ArchivementSound);
            SaveData.myData.Archivements[18] = true;
            SaveData.myData.ADN += 120;
            SaveData.myData.Save();
        }

        // Same reward for shield at level 3, stored as achievement 19.
        if (!SaveData.myData.Archivements[19] && SaveData.myData.ShieldLevel == 3)
        {
            AchivementPanel.SetActive(true);

            if (PlayerPrefs.GetString("Language") == "Español")
            {
                NameAchivement.text = "Coraza de piel";
            }
            else if (PlayerPrefs.GetString("Language") == "English")
            {
                NameAchivement.text = "Breastplate Skin";
            }

            GetComponent<AudioSource>().PlayOneShot(ArchivementSound);
            SaveData.myData.Archivements[19] = true;
            SaveData.myData.ADN += 120;
            SaveData.myData.Save();
        }

        // Same reward for resistance at level 3, stored as achievement 20.
        if (!SaveData.myData.Archivements[20] && SaveData.myData.ResistenceLevel == 3)
        {
            AchivementPanel.SetActive(true);

            if (PlayerPrefs.GetString("Language") == "Español")
            {
                NameAchivement.text = "Resistencia";
            }
            else if (PlayerPrefs.GetString("Language") == "English")
            {
                NameAchivement.text = "Resistance";
            }

            GetComponent<AudioSource>().PlayOneShot(ArchivementSound);
            SaveData.myData.Archivements[20] = true;
            SaveData.myData.ADN += 120;
            SaveData.myData.Save();
        }

        // Needs all four skills at level 3 and pays 500. In the frame where the last skill reaches
        // 3, that skill's own reward and this one both fire, adding 620 ADN in total. The panel
        // then shows this achievement's name, because it is written last.
        if (!SaveData.myData.Archivements[21] && SaveData.myData.ResistenceLevel == 3 && SaveData.myData.ShieldLevel == 3 && SaveData.myData.PulseLevel == 3 && SaveData.myData.PsychicLevel == 3)
        {
            AchivementPanel.SetActive(true);
            
            if(PlayerPrefs.GetString("Language") == "Español")
            {
                NameAchivement.text = "Súper Héroe";
            }else if(PlayerPrefs.GetString("Language") == "English")
            {
                NameAchivement.text = "Super Hero";
            }

            GetComponent<AudioSource>().PlayOneShot(ArchivementSound);
            SaveData.myData.Archivements[21] = true;
            SaveData.myData.ADN += 500;
            SaveData.myData.Save();
        }


    }

    /// <summary>
    /// Switches pips on for levels 1 to 3 and never switches any off. Level 2, for example, turns
    /// on pips 0 and 1. Level 0 or any value above 3 changes nothing.
    /// </summary>
    void UpdateSkillLevel()
    {
        if (skills[0].Level == 1)
        {
            skills[0].levelView[0].SetActive(true);
        }
        else if (skills[0].Level == 2)
        {
            skills[0].levelView[0].SetActive(true);
            skills[0].levelView[1].SetActive(true);
        }
        else if (skills[0].Level == 3)
        {
            skills[0].levelView[0].SetActive(true);
            skills[0].levelView[1].SetActive(true);
            skills[0].levelView[2].SetActive(true);
        }

        if (skills[1].Level == 1)
        {
            skills[1].levelView[0].SetActive(true);
        }
        else if (skills[1].Level == 2)
        {
            skills[1].levelView[0].SetActive(true);
            skills[1].levelView[1].SetActive(true);
        }
        else if (skills[1].Level == 3)
        {
            skills[1].levelView[0].SetActive(true);
            skills[1].levelView[1].SetActive(true);
            skills[1].levelView[2].SetActive(true);
        }

        if (skills[2].Level == 1)
        {
            skills[2].levelView[0].SetActive(true);
        }
        else if (skills[2].Level == 2)
        {
            skills[2].levelView[0].SetActive(true);
            skills[2].levelView[1].SetActive(true);
        }
        else if (skills[2].Level == 3)
        {
            skills[2].levelView[0].SetActive(true);
            skills[2].levelView[1].SetActive(true);
            skills[2].levelView[2].SetActive(true);
        }



        if (skills[3].Level == 1)
        {
            skills[3].levelView[0].SetActive(true);
        }
        else if (skills[3].Level == 2)
        {
            skills[3].levelView[0].SetActive(true);
            skills[3].levelView[1].SetActive(true);
        }
        else if (skills[3].Level == 3)
        {
            skills[3].levelView[0].SetActive(true);
            skills[3].levelView[1].SetActive(true);
            skills[3].levelView[2].SetActive(true);
        }
    }

    /// <summary>
    /// Fills the shared panel for skill pos. It hides the buy button and price at level 3 or above,
    /// sets Price to PriceBase × (Level + 1), and titles the skill with the next level number, or
    /// with the level itself once maxed. Spanish or English text is chosen from PlayerPrefs, and
    /// any other language value leaves the title and info unchanged. A pos outside 0 to 3 does
    /// nothing.
    /// </summary>
    public void UpdateInformation(int pos)
    {

        switch (pos)
        {
            case 0:
                Icon.gameObject.SetActive(true);
                if (skills[0].Level >= 3)
                {
                    BuyButton.SetActive(false);
                    Price.gameObject.SetActive(false);
                }
                else
                {
                    BuyButton.SetActive(true);
                    Price.gameObject.SetActive(true);
                }
                // Example: with PriceBase 50, level 0 costs 50, level 1 costs 100 and level 2
                // costs 150.
                skills[0].Price = skills[0].PriceBase * (skills[0].Level+ 1);
                Icon.sprite = skills[0].Icon;

                if(PlayerPrefs.GetString("Language") == "Español")
                {
                    if(skills[0].Level < 3)
                    {
                        // At level 0 the title reads with " 1", the level the player would buy. At
                        // level 3 it stays at " 3".
                        Tittle.text = skills[0].Tittle + " " + (1 + skills[0].Level).ToString();
                    }else
                    {
                        Tittle.text = skills[0].Tittle + " " + (skills[0].Level).ToString();
                    }
                    Info.text = skills[0].Info;
                }else if (PlayerPrefs.GetString("Language") == "English")
                {
                    if (skills[0].Level < 3)
                    {
                        Tittle.text = skills[0].TittleEnglish + " " + (skills[0].Level + 1).ToString();
                    }
                    else
                    {
                        Tittle.text = skills[0].TittleEnglish + " " + (skills[0].Level).ToString();
                    }
                    Info.text = skills[0].InfoEnglish;


                }

                Price.text = skills[0].Price.ToString();

                break;
            case 1:
                Icon.gameObject.SetActive(true);
                if (skills[1].Level >= 3)
                {
                    BuyButton.SetActive(false);
                    Price.gameObject.SetActive(false);
                }
                else
                {
                    BuyButton.SetActive(true);
                    Price.gameObject.SetActive(true);
                }
                skills[1].Price = skills[1].PriceBase * (skills[1].Level + 1);
                Icon.sprite = skills[1].Icon;
                if (PlayerPrefs.GetString("Language") == "Español")
                {
                    if (skills[1].Level < 3)
                    {
                        Tittle.text = skills[1].Tittle + " " + (skills[1].Level + 1).ToString();
                    }
                    else
                    {
                        Tittle.text = skills[1].Tittle + " " + (skills[1].Level).ToString();
                    }
                    Info.text = skills[1].Info;
                }else if (PlayerPrefs.GetString("Language") == "English")
                {
                    if (skills[1].Level < 3)
                    {
                        Tittle.text = skills[1].TittleEnglish + " " + (skills[1].Level + 1).ToString();
                    }
                    else
                    {
                        Tittle.text = skills[1].TittleEnglish + " " + (skills[1].Level).ToString();
                    }
                    Info.text = skills[1].InfoEnglish;
                }

                Price.text = skills[1].Price.ToString();
                break;
            case 2:
                Icon.gameObject.SetActive(true);
                if (skills[2].Level >= 3)
                {
                    BuyButton.SetActive(false);
                    Price.gameObject.SetActive(false);
                }
                else
                {
                    BuyButton.SetActive(true);
                    Price.gameObject.SetActive(true);
                }
                skills[2].Price = skills[2].PriceBase * (skills[2].Level + 1);
                Icon.sprite = skills[2].Icon;
                if (PlayerPrefs.GetString("Language") == "Español")
                {
                    if (skills[2].Level < 3)
                    {
                        Tittle.text = skills[2].Tittle + " " + (skills[2].Level + 1).ToString();
                    }
                    else
                    {
                        Tittle.text = skills[2].Tittle + " " + (skills[2].Level).ToString();
                    }
                    Info.text = skills[2].Info;
                }else if (PlayerPrefs.GetString("Language") == "English")
                {
                    if (skills[2].Level < 3)
                    {
                        Tittle.text = skills[2].TittleEnglish + " " + (skills[2].Level + 1).ToString();
                    }
                    else
                    {
                        Tittle.text = skills[2].TittleEnglish + " " + (skills[2].Level).ToString();
                    }
                    Info.text = skills[2].InfoEnglish;
                }
                Price.text = skills[2].Price.ToString();
                break;
            case 3:
                Icon.gameObject.SetActive(true);
                if (skills[3].Level >= 3)
                {
                    BuyButton.SetActive(false);
                    Price.gameObject.SetActive(false);
                }
                else
                {
                    BuyButton.SetActive(true);
                    Price.gameObject.SetActive(true);
                }
                skills[3].Price = skills[3].PriceBase * (skills[3].Level + 1);
                Icon.sprite = skills[3].Icon;
                if (PlayerPrefs.GetString("Language") == "Español")
                {
                    if (skills[3].Level < 3)
                    {
                        Tittle.text = skills[3].Tittle + " " + (skills[3].Level + 1).ToString();
                    }
                    else
                    {
                        Tittle.text = skills[3].Tittle + " " + (skills[3].Level).ToString();
                    }
                    Info.text = skills[3].Info;
                }else if (PlayerPrefs.GetString("Language") == "English")
                {
                    if (skills[3].Level < 3)
                    {
                        Tittle.text = skills[3].TittleEnglish + " " + (skills[3].Level + 1).ToString();
                    }
                    else
                    {
                        Tittle.text = skills[3].TittleEnglish + " " + (skills[3].Level).ToString();
                    }
                    Info.text = skills[3].InfoEnglish;
                }
                Price.text = skills[3].Price.ToString();
                break;



            default:
                break;
        }
    }

    /// <summary>
    /// Stores the index only. Showing that skill's panel and price is done by UpdateInformation.
    /// </summary>
    public void SkillSelected(int sk)
    {
        skillActive = sk;

    }

    /// <summary>
    /// After each purchase attempt the panel is refreshed, so the price, title and buy button
    /// follow the new level. A skill that reaches 3 gets its button hidden there.
    /// </summary>
    public void BuySkill()
    {
        switch (skillActive)
        {
            case 0:
                BuyShield();
                UpdateInformation(0);
                break;
            case 1:
                BuySonicPulse();
                UpdateInformation(1);
                break;
            case 2:
                BuyKinetic();
                UpdateInformation(2);
                break;
            case 3:
               
                BuyResistence();
                UpdateInformation(3);
                break;
            default:
                break;
        }

    }

    /// <summary>
    /// Uses &gt;=, so an exact balance buys the upgrade and leaves 0 ADN. On failure only the deny
    /// sound plays and nothing changes.
    /// </summary>
    public void BuySonicPulse()
    {
        if (SaveData.myData.ADN >= skills[1].Price)
        {
            SaveData.myData.Pulse = true;
            SaveData.myData.ADN -= skills[1].Price;
            skills[1].Level++;
            SaveData.myData.PulseLevel = skills[1].Level;

            // Starting from 1.0, three purchases give about 0.8, 0.6 and 0.4. These are float
            // steps, so the values are approximate.
            SaveData.myData.PulseRate -= 0.2f;
            SaveData.myData.Save();
            GetComponent<AudioSource>().PlayOneShot(BuyFX);
        }
        else
        {
            GetComponent<AudioSource>().PlayOneShot(DenyBuyFX);
        }
    }

    /// <summary>
    /// Same purchase flow without a rate change. It only marks the shield as owned and raises
    /// ShieldLevel.
    /// </summary>
    public void BuyShield()
    {
        if (SaveData.myData.ADN >= skills[0].Price)
        {
            SaveData.myData.Shield = true;
            SaveData.myData.ADN -= skills[0].Price;
            skills[0].Level++;
            SaveData.myData.ShieldLevel = skills[0].Level;
            SaveData.myData.Save();
            GetComponent<AudioSource>().PlayOneShot(BuyFX);
        }
        else
        {
            GetComponent<AudioSource>().PlayOneShot(DenyBuyFX);
        }
    }

    /// <summary>
    /// Lowers PsychicRate by 0.2 per purchase. From the starting 1.2 that gives about 1.0, 0.8 and
    /// 0.6 over three levels.
    /// </summary>
    public void BuyKinetic()
    {
        if (SaveData.myData.ADN >= skills[2].Price)
        {
            SaveData.myData.Psychic = true;
            SaveData.myData.ADN -= skills[2].Price;
            skills[2].Level++;
            SaveData.myData.PsychicRate -= 0.2f;
            SaveData.myData.PsychicLevel = skills[2].Level;

            SaveData.myData.Save();
            GetComponent<AudioSource>().PlayOneShot(BuyFX);
        }
        else
        {
            GetComponent<AudioSource>().PlayOneShot(DenyBuyFX);
        }
    }

    /// <summary>
    /// Each purchase lowers TimeDrunked by 1. From the starting 8 that gives 7, 6 and 5 at levels 1
    /// to 3.
    /// </summary>
    public void BuyResistence()
    {
        if (SaveData.myData.ADN >= skills[3].Price)
        {
            SaveData.myData.Resistence = true;
            SaveData.myData.ADN -= skills[3].Price;
            skills[3].Level++;
            SaveData.myData.ResistenceLevel = skills[3].Level;
            SaveData.myData.TimeDrunked -= 1;

            SaveData.myData.Save();
            GetComponent<AudioSource>().PlayOneShot(BuyFX);
        }
        else
        {
            GetComponent<AudioSource>().PlayOneShot(DenyBuyFX);
        }
    }
}
