/*
 * Drives one run of the game, from a frozen start to the game-over shop. Start loads saved
 * upgrades and one-run boosts, freezes time and waits. The first tap in Update unfreezes it and
 * shows the power gauges. Each frame, Update pins the player's x, handles flaps and power keys,
 * refills the sonic and psychic gauges on timers and watches score thresholds for free zones.
 * Pickups and hits arrive through OnTriggerEnter2D, ScoreUp and PlayerStroke; losing with no
 * shield left runs Die, which pays the score into ADN, fills the game-over panel and saves. The
 * static manager field lets other scripts reach the live instance.
 */
using UnityEngine;

using UnityEngine.UI;

using System.Collections;


using System.Xml.Serialization;




public class Player_Script : MonoBehaviour

{

	/// <summary>
	/// Set to this in Start; Update reads score and isDead through it, so it must point at the live
	/// player before the first frame runs.
	/// </summary>
	public static Player_Script manager;

	public bool isDead;

	public int score;
 	public bool viewTutorial;



	public GameObject Tutorial;

	public GameObject TutorialBG;

	public GameObject soundOn;

	public GameObject soundOff;

	/// <summary>
	/// Next score at which a free zone starts. Update raises it by 25 each time one fires, so from
	/// a starting value of 25 zones begin at 25, 50, 75 and so on.
	/// </summary>
	public int freeZoneRate;

	// CrokoUp has been shown this run.
	bool crokoUpShown;

	public Text scoreUI;


 


	
	public Text HightScoreUI;  

	public GameObject loadingPanel;

	/// <summary>
	/// Applied with ForceMode2D.Force right after velocity is zeroed, so every flap lifts the
	/// player by the same amount whatever the fall speed.
	/// </summary>
	public Vector2 jumpForce = new Vector2(0, 300);

	public Image imageComponent;

	public Text GameOverScore;

	public Text GameOverMaxScore;

	public Text GameOverADN;

	public Text GameOverADNShop;

	public GameObject Panel_Begin; 

	public GameObject ButtonPause;

	public Text CountDownLabel;

	public GameObject Panel_Pause;

	public GameObject Panel_GameOver;

	public GameObject Signal_NewScore;

	public GameObject Panel_Powers;

	public GameObject Panel_GameUI;





	/// <summary>
	/// Hits the player can still absorb. PlayerStroke spends one per hit, and the run ends only
	/// when a hit lands at zero. Pickups raise it to at most 4, while a bought boost sets it
	/// directly in Start.
	/// </summary>
	public int shield;

	public GameObject shieldUI;

	public GameObject buyShieldLvOneUI;

	public GameObject buyShieldLvTwoUI;

	public GameObject buyShieldLvThreeUI;


	///////Sonic////////////

	public float sonicPulseRate;

	public GameObject buySonicUI;

	public GameObject buySuperSonicUI;

	public GameObject SonicPulseUI;


	public GameObject SuperSonicPulseUI;

	public GameObject SonicPulseBaseUI;


	public GameObject SonicPulse;

	public GameObject SuperSonicPulse;

 ///////////Psyquic/////////////
 
	public float psyPulseRate;

	public GameObject PsyquicUI;

	public GameObject PsyquicBaseUI;


	public GameObject buyPsiquicUI;

	/// <summary>
	/// The psychic effect is active while this is true; Update counts its seconds in PsyCount and
	/// clears it after PsyCountMax of them.
	/// </summary>
	public bool Psyquic;

	public int PsyCount;

	public int PsyCountMax;



	public GameObject buyAllUI;

	public GameObject MsgSShopUI;


	public bool intoxicated;

	public GameObject Camara;

	public GameObject Indicator;

	public int ToxicNext;

	public int MaxToxicTime;


  

	public AudioSource CameraSoud;

	public AudioSource FXSound;

	public GameObject CrokoUp;

	public AudioClip ScoreFX;

	public AudioClip EndSound;

	public AudioClip DrunkSound;

	public AudioClip PsySound;

	public AudioClip SonicSound;

	public AudioClip ShieldSound;

	public AudioClip ArchivementSound;

	public GameObject FXParticles;

	public GameObject FXShield;





	public FreeZone_Script freeZone;

	public Generate generator;

	public GameObject achievementPanel;

	private Text archivementName;



	/// <summary>
	/// Time.time deadlines: next paces the psychic second counter, and PsyNext and SonicNext pace
	/// the gauge refills.
	/// </summary>
	private float next;
	private float PsyNext;

	private float SonicNext;

	/// <summary>
	/// Handle of the running drunk coroutine, kept so a new poison pickup can stop it and start a
	/// fresh one.
	/// </summary>
	private Coroutine drunkRoutine;


//ANIM

    private Animator anim;


    void Start()

    {


        // Requires a child named Sprite that carries the Animator used for every animation trigger
        // in this class.
        Transform child = transform.FindChild("Sprite");

		anim = child.gameObject.GetComponent<Animator>();


        if (achievementPanel != null) {

            archivementName = achievementPanel.transform.FindChild("ArchivementName").GetComponent<Text>();



        }



		manager = this;



		if (freeZone == null) {

			freeZone = (FreeZone_Script)FindObjectOfType(typeof(FreeZone_Script));

		}

		if (generator == null) {

			generator = (Generate)FindObjectOfType(typeof(Generate));

		}



		// AudioListener.pause is static and survives scene loads, so the toggle icons are synced
		// to its current value.
		if (AudioListener.pause)

        {

			soundOff.SetActive(true);

			soundOn.SetActive(false);

		} else if (!AudioListener.pause)  {



			soundOff.SetActive(false);

			soundOn.SetActive(true);

		}



	


		// A bought shield boost is applied once: its level moves into shield and is zeroed so a
		// later Start grants nothing. The FullShield flag itself is cleared only in Die.
		if (SaveData.myData.FullShield) {

			shield = SaveData.myData.FullShieldLevel;

			SaveData.myData.FullShieldLevel = 0;		

		}



		// Gauge boosts make the run start with a full gauge and are consumed here.
		if (SaveData.myData.FullPsy) {

			PsyquicUI.GetComponent<Image>().fillAmount = 1;

			SaveData.myData.FullPsy = false;		

		}



		if (SaveData.myData.FullPulse) {

			SonicPulseUI.GetComponent<Image>().fillAmount = 1;

			SaveData.myData.FullPulse = false;		

		}

	

		// Time stays frozen until the first tap in Update or UpImpulse sets it back to 1.
		Time.timeScale = 0;	

		HightScoreUI.text = SaveData.myData.HightScore.ToString();





			

		if (SaveData.myData.Shield && shield > 0) {

			shieldUI. SetActive(true);

		}

		

		psyPulseRate = SaveData.myData.PsychicRate;

		sonicPulseRate = SaveData.myData.PulseRate;



		viewTutorial = SaveData.myData.tutorial;



		// On first launch the tutorial is shown and the seen flag is saved at once. viewTutorial
		// keeps the loaded false, so taps cannot start the run until ViewUserTutorial is called.
		if (!SaveData.myData.tutorial) {

			TutorialBG.SetActive(true);

			Tutorial.SetActive(true);

            SaveData.myData.tutorial = true;

            SaveData.myData.Save ();	
		}





        


    }
	 //Incio sin Tutorial

	public void ViewUserTutorial()
	{
		// Unblocks the start tap that Update checks.
		viewTutorial= true;
	}



    void Update()

    {


		// Set only after BackWorld starts loading the Home scene; from then on the bar follows
		// load progress.
		if (async != null) {

			SetFillAmount (async.progress);

		}



		// The body is kept upright and pinned to x = -2 every frame, so physics only moves it
		// vertically.
		transform.rotation = Quaternion.identity;



		transform.position = new Vector2 (-2, transform.position.y);



//Velocidad

		if (manager.score > 50 && !manager.isDead) {

			// Once score passes 50 the sprite animation plays at 1.2 times speed; nothing in this
			// class sets it back.
			anim.speed = 1.2f;				

		}



		scoreUI.text = score.ToString();



		if (shield > 0) {

				shieldUI.SetActive(true);

			}


		else {

			shieldUI.SetActive(false);

		}










       if (Input.GetKeyDown(KeyCode.Space)||Input.GetMouseButtonDown(0))

        {

 

			// Start tap, accepted only while time is frozen, the begin panel is up, the pause
			// panel is not and the tutorial has been seen. It unfreezes time, gives the first flap
			// and reveals whichever power gauges the save has unlocked.
			if (Time.timeScale == 0 && Panel_Begin.activeInHierarchy && !Panel_Pause.activeInHierarchy && viewTutorial) {





					Panel_GameUI.SetActive(true);

					Panel_Begin.SetActive(false);

					ButtonPause.SetActive(true);

					Time.timeScale = 1;





					GetComponent<Rigidbody2D>().velocity = Vector2.zero;

					GetComponent<Rigidbody2D>().AddForce(jumpForce, ForceMode2D.Force);



				



					if (SaveData.myData.Pulse) {

						SonicPulseUI.SetActive (true);	

						SonicPulseBaseUI.SetActive (true);	

					}





					// The bought super pulse lasts one run: its button appears and the flag is
					// cleared right away.
					if (SaveData.myData.FullSuperPulse) {

						SuperSonicPulseUI.SetActive (true);	

						SaveData.myData.FullSuperPulse = false;	

					}



				

					if (SaveData.myData.Psychic) {

						PsyquicUI.SetActive (true);	

						PsyquicBaseUI.SetActive (true);	

					}

				



		

			} else {

				

				// In-play tap: a flap happens unless the click is inside the bottom-left box
				// bounded by twice the powers panel's x and y. For a panel at (100, 80), a click
				// at (150, 120) does nothing and one at (250, 120) flaps.
				if (!isDead && Time.timeScale == 1 && !Panel_GameOver.activeInHierarchy) {

					if(Input.mousePosition.x > Panel_Powers.transform.position.x*2 || Input.mousePosition.y > Panel_Powers.transform.position.y*2) {

						

					GetComponent<Rigidbody2D>().velocity = Vector2.zero;

					GetComponent<Rigidbody2D>().AddForce(jumpForce, ForceMode2D.Force);

				}

			}



			}



			

        }





        if (Input.GetKeyDown(KeyCode.Z))

        {

			EcoPowerActivate();



        }



        if(Input.GetKeyDown(KeyCode.X))

        {

			TelequinesisPower();

		

		}



        if(Input.GetKeyDown(KeyCode.LeftShift) && SuperSonicPulseUI.activeInHierarchy)

        {

			SuperWavesActivate();

		}





		// Psychic timer: while the effect is active, PsyCount rises once per second. The reset
		// branch runs only on frames where the first test fails, so with PsyCountMax 5 the effect
		// switches off on the frame right after the fifth count.
		if (Psyquic && Time.time > next) {					



			next = Time.time + 1;

			PsyCount ++; 



		} else if(PsyCount >= PsyCountMax) {

			PsyCount = 0;

			Psyquic = false;

		}





		// Gauge refill: every sonicPulseRate seconds of scaled time the fill grows by 0.03. Image
		// clamps fillAmount to 1, so the 34th step (1.02) lands exactly on 1, which the == 1 test
		// in EcoPowerActivate needs; at a rate of 0.5 that takes about 17 seconds from empty.
		if (SonicPulseUI.GetComponent<Image>().fillAmount < 1 && Time.time > SonicNext) {					



			SonicNext = Time.time +  sonicPulseRate;

			SonicPulseUI.GetComponent<Image>().fillAmount += 0.03f; 



		}



		// The same refill for the psychic gauge, paced by psyPulseRate and read by
		// TelequinesisPower.
		if (PsyquicUI.GetComponent<Image>().fillAmount < 1 && Time.time > PsyNext) {					



			PsyNext = Time.time + psyPulseRate;

			PsyquicUI.GetComponent<Image>().fillAmount += 0.03f; 


		}

 

		



		// Raising the rate at once stops the coroutine from starting again on the next frame while
		// score is unchanged. A score that steps past the value, as the bonus at 50 does, still
		// starts the zone.
		if (score >= freeZoneRate)

		{

			StartCoroutine(setFreeZone());

			freeZoneRate += 25;
		}





		// Checked every frame; crokoUpShown keeps it to the first frame that score equals 25.
		if (score == 25 && !crokoUpShown) {

			crokoUpShown = true;

			CrokoUp.GetComponent<Animator>().SetTrigger("Show");

			CrokoUp.GetComponent<AudioSource>().Play();

		}



		// After death the shop spends ADN, so both labels are refreshed every frame to show
		// purchases.
		if (isDead)

		{

			GameOverADN.text = SaveData.myData.ADN.ToString();

			GameOverADNShop.text = SaveData.myData.ADN.ToString();

		}



    }


	/// <summary>
	/// Pauses hazard generation and shows the free zone for six scaled seconds, then restores both
	/// in reverse order.
	/// </summary>
	IEnumerator setFreeZone()

	{

		generator.UpdateGeneration(false);



		freeZone.FreeZoneUpdate(true);



		yield return new WaitForSeconds(6);



		freeZone.FreeZoneUpdate(false);



		generator.UpdateGeneration(true);



	}
 


	public void SoundManager(bool active)
	{

		// True mutes all audio; Start reads this flag back on the next load.
		AudioListener.pause = active;

	}





	/// <summary>
	/// Called after each point from ScoreUp, on drunk pickups and on death. Each award plays the
	/// sound, shows the name, sets its flag, adds 20 ADN and saves. Score awards match exact values
	/// and add a bonus point, so eating the tenth item shows 11.
	/// </summary>
	public void ArchivementManager()
	{

		if (!SaveData.myData.Archivements[0] && score == 10)

		{

			FXSound.PlayOneShot(ArchivementSound);

			achievementPanel.GetComponent<Animator>().SetTrigger ("Start");

			archivementName.text = "Principiante";

			SaveData.myData.Archivements[0] = true;

			SaveData.myData.ADN += 20;

			SaveData.myData.Save();

			score ++;

		}



		if (!SaveData.myData.Archivements[1] &&  score == 50)

		{

			FXSound.PlayOneShot(ArchivementSound);

			achievementPanel.GetComponent<Animator>().SetTrigger ("Start");

			archivementName.text = "Suertudo";

			SaveData.myData.Archivements[1] = true;

			SaveData.myData.ADN += 20;

			SaveData.myData.Save();

			score ++;

		}

		

		if (!SaveData.myData.Archivements[2] &&  score == 100)

		{

			FXSound.PlayOneShot(ArchivementSound);

			achievementPanel.GetComponent<Animator>().SetTrigger ("Start");

			archivementName.text = "Padawano";

			SaveData.myData.Archivements[2] = true;

			SaveData.myData.ADN += 20;

			SaveData.myData.Save();

			score ++;

		}

		


		if (!SaveData.myData.Archivements[3] && score == 200)

		{

			FXSound.PlayOneShot(ArchivementSound);

			achievementPanel.GetComponent<Animator>().SetTrigger ("Start");

			archivementName.text = "Maestro";

			SaveData.myData.Archivements[3] = true;

			SaveData.myData.ADN += 20;

			SaveData.myData.Save();

			score ++;

		}



		if (!SaveData.myData.Archivements[4] && score == 500)

		{

			FXSound.PlayOneShot(ArchivementSound);

			achievementPanel.GetComponent<Animator>().SetTrigger ("Start");

			archivementName.text = "Epico"; 

			SaveData.myData.Archivements[4] = true;

			SaveData.myData.ADN += 20;

			SaveData.myData.Save();

			score ++;

		}



		// PlayerStroke raises the death count before Die calls this, so the twentieth death is
		// seen here.
		if (!SaveData.myData.Archivements[5] && SaveData.myData.deadCount == 20)

		{

			FXSound.PlayOneShot(ArchivementSound);

			achievementPanel.GetComponent<Animator>().SetTrigger ("Start");

			archivementName.text = "Aprendiendo";

			SaveData.myData.Archivements[5] = true;

			SaveData.myData.ADN += 20;

			SaveData.myData.Save();

			

		}

		

		if (!SaveData.myData.Archivements[6] && SaveData.myData.deadCount == 50)

		{

			FXSound.PlayOneShot(ArchivementSound);

			achievementPanel.GetComponent<Animator>().SetTrigger ("Start");

			archivementName.text = "Nervioso";

			SaveData.myData.Archivements[6] = true;

			SaveData.myData.ADN += 20;

			SaveData.myData.Save();

			

		}

		

		if (!SaveData.myData.Archivements[7] && SaveData.myData.deadCount == 100)

		{

			FXSound.PlayOneShot(ArchivementSound);

			achievementPanel.GetComponent<Animator>().SetTrigger ("Start");

			archivementName.text = "Zombie";

			SaveData.myData.Archivements[7] = true;

			SaveData.myData.ADN += 20;

			SaveData.myData.Save();

			

		}



		if (!SaveData.myData.Archivements[8] && SaveData.myData.deadCount == 200)

		{

			FXSound.PlayOneShot(ArchivementSound);

			achievementPanel.GetComponent<Animator>().SetTrigger ("Start");

			archivementName.text = "Rey Zombie";

			SaveData.myData.Archivements[8] = true;

			SaveData.myData.ADN += 20;

			SaveData.myData.Save();

			

		}

	



		// Index 9 is skipped here; CrokoAvoid is the only place that sets it.
		if (!SaveData.myData.Archivements[10] && SaveData.myData.drunkedCount == 5)

		{

			FXSound.PlayOneShot(ArchivementSound);

			achievementPanel.GetComponent<Animator>().SetTrigger ("Start");

			archivementName.text = "Catador";

			SaveData.myData.Archivements[10] = true;

			SaveData.myData.ADN += 20;

			SaveData.myData.Save();

		}



		if (!SaveData.myData.Archivements[11] && SaveData.myData.drunkedCount == 25)

		{

			FXSound.PlayOneShot(ArchivementSound);

			achievementPanel.GetComponent<Animator>().SetTrigger ("Start");

			archivementName.text = "Adicto";

			SaveData.myData.Archivements[11] = true;

			SaveData.myData.ADN += 20;

			SaveData.myData.Save();


		}



		if (!SaveData.myData.Archivements[12] && SaveData.myData.drunkedCount == 70)

		{

			FXSound.PlayOneShot(ArchivementSound);

			achievementPanel.GetComponent<Animator>().SetTrigger ("Start");

			archivementName.text = "Toxicómano";

			SaveData.myData.Archivements[12] = true;

			SaveData.myData.ADN += 20;

			SaveData.myData.Save();			

		}



		// crokoKill is only read in this class, never raised.
		if (!SaveData.myData.Archivements[13] && SaveData.myData.crokoKill == 1)

		{

			FXSound.PlayOneShot(ArchivementSound);

			achievementPanel.GetComponent<Animator>().SetTrigger ("Start");

			archivementName.text = "Sin Miedo";

			SaveData.myData.Archivements[13] = true;

			SaveData.myData.ADN += 20;

			SaveData.myData.Save();	


		}



		if (!SaveData.myData.Archivements[14] && SaveData.myData.crokoKill == 10)

		{

			FXSound.PlayOneShot(ArchivementSound);

			achievementPanel.GetComponent<Animator>().SetTrigger ("Start");

			archivementName.text = "Combatiente";

			SaveData.myData.Archivements[14] = true;

			SaveData.myData.ADN += 20;

			SaveData.myData.Save();			

		}



		if (!SaveData.myData.Archivements[15] && SaveData.myData.crokoKill == 50)

		{

			FXSound.PlayOneShot(ArchivementSound);

			achievementPanel.GetComponent<Animator>().SetTrigger ("Start");

			archivementName.text = "Bravo";

			SaveData.myData.Archivements[15] = true;

			SaveData.myData.ADN += 20;

			SaveData.myData.Save();			

		}



		if (!SaveData.myData.Archivements[16] && SaveData.myData.crokoKill == 100)

		{

			FXSound.PlayOneShot(ArchivementSound);

			achievementPanel.GetComponent<Animator>().SetTrigger ("Start");

			archivementName.text = "Héroe del Pueblo";

			SaveData.myData.Archivements[16] = true;

			SaveData.myData.ADN += 20;

			SaveData.myData.Save();			

		}


	}



	public void QuestFear()
	{
		StartCoroutine (CrokoAvoid());  

	}


	/// <summary>
	/// Awards index 9 if the player is still alive two scaled seconds after the call. This award
	/// adds no ADN.
	/// </summary>
	public IEnumerator CrokoAvoid()
	{
		if (!SaveData.myData.Archivements[9]) {
			yield return new WaitForSeconds(2);
			 

			if (!isDead )
			{
				FXSound.PlayOneShot(ArchivementSound);

				achievementPanel.GetComponent<Animator>().SetTrigger ("Start");

				archivementName.text = "Valla Susto!!!";

				SaveData.myData.Archivements[9] = true;

				SaveData.myData.Save();
		
			}


		}
	}






	public void EcoPowerActivate()

	{

		// Needs a completely full gauge. The saved pulse level sets the spread: level 1 fires one
		// pulse, level 2 fires two at impulses (10, 4) and (10, -4), and level 3 fires both angled
		// pulses plus a straight one. Any other level fires nothing but still empties the gauge.
		if (!isDead && SonicPulseUI.GetComponent<Image>().fillAmount == 1) {



			if (SaveData.myData.PulseLevel == 1)

			{



				Instantiate (SonicPulse, transform.position, transform.rotation);



				anim.SetTrigger ("Sonic");



			} else if (SaveData.myData.PulseLevel == 2) {



				anim.SetTrigger ("Sonic");



				var sPulse = Instantiate (SonicPulse, transform.position, transform.rotation) as GameObject;

				var sPulse2 = Instantiate (SonicPulse, transform.position, transform.rotation) as GameObject;



				sPulse2.GetComponent<Move> ().Impulse = new Vector2 (10f, -4f);

				sPulse.GetComponent<Move> ().Impulse = new Vector2 (10f, 4f);



			} else if (SaveData.myData.PulseLevel == 3) {



				anim.SetTrigger ("Sonic");



				var sPulse3 = Instantiate (SonicPulse, transform.position, transform.rotation) as GameObject;

				sPulse3.GetComponent<Move> ().Impulse = new Vector2 (10f, 4f);



				Instantiate (SonicPulse, transform.position, transform.rotation);



				var sPulse2 = Instantiate (SonicPulse, transform.position, transform.rotation) as GameObject;



				sPulse2.GetComponent<Move> ().Impulse = new Vector2 (10f, -4f);



			}





			SonicPulseUI.GetComponent<Image>().fillAmount = 0;



		}



	}



	/// <summary>
	/// Has no gauge check of its own. The LeftShift path in Update requires the button to be
	/// visible, and hiding the button makes the charge single-use.
	/// </summary>
	public void SuperWavesActivate()

	{



		Instantiate (SuperSonicPulse, transform.position, transform.rotation);

		anim.SetTrigger ("Sonic");

		SuperSonicPulseUI.SetActive(false);



	}





	/// <summary>
	/// Game-over shop purchase: checks the ADN price, stores a boost that the next Start applies,
	/// deducts the price, saves and hides its button. Shield level 1 costs 40, level 2 costs 75 and
	/// level 3 costs 120.
	/// </summary>
	public void BuyFullShield()

	{

		if (SaveData.myData.ADN >= 40) {

			SaveData.myData.FullShield = true;

			SaveData.myData.FullShieldLevel = 1;

			SaveData.myData.ADN -= 40;

			SaveData.myData.Save ();



			FXSound.PlayOneShot (ShieldSound);



			buyShieldLvOneUI.SetActive(false);

		}



	}



	public void BuyFullShieldleveltwo()

	{

		if (SaveData.myData.ADN >= 75) {

			SaveData.myData.FullShield = true;

			SaveData.myData.FullShieldLevel = 2;

			SaveData.myData.ADN -= 75;

			SaveData.myData.Save ();



			FXSound.PlayOneShot (ShieldSound);

			buyShieldLvTwoUI.SetActive(false);

		}

	}



	public void BuyFullShieldlevelthree()

	{

		if (SaveData.myData.ADN >= 120) {

			SaveData.myData.FullShield = true;

			SaveData.myData.FullShieldLevel = 3;

			SaveData.myData.ADN -= 120;

			SaveData.myData.Save ();



			FXSound.PlayOneShot (ShieldSound);

			buyShieldLvThreeUI.SetActive(false);

		}

	}





	/// <summary>
	/// A bundle for 90: shield level 1 plus full sonic and psychic gauges, against 40 + 30 + 30 =
	/// 100 bought separately.
	/// </summary>
	public void BuyAllFull ()

	{

		if (SaveData.myData.ADN >= 90) {

			SaveData.myData.FullShield = true;

			SaveData.myData.FullShieldLevel = 1;

			SaveData.myData.FullPulse = true;

			SaveData.myData.FullPsy = true;

			SaveData.myData.ADN -= 90;

			SaveData.myData.Save ();



			FXSound.PlayOneShot (ShieldSound);



			buyAllUI.SetActive(false);

		}


	}



	public void BuyFullSonic()

	{

		if (SaveData.myData.ADN >= 30) {

			SaveData.myData.FullPulse = true;

			SaveData.myData.ADN -= 30;

			SaveData.myData.Save ();



			FXSound.PlayOneShot (SonicSound);



			buySonicUI.SetActive(false);

		}

	}



	/// <summary>
	/// The super pulse is applied on the first tap of the next run rather than in Start.
	/// </summary>
	public void BuySuperSonic()

	{

		if ( SaveData.myData.ADN >= 50) {

			SaveData.myData.FullSuperPulse = true;

			SaveData.myData.ADN -= 50;

			SaveData.myData.Save ();



			FXSound.PlayOneShot (SonicSound);

			buySuperSonicUI.SetActive(false);

		}

	}



	public void BuyFullPsychic()

	{

		if (SaveData.myData.ADN >= 30) {

			SaveData.myData.FullPsy = true;

			SaveData.myData.ADN -= 30;

			SaveData.myData.Save ();

			FXSound.PlayOneShot (PsySound);

			buyPsiquicUI.SetActive(false);

		}

	}




	/// <summary>
	/// Another way to flap, for UI input. During play it flaps; while time is frozen it starts the
	/// run without the tutorial or pause-panel checks that the tap path uses.
	/// </summary>
	public void UpImpulse()
	{
		
			if (!isDead && Time.timeScale == 1 && !Panel_GameOver.activeInHierarchy) {



				GetComponent<Rigidbody2D>().velocity = Vector2.zero;

				GetComponent<Rigidbody2D>().AddForce(jumpForce);

				

			} else {

				if (Time.timeScale == 0 && !Panel_GameOver.activeInHierarchy) {



					Panel_Begin.SetActive(false);

					ButtonPause.SetActive(true);

					Time.timeScale = 1;

		

					GetComponent<Rigidbody2D>().velocity = Vector2.zero;

					GetComponent<Rigidbody2D>().AddForce(jumpForce);

				}

			}
	}



	public void TelequinesisPower()

	{

		// Spends a full psychic gauge to switch on Psyquic; Update then times how long it lasts.
		if (!isDead && PsyquicUI.GetComponent<Image>().fillAmount == 1) {

			Psyquic = true;

			FXSound.PlayOneShot (PsySound);



			PsyquicUI.GetComponent<Image>().fillAmount = 0;

		}

	}



	/// <summary>
	/// Counts the drink, checks achievements, then shows the indicator and camera motion blur for
	/// TimeDrunked scaled seconds.
	/// </summary>
	public IEnumerator ToxicDrunk()

	{

		SaveData.myData.drunkedCount ++;

		ArchivementManager ();



		Indicator.SetActive(true);

		FXSound.PlayOneShot (DrunkSound);

		Camara.GetComponent<MotionBlur>().enabled = true;

		yield return new WaitForSeconds(SaveData.myData.TimeDrunked);

		Indicator.SetActive(false);

		Camara.GetComponent<MotionBlur>().enabled = false;

	}



	/// <summary>
	/// Eating an item adds one point, checks achievements, then plays the particles and sound.
	/// </summary>
	public void ScoreUp()

	{



        anim.SetTrigger("Eat");



		score ++;

		ArchivementManager();



		Instantiate (FXParticles, transform.position, transform.rotation);

		FXSound.PlayOneShot (ScoreFX);

	}



	public void PlayerStroke()

	{

		// With no shield left, the death is counted before Die runs so the ArchivementManager call
		// inside Die sees it.
		if (shield <= 0) {

			SaveData.myData.deadCount ++;

			StartCoroutine (Die ());

		} else {



			shield --;

			FXShield.GetComponent<ParticleSystem>().Play ();

			FXSound.PlayOneShot (ShieldSound);

		}
	}
 	

    public void DrunkUp()

    {

        // Restarting makes the effect last a full TimeDrunked after the latest pickup; the new
        // routine switches the indicator and blur back on.
        if (drunkRoutine != null)

        {

            StopCoroutine(drunkRoutine);

        }

        drunkRoutine = StartCoroutine(ToxicDrunk());



	

    }







    void OnTriggerEnter2D(Collider2D other)

    {

        // Poison scores a point without the eat animation. The achievement check happens inside
        // ToxicDrunk, which runs up to its first wait as soon as it is started.
        if (other.gameObject.CompareTag("Poison"))

        {

			score ++;

			DrunkUp();

			Instantiate (FXParticles, other.gameObject.transform.position, other.gameObject.transform.rotation);



            Destroy(other.gameObject);





        }

		

		// Shield pickups only count once the shield upgrade is owned, up to a cap of 4; without
		// the upgrade they are just removed.
		if (other.gameObject.CompareTag("Shield") && SaveData.myData.Shield)

        {

			if (shield < 4) {

				shield ++;

			}



			Instantiate (FXParticles, other.gameObject.transform.position, other.gameObject.transform.rotation);



			FXSound.PlayOneShot (ShieldSound);

            Destroy(other.gameObject);



         

        }

		 

		else if (other.gameObject.CompareTag("Shield") && !SaveData.myData.Shield)

        {

       		Destroy(other.gameObject);



        }



    }





    /// <summary>
    /// With the collider off and low gravity, the body drifts up and then falls slowly while the
    /// death animation plays. The panel appears 2.5 scaled seconds later.
    /// </summary>
    IEnumerator Die()

    {

        anim.SetBool("Die",true);

        ArchivementManager();



        Panel_GameUI.SetActive(false);

		ButtonPause.SetActive(false);



        Camara.GetComponent<AudioSource>().Stop();

		CameraSoud.PlayOneShot (EndSound);



		SaveData.myData.FullShield = false;



		isDead = true;

		Panel_Powers.SetActive(false);



		GetComponent<BoxCollider2D>().enabled = false;

		GetComponent<Rigidbody2D>().gravityScale = 0.2f;



		GetComponent<Rigidbody2D>().AddForce(Vector2.up*150);



		transform.rotation = Quaternion.identity;



		yield return new WaitForSeconds(2.5f);



		Panel_GameOver.SetActive(true);





		// Shop offers follow the owned shield level: level 2 shows tiers 1 and 2, and level 3
		// shows all three.
		if (SaveData.myData.Shield && SaveData.myData.ShieldLevel == 1) {

			buyShieldLvOneUI.SetActive(true);		

		} else {

			buyShieldLvOneUI.SetActive(false);

		}



		if (SaveData.myData.Shield && SaveData.myData.ShieldLevel == 2) {

			buyShieldLvTwoUI.SetActive(true);	

			buyShieldLvOneUI.SetActive(true);	

		} else {

			buyShieldLvTwoUI.SetActive(false);

		}



		if (SaveData.myData.Shield && SaveData.myData.ShieldLevel == 3) {

			buyShieldLvThreeUI.SetActive(true);	

			buyShieldLvTwoUI.SetActive(true);		

			buyShieldLvOneUI.SetActive(true);		

		} else {

			buyShieldLvThreeUI.SetActive(false);

		}



		if (SaveData.myData.Pulse) {

			buySonicUI.SetActive(true);		

		} else {

			buySonicUI.SetActive(false);

		}



		if (SaveData.myData.Pulse && SaveData.myData.PulseLevel == 3) {

			buySuperSonicUI.SetActive(true);		

		} else {

			buySuperSonicUI.SetActive(false);

		}



		if (SaveData.myData.Psychic) {

			buyPsiquicUI.SetActive(true);		

		} else {

			buyPsiquicUI.SetActive(false);

		}




		if (SaveData.myData.Psychic && SaveData.myData.Pulse && SaveData.myData.Shield) {

			buyAllUI.SetActive(true);		

		} else {

			buyAllUI.SetActive(false);

		}




		// The run's score is added to ADN before the labels are filled.
		SaveData.myData.ADN += score; 

		GameOverScore.text = score.ToString ();

		GameOverMaxScore.text = SaveData.myData.HightScore.ToString ();

		GameOverADN.text = SaveData.myData.ADN.ToString ();





		// The max-score label was filled above, so it still shows the old best when a new one is
		// set.
		if (score > SaveData.myData.HightScore) {

			SaveData.myData.HightScore = score;

			Signal_NewScore.SetActive(true);

		}



		SaveData.myData.Save ();



    }







    /// <summary>
    /// Reloads the current scene. The PlayerPrefs Score key is kept separately from SaveData's
    /// HightScore.
    /// </summary>
    public void Reset()

    {

        Time.timeScale = 1;

        if (score > PlayerPrefs.GetInt("Score"))

        {

            PlayerPrefs.SetInt("Score", score);

        }



        Application.LoadLevel(Application.loadedLevel);	

    }







    public void BackWorld()

    {

        Time.timeScale = 1;



		StartCoroutine (LoadLevel ());



    }

	







	private AsyncOperation async;



	/// <summary>
	/// Shows the loading panel and stores async so Update can drive the bar.
	/// </summary>
	IEnumerator LoadLevel()

	{

		loadingPanel.SetActive (true);



		async = Application.LoadLevelAsync ("Home");



		yield return async;



	}



	protected void SetFillAmount(float amount)

	{



		if (imageComponent != null)

		{



			// Offset so the bar never looks empty: progress 0.6 fills 0.9, and anything from 0.7
			// up shows as full once Image clamps it.
			imageComponent.fillAmount = amount + 0.3f;



		}



	}







	/// <summary>
	/// 0 pauses at once; any other value resumes through the countdown.
	/// </summary>
	public void PauseIn(int pausar)
	{

		if (pausar == 0)
		{



			Time.timeScale = 0;



			ButtonPause.SetActive(false);

		} else {

			StartCoroutine (PauseOut ());

		}

	}



	/// <summary>
	/// At timeScale 0.001, each 0.001-second WaitForSeconds lasts about one real second, which
	/// gives a visible 3-2-1. The body is kinematic meanwhile so it does not drift in slowed time.
	/// </summary>
	public IEnumerator PauseOut()
	{ 

		CountDownLabel.gameObject.SetActive (true);

		Time.timeScale = 0.001f;

		GetComponent<Rigidbody2D> ().isKinematic = true;

		CountDownLabel.text = "3";

		yield return new WaitForSeconds(0.001f);

		CountDownLabel.text = "2";

		yield return new WaitForSeconds(0.001f);

		CountDownLabel.text = "1";

		yield return new WaitForSeconds(0.001f);

		Panel_Pause.SetActive(false);

		GetComponent<Rigidbody2D> ().isKinematic = false;



		Time.timeScale = 1;



		ButtonPause.SetActive(true);



		CountDownLabel.gameObject.SetActive (false);

	}



}
