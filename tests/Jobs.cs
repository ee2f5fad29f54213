/*
 * One test a job of DESIGN.md, played from a fresh data folder through the example's scenes.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The game's effects are read from what the stubs keep: scene names, an Animator's last state and
/// triggers, GUI's last colour, PlayerPrefs and SaveData.myData. Waits add up, so each check's
/// moment is the sum of the waits before it.
/// </summary>
public class Jobs
{
	/// <summary>
	/// Counts objects by exact name, whether active or not.
	/// </summary>
	static int Count(string name) { return Engine.objects.Count(g => g.name == name); }

	[Fact]
	public void SplashThenComicThenHomeOrSkip()
	{
		Run.Fresh();
		// The two waits place the splash's end between 1.9 s and 2.1 s.
		Program.Wait(1.9f);
		Assert.Equal("Splash", Engine.sceneName);
		Program.Wait(0.2f);
		Assert.Equal("Comic", Engine.sceneName);
		// At 8.2 s the fourth panel shows and the first does not, and its Animator state is the
		// name last passed to Play; Home follows by 10.2 s with no click.
		Program.Wait(6.1f);
		Assert.True(Run.Shown("Panel4"));
		Assert.False(Run.Shown("Panel1"));
		Assert.Equal("Cinema1", Run.Find("Panel4").GetComponent<Animator>().state);
		Program.Wait(2);
		Assert.Equal("Home", Engine.sceneName);

		// The second pass clicks Skip at 2.1 s and checks the scene one 1/30 s frame later.
		Run.Fresh();
		Program.Wait(2.1f);
		Run.Click("Skip");
		Engine.Frame(1 / 30f);
		Assert.Equal("Home", Engine.sceneName);
	}

	[Fact]
	public void MenuSlidesInWithProfileLinksAndQuit()
	{
		Run.Home();
		// The profile is saved before Home loads again, so its labels read 77 and 12; the title is
		// hidden at load and shown a second later.
		SaveData.myData.ADN = 77;
		SaveData.myData.HightScore = 12;
		SaveData.myData.Save();
		Engine.Load(Engine.sceneNames.IndexOf("Home"));
		Assert.False(Run.Shown("Title"));
		Program.Wait(1);
		Assert.True(Run.Shown("Title") && Run.Shown("Buttons") && Run.Shown("PlayGroup"));
		Assert.Equal("77", Run.Text("ADN"));
		Assert.Equal("12", Run.Text("HightScore"));

		// The links are judged by what they print, so standard output goes to a StringWriter and
		// is put back in finally even if a click throws.
		TextWriter console = Console.Out;
		var printed = new StringWriter();
		Console.SetOut(printed);
		try { Run.Click("Twitter"); Run.Click("Facebook"); }
		finally { Console.SetOut(console); }
		Assert.Contains("twitter.com", printed.ToString());
		Assert.Contains("facebook.com", printed.ToString());

		Run.Click("Quit");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void LanguageTogglesLabelsAndIsKept()
	{
		Run.Home();
		// A fresh profile is in Spanish; Eng plus one frame gives English labels and stores the
		// choice in PlayerPrefs, which the stub writes out at each change.
		Assert.Equal("Jugar", Run.Text("PlayLabel"));
		Run.Click("Eng");
		Engine.Frame(1 / 30f);
		Assert.Equal("Play", Run.Text("PlayLabel"));
		Assert.Equal("English", PlayerPrefs.GetString("Language"));
		Run.Click("Shield");
		Assert.Equal("Shield 1", Run.Text("SkillTitle"));
		// The labels stay English after the Localization instance is cleared and a frame runs, and
		// again after a relaunch.
		Localization.instance = null;
		Engine.Frame(1 / 30f);
		Assert.Equal("Play", Run.Text("PlayLabel"));

		Run.Relaunch();
		Assert.True(Run.Find("Eng").GetComponent<Toggle>().isOn);
		Assert.Equal("Skills", Run.Text("ShopLabel"));
	}

	[Fact]
	public void ButtonsLoadScenesWithTheLoadingBar()
	{
		Run.Home();
		Run.Click("Play");
		// The loading bar grows from one frame to the next while Home is still the scene; Game is
		// in by 0.5 s.
		Engine.Frame(1 / 30f);
		Assert.True(Run.Shown("LoadingPanel"));
		float fill = Run.Find("LoadingBar").GetComponent<Image>().fillAmount;
		Engine.Frame(1 / 30f);
		Assert.True(Run.Find("LoadingBar").GetComponent<Image>().fillAmount > fill);
		Assert.Equal("Home", Engine.sceneName);
		Program.Wait(0.5f);
		Assert.Equal("Game", Engine.sceneName);

		Run.Click("Tutorial");
		Run.Tap();
		Player_Script first = Player_Script.manager;
		first.PlayerStroke();
		Program.Wait(3);
		Run.Click("Retry");
		Program.Wait(0.1f);
		Assert.Equal("Game", Engine.sceneName);
		Assert.NotSame(first, Player_Script.manager);
		Assert.True(Run.Shown("Panel_Begin"));

		Run.Tap();
		Player_Script.manager.PlayerStroke();
		Program.Wait(3);
		Run.Click("Home");
		Engine.Frame(1 / 30f);
		Assert.True(Run.Shown("LoadingPanel"));
		Program.Wait(0.5f);
		Assert.Equal("Home", Engine.sceneName);
	}

	[Fact]
	public void PlayTimeCheckHidesPlayOnALaterHourOrDay()
	{
		Run.Home();
		Assert.True(Run.Shown("Play"));
		// With the saved hour two below now, Play is hidden and a scripted click on it is refused;
		// PlayTimeRules shows that one hour below keeps it.
		PlayerPrefs.SetInt("Hours", DateTime.Now.Hour - 2);
		Run.Relaunch();
		Assert.False(Run.Shown("Play"));
		Assert.True(Run.Shown("ShowLog"));
		Assert.False(Scenes.Click("Play"));

		Run.Home();
		// Day % 28 + 1 never equals today: day 5 gives 6, day 28 gives 1, day 31 gives 4.
		PlayerPrefs.SetInt("Day", DateTime.Now.Day % 28 + 1);
		Run.Relaunch();
		Assert.False(Run.Shown("Play"));
		Assert.True(Run.Shown("ShowLog"));
	}

	[Fact]
	public void SkillShopBuysAndSaves()
	{
		Run.Home();
		// 80 ADN buys pulse level 1 exactly and gives a 0.8 rate; the price then shows the next
		// level's 160, and the level survives a relaunch.
		SaveData.myData.ADN = 80;
		Run.Click("Pulse");
		Assert.Equal("80", Run.Text("SkillPrice"));
		Assert.Equal("Pulso Sónico 1", Run.Text("SkillTitle"));
		Run.Click("Buy");
		Assert.Equal(0, SaveData.myData.ADN);
		Assert.Equal(1, SaveData.myData.PulseLevel);
		Assert.True(SaveData.myData.Pulse);
		Assert.Equal(0.8f, SaveData.myData.PulseRate, 3);
		Engine.Frame(1 / 30f);
		Assert.True(Run.Shown("PulsePip1"));
		Assert.Equal("160", Run.Text("SkillPrice"));

		Run.Relaunch();
		Assert.Equal(1, SaveData.myData.PulseLevel);
	}

	[Fact]
	public void AchievementsScreenShowsUnlocked()
	{
		Run.Home();
		SaveData.myData.Archivements[3] = true;
		SaveData.myData.Save();
		Run.Relaunch();
		Assert.Equal("Unlocked", Run.Find("Achievement3").GetComponent<Image>().sprite.name);
		Assert.Equal("Locked", Run.Find("Achievement4").GetComponent<Image>().sprite.name);
	}

	[Fact]
	public void RunStartsAfterTutorialFlapsAndPauses()
	{
		Run.Home();
		Run.Click("Play");
		Program.Wait(0.5f);
		// Until Tutorial is clicked a tap leaves time stopped; afterwards a tap starts time and
		// gives an upward velocity.
		Run.Tap();
		Assert.Equal(0, Time.timeScale);
		Run.Click("Tutorial");
		Run.Tap();
		Assert.Equal(1, Time.timeScale);
		Assert.True(Run.Shown("Panel_GameUI"));
		Assert.True(Player_Script.manager.GetComponent<Rigidbody2D>().velocity.y > 0);

		Run.Click("Pause");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Run.Shown("Panel_Pause"));
		Run.Click("SoundOn");
		Assert.True(AudioListener.pause);
		Run.Click("SoundOff");
		Assert.False(AudioListener.pause);
		Run.Click("Resume");
		// Resume counts down from 3 before time runs again: 2 shows at 1.1 s, and play is back by
		// 3.3 s.
		Assert.Equal("3", Run.Text("CountDown"));
		Program.Wait(1.1f);
		Assert.Equal("2", Run.Text("CountDown"));
		Program.Wait(2.2f);
		Assert.Equal(1, Time.timeScale);
		Assert.False(Run.Shown("Panel_Pause"));
		Assert.True(Run.Shown("Pause"));
	}

	[Fact]
	public void WorldSpawnsScrollsSpeedsUpAndStops()
	{
		Player_Script player = Run.Float(Run.Game());
		player.shield = 9;
		Engine.Frame(1 / 30f);
		// GUI keeps the colour of its last drawn texture, so a lower alpha after 2.1 s shows the
		// overlay fading.
		float alpha = GUI.drawnColor.a;
		Program.Wait(2.1f);
		Assert.True(GUI.drawnColor.a < alpha);
		Assert.True(Run.Find("Floor").GetComponent<Rigidbody2D>().velocity.x < 0);
		Assert.Contains(Engine.objects, g => g.name == "Garbage" || g.name == "Bamboo");
		// An obstacle whose Animator was destroyed while it was off must still move left, so its
		// motion does not rest on the Animator.
		var plain = (GameObject)UnityEngine.Object.Instantiate(player.generator.Obstacles[0], new Vector3(4, 0, 0), Quaternion.identity);
		plain.SetActive(false);
		UnityEngine.Object.Destroy(plain.GetComponent<Animator>());
		Engine.Frame(1 / 30f);
		plain.SetActive(true);
		Program.Wait(0.1f);
		Assert.True(plain.GetComponent<Rigidbody2D>().velocity.x < 0);

		// At scores 30 and 50 one frame adds one point; a background appears after the first, and
		// the floor runs at -5 after the second.
		player.score = 30;
		Engine.Frame(1 / 30f);
		Assert.Equal(31, player.score);
		Program.Wait(1.1f);
		Assert.NotNull(Run.Find("BackGround_00"));
		player.score = 50;
		Engine.Frame(1 / 30f);
		Assert.Equal(51, player.score);
		Assert.Equal(-5, Run.Find("Floor").GetComponent<Rigidbody2D>().velocity.x);
		Program.Wait(7);

		// After a fatal stroke the floor stops within a frame, and the obstacle count can only
		// stay or drop.
		player.shield = 0;
		player.PlayerStroke();
		Engine.Frame(1 / 30f);
		Assert.Equal(0, Run.Find("Floor").GetComponent<Rigidbody2D>().velocity.x);
		int obstacles = Count("Garbage") + Count("Bamboo") + Count("Potion") + Count("Croko");
		Program.Wait(3);
		Assert.True(Count("Garbage") + Count("Bamboo") + Count("Potion") + Count("Croko") <= obstacles);
	}

	[Fact]
	public void PickupsScoreDrinkShieldAndHazardsHit()
	{
		Player_Script player = Run.Quiet(Run.Game());
		GameObject[] obstacles = player.generator.Obstacles, points = player.freeZone.GarbagePoints;
		// Without the Shield skill the third garbage point gives no shield. The fifth obstacle
		// adds a point and turns on the drunk indicator and MotionBlur, both off by 8.1 s.
		Assert.False(Run.Meet(points[2], player));
		Assert.Equal(0, player.shield);
		Run.Meet(obstacles[0], player);
		Assert.Equal(1, player.score);
		Run.Meet(obstacles[4], player);
		Assert.Equal(2, player.score);
		Assert.True(Run.Shown("DrunkIndicator"));
		Assert.True(Run.Find("Camera").GetComponent<MotionBlur>().enabled);
		Program.Wait(8.1f);
		Assert.False(Run.Shown("DrunkIndicator"));
		Assert.False(Run.Find("Camera").GetComponent<MotionBlur>().enabled);

		SaveData.myData.Shield = true;
		// With Shield owned, five pickups leave 4; the sixth obstacle takes one off and the
		// seventh kills an unshielded player.
		for (int i = 0; i < 5; i++) Run.Meet(points[2], player);
		Assert.Equal(4, player.shield);
		Run.Meet(obstacles[5], player);
		Assert.Equal(3, player.shield);
		player.shield = 0;
		Run.Meet(obstacles[6], player);
		Assert.True(player.isDead);
	}

	[Fact]
	public void PowersFireFromFullGaugesAndKnockOutCrocodiles()
	{
		Run.Home();
		// The saved super-pulse boost is spent as the run starts. At pulse level 2 a full Z fires
		// two pulses, at +4 and -4, and empties the gauge.
		SaveData.myData.Pulse = true;
		SaveData.myData.PulseLevel = 2;
		SaveData.myData.Psychic = true;
		SaveData.myData.FullSuperPulse = true;
		SaveData.myData.Save();
		Player_Script player = Run.Quiet(Run.Play());
		Assert.True(Run.Shown("Sonic") && Run.Shown("Psychic") && Run.Shown("SuperSonic"));
		Assert.False(SaveData.myData.FullSuperPulse);
		Image sonic = Run.Find("Sonic").GetComponent<Image>();
		Program.Wait(1.1f);
		Assert.True(sonic.fillAmount > 0);

		sonic.fillAmount = 1;
		Run.Key(KeyCode.Z);
		Engine.Frame(1 / 30f);
		var pulses = Engine.objects.Where(g => g.name == "SonicPulse").ToList();
		Assert.Equal(2, pulses.Count);
		Assert.Contains(pulses, p => p.GetComponent<Rigidbody2D>().velocity.y == 4);
		Assert.Contains(pulses, p => p.GetComponent<Rigidbody2D>().velocity.y == -4);
		Assert.True(sonic.fillAmount < 0.1f);

		Run.Key(KeyCode.LeftShift);
		Program.Wait(0.3f);
		GameObject super = Run.Find("SuperSonicPulse");
		Assert.NotNull(super);
		Assert.False(Run.Shown("SuperSonic"));
		// A crocodile meeting the super pulse counts a kill and leaves the player alive.
		Run.Meet(player.generator.Obstacles[6], super.transform);
		Assert.Equal(1, SaveData.myData.crokoKill);
		Assert.False(player.isDead);

		Run.Find("Psychic").GetComponent<Image>().fillAmount = 1;
		Run.Key(KeyCode.X);
		Assert.True(player.Psyquic);
		Program.Wait(6.5f);
		Assert.False(player.Psyquic);
	}

	[Fact]
	public void FreeZoneAtTwentyFivePausesHazards()
	{
		Player_Script player = Run.Float(Run.Game());
		// Score 25 swaps the generator for the free zone in one frame; over two frames the stub's
		// trigger list holds one Show, so it was set once.
		player.transform.position = new Vector3(-2, -4, 0);
		player.shield = 99;
		player.score = 25;
		Engine.Frame(1 / 30f);
		Assert.False(player.generator.activeGenerator);
		Assert.True(player.freeZone.activeZone);
		Engine.Frame(1 / 30f);
		Assert.Single(player.CrokoUp.GetComponent<Animator>().triggers, t => t == "Show");
		Assert.Equal(50, player.freeZoneRate);
		// The zone's 5.5 s bring garbage and at most one potion, none of the other kinds; the zone
		// ends within another second.
		Program.Wait(5.5f);
		Assert.True(Count("Garbage") + Count("Potion") >= 3);
		Assert.True(Count("Potion") <= 1);
		Assert.Equal(0, Count("ShieldPickup") + Count("Bamboo") + Count("Croko"));
		Program.Wait(1);
		Assert.False(player.freeZone.activeZone);
		Assert.True(player.generator.activeGenerator);
	}

	[Fact]
	public void RunAchievementsPayAndTheScare()
	{
		Player_Script player = Run.Quiet(Run.Game());
		GameObject[] obstacles = player.generator.Obstacles;
		int adn = SaveData.myData.ADN;
		// From 9, one pickup leaves 11 and unlocks achievement 0, with 20 ADN, its Spanish name
		// and a Start trigger.
		player.score = 9;
		Run.Meet(obstacles[0], player);
		Assert.Equal(11, player.score);
		Assert.True(SaveData.myData.Archivements[0]);
		Assert.Equal(adn + 20, SaveData.myData.ADN);
		Assert.Equal("Principiante", Run.Text("ArchivementName"));
		Assert.Contains("Start", player.achievementPanel.GetComponent<Animator>().triggers);

		SaveData.myData.drunkedCount = 4;
		Run.Meet(obstacles[4], player);
		Assert.True(SaveData.myData.Archivements[10]);

		player.shield = 1;
		// A crocodile is put beside the player, who is then lifted 1.5; 2.5 s later achievement 9
		// is set and the shielded player is alive.
		var croko = (GameObject)UnityEngine.Object.Instantiate(obstacles[6], new Vector3(8, 0, 0), Quaternion.identity);
		Engine.Frame(1 / 30f);
		croko.transform.position = new Vector3(-1.05f, player.transform.position.y, 0);
		Engine.Frame(1 / 30f);
		player.transform.position = new Vector3(-2, player.transform.position.y + 1.5f, 0);
		Program.Wait(2.5f);
		Assert.True(SaveData.myData.Archivements[9]);
		Assert.False(player.isDead);

		SaveData.myData.deadCount = 19;
		player.shield = 0;
		player.PlayerStroke();
		Assert.True(SaveData.myData.Archivements[5]);
	}

	[Fact]
	public void DeathOpensTheGameOverShopForTheNextRun()
	{
		Run.Home();
		SaveData.myData.Shield = true;
		SaveData.myData.ShieldLevel = 2;
		SaveData.myData.Pulse = true;
		SaveData.myData.ADN = 100;
		SaveData.myData.HightScore = 3;
		SaveData.myData.Save();
		Player_Script player = Run.Quiet(Run.Play());
		// ADN rises by the score, from 100 to 105; the old best of 3 is shown beside 5 and then
		// replaced. Shield offers go up to the owned level 2.
		player.score = 5;
		player.PlayerStroke();
		Program.Wait(2.6f);
		Assert.True(Run.Shown("Panel_GameOver"));
		Assert.Equal("5", Run.Text("GameOverScore"));
		Assert.Equal("3", Run.Text("GameOverMaxScore"));
		Assert.Equal(105, SaveData.myData.ADN);
		Assert.Equal(5, SaveData.myData.HightScore);
		Assert.True(Run.Shown("NewScore"));
		Assert.True(Run.Shown("BuyShield1") && Run.Shown("BuyShield2") && Run.Shown("BuySonic"));
		Assert.False(Run.Shown("BuyShield3") || Run.Shown("BuySuperSonic") || Run.Shown("BuyPsychic") || Run.Shown("BuyAll"));

		// The shield-2 boost costs 75; the next run starts with that shield and clears the boost.
		Run.Click("BuyShield2");
		Assert.Equal(30, SaveData.myData.ADN);
		Assert.False(Run.Shown("BuyShield2"));
		Engine.Frame(1 / 30f);
		Assert.Equal("30", Run.Text("GameOverADNShop"));
		Run.Click("Retry");
		Program.Wait(0.1f);
		Assert.Equal(2, Player_Script.manager.shield);
		Assert.Equal(0, SaveData.myData.FullShieldLevel);
	}

	[Fact]
	public void ProfileIsSavedAndLoadedByTheNextRun()
	{
		// A score of 7 becomes both the best and the ADN shown after a relaunch.
		Player_Script player = Run.Game();
		Run.Tap();
		player.score = 7;
		player.PlayerStroke();
		Program.Wait(2.6f);
		Run.Relaunch();
		Assert.Equal("7", Run.Text("HightScore"));
		Assert.Equal("7", Run.Text("ADN"));
	}
}
