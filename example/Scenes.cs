/*
 * Does what Unity's scenes do: creates the GameObjects of each scene with the game's components and
 * their Inspector values, and the buttons with what their OnClick calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>The current scene's buttons: object and OnClick.</summary>
	public static Dictionary<string, KeyValuePair<GameObject, Action>> buttons = new Dictionary<string, KeyValuePair<GameObject, Action>>();

	/// <summary>
	/// The order gives the build indices that Application.LoadLevel and Engine.Load use: Splash 0,
	/// Comic 1, Home 2, Game 3; Program loads 0.
	/// </summary>
	public static void Register()
	{
		Engine.AddScene("Splash", Splash);
		Engine.AddScene("Comic", Comic);
		Engine.AddScene("Home", Home);
		Engine.AddScene("Game", Game);
	}

	/// <summary>A click does the button's OnClick, only while its object is active in the hierarchy.</summary>
	public static bool Click(string name)
	{
		KeyValuePair<GameObject, Action> b;
		// A name not in the current scene, or a button whose object or any parent is inactive,
		// gives false and runs nothing; Retry, for one, works only while Panel_GameOver is shown.
		if (!buttons.TryGetValue(name, out b) || !b.Key.activeInHierarchy) return false;
		b.Value();
		return true;
	}

	/// <summary>
	/// Searches only objects in the scene, so prefabs taken out with Engine.Prefab are not found;
	/// with two equal names the one made first wins.
	/// </summary>
	public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(g => g.name == name); }

	/// <summary>
	/// The parent is set before the position, and the parent setter keeps world position, so x and
	/// y are world coordinates: a child made at its parent's point has local offset zero. Builders
	/// run while Engine.loading is set, so nothing is woken here; Engine.Load wakes what is active
	/// after the builder returns, so fields set after Make are in place by Awake, and an object
	/// made inactive stays unwoken, children included, until activated.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.position = new Vector3(x, y, 0);
		go.SetActive(active);
		return go;
	}

	static T Add<T>(GameObject go) where T : Component, new() { return go.AddComponent<T>(); }
	static Text Label(string name, GameObject parent, bool active = true) { return Add<Text>(Make(name, parent, 0, 0, active)); }
	static Image Picture(string name, GameObject parent, bool active = true) { return Add<Image>(Make(name, parent, 0, 0, active)); }

	/// <summary>
	/// Every button carries an Image, so Show prints its fill; the OnClick is kept only in buttons
	/// and runs only through Click.
	/// </summary>
	static GameObject Button(string name, GameObject parent, Action onClick, bool active = true)
	{
		GameObject go = Make(name, parent, 0, 0, active);
		Add<Image>(go);
		buttons[name] = new KeyValuePair<GameObject, Action>(go, onClick);
		return go;
	}

	static void Splash()
	{
		// Each builder clears the buttons first, since the old scene's objects are gone and their
		// OnClicks must not run.
		buttons.Clear();
		var load = Add<LoadLevel_OnClic>(Make("Splash"));
		load.inTime = true;
		load.SceneName = "Comic";
	}

	static void Comic()
	{
		buttons.Clear();
		var comic = Add<Comic>(Make("Comic"));
		var panels = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			// Panel1 to Panel4, each with an Animator; only Panel1 starts active.
			panels[i] = Make("Panel" + (i + 1), null, 0, 0, i == 0);
			Add<Animator>(panels[i]);
		}
		comic.Img_01 = panels[0]; comic.Img_02 = panels[1]; comic.Img_03 = panels[2]; comic.Img_04 = panels[3];
		comic.timeRate = 2;
		Button("Skip", null, comic.Skip);
	}

	static TextAsset Language(string name)
	{
		// Reads Languages/NAME.txt beside the program; a missing file throws from
		// File.ReadAllBytes and stops the build. The asset name must equal the string later given
		// to Lenguaje, since Localization ignores names with no matching asset.
		return new TextAsset { name = name, bytes = File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "Languages", name + ".txt")) };
	}

	static void Home()
	{
		buttons.Clear();
		Add<SaveData>(Make("SaveData"));
		// Español comes first, so with no "Language" saved in PlayerPrefs Localization starts with
		// that file.
		Add<Localization>(Make("Localization")).languages = new[] { Language("Español"), Language("English") };

		// Title, Buttons and PlayGroup start hidden; GEAnim.MoveIn activates its object, so these
		// and their children stay hidden and unwoken until it is called.
		var title = Make("Title", null, 0, 0, false);
		var group = Make("Buttons", null, 0, 0, false);
		var playGroup = Make("PlayGroup", null, 0, 0, false);
		var loader = Make("Loader");
		var load = Add<LoadLevel_OnClic>(loader);
		Add<AudioSource>(loader).Play();
		// The loading panel starts hidden, with its bar at fill 0.
		load.loadingPanel = Make("LoadingPanel", null, 0, 0, false);
		load.imageComponent = Picture("LoadingBar", load.loadingPanel);
		load.imageComponent.fillAmount = 0;
		// Load gets "Game", the scene at index 3.
		GameObject play = Button("Play", playGroup, () => load.Load("Game"));

		var security = Add<Segurity>(Make("Segurity"));
		security.PlayButton = play;
		security.ShowLog = Make("ShowLog", null, 0, 0, false);

		var menu = Add<MainMenu>(Make("MainMenu"));
		menu.m_Title1 = Add<GEAnim>(title);
		menu.m_Buttons = Add<GEAnim>(group);
		menu.m_Play = Add<GEAnim>(playGroup);
		menu.UIADN = Label("ADN", null);
		menu.UIHightScore = Label("HightScore", null);
		// The lambdas read menu.Esp and menu.Eng when clicked, so they work though the fields are
		// set after they are made; each click turns its own toggle on and the other off, then
		// passes the asset name used in Language.
		menu.Esp = Add<Toggle>(Button("Esp", group, () => { menu.Esp.isOn = true; menu.Eng.isOn = false; menu.Lenguaje("Español"); }));
		menu.Eng = Add<Toggle>(Button("Eng", group, () => { menu.Eng.isOn = true; menu.Esp.isOn = false; menu.Lenguaje("English"); }));
		Button("Twitter", group, menu.ShareTweet);
		Button("Facebook", group, menu.ShareFacebook);
		Button("Quit", group, load.QuitApplication);
		// The four labels are children of the hidden Title, so each UILocalize is woken only once
		// Title is shown.
		foreach (string key in new[] { "Play", "Shop", "Achievements", "Quit" })
			Add<UILocalize>(Label(key + "Label", title).gameObject).key = key;

		var shopObject = Make("Shop");
		Add<AudioSource>(shopObject);
		var shop = Add<SkillManager>(shopObject);
		shop.ADNmax = Label("ShopADN", shopObject);
		shop.BuyButton = Button("Buy", shopObject, shop.BuySkill);
		shop.Icon = Picture("SkillIcon", shopObject);
		shop.Tittle = Label("SkillTitle", shopObject);
		shop.Info = Label("SkillInfo", shopObject);
		shop.Price = Label("SkillPrice", shopObject);
		shop.AchivementPanel = Make("ShopAchievement", shopObject, 0, 0, false);
		shop.NameAchivement = Label("ShopAchievementName", shop.AchivementPanel);
		shop.BuyFX = new AudioClip(); shop.DenyBuyFX = new AudioClip(); shop.ArchivementSound = new AudioClip();
		// Columns: button name, Spanish title, English title, Spanish info, English info, and the
		// base price as text for int.Parse.
		string[,] texts = {
			{ "Shield", "Escudo", "Shield", "Resiste un golpe.", "Survives a hit.", "50" },
			{ "Pulse", "Pulso Sónico", "Sonic Pulse", "Ondas contra los caimanes.", "Waves against crocodiles.", "80" },
			{ "Psychic", "Psíquico", "Psychic", "Mueve la basura con la mente.", "Moves garbage with the mind.", "80" },
			{ "Resistance", "Resistencia", "Resistance", "Menos tiempo ebrio.", "Less time drunk.", "40" } };
		shop.skills = new SkillInfo[4];
		for (int i = 0; i < 4; i++)
		{
			// A copy per pass, since the lambda runs after the loop, when i would be 4.
			int skill = i;
			shop.skills[i] = new SkillInfo { Icon = new Sprite(), Tittle = texts[i, 1], TittleEnglish = texts[i, 2], Info = texts[i, 3], InfoEnglish = texts[i, 4], PriceBase = int.Parse(texts[i, 5]) };
			GameObject button = Button(texts[i, 0], shopObject, () => { shop.SkillSelected(skill); shop.UpdateInformation(skill); });
			// ToArray runs the Select now, while i holds this pass's value; each skill button gets
			// three hidden children, such as ShieldPip1 to ShieldPip3.
			shop.skills[i].levelView = Enumerable.Range(1, 3).Select(n => Make(texts[i, 0] + "Pip" + n, button, 0, 0, false)).ToArray();
		}

		var achievements = Make("Achievements");
		var missions = Add<MissionManager>(achievements);
		missions.ArchSprite = new Sprite { name = "Unlocked" };
		var locked = new Sprite { name = "Locked" };
		// 22 entries, Achievement0 to Achievement21, each on its own object with an Image that
		// then gets the Locked sprite; MissionManager holds the Unlocked one.
		missions.skills = Enumerable.Range(0, 22).Select(i => new ArchivementInfo { ArchivementIcon = Add<Image>(Make("Achievement" + i, achievements)).gameObject }).ToArray();
		foreach (ArchivementInfo info in missions.skills) info.ArchivementIcon.GetComponent<Image>().sprite = locked;
	}

	static void Game()
	{
		buttons.Clear();
		Add<SaveData>(Make("SaveData"));
		var fade = Add<CameraFade>(Make("CameraFade"));
		fade.fadeOutTexture = new Texture2D();
		fade.alphaColor = new Color(0, 0, 0, 1);

		var fx = Add<DestroyInTime>(Make("FX"));
		fx.seconds = 1;
		// Once out of the scene, FX itself is never woken or updated; only copies made with
		// Instantiate join the scene, each carrying its DestroyInTime seconds of 1.
		Engine.Prefab(fx.gameObject);

		// The player starts at x = -2; its Sprite child is made at the same world point, so its
		// local offset is zero.
		var playerObject = Make("Player", null, -2, 0);
		playerObject.tag = "Player";
		var player = Add<Player_Script>(playerObject);
		Add<Rigidbody2D>(playerObject).gravityScale = 0.13f;
		player.jumpForce = new Vector2(0, 150);
		Add<BoxCollider2D>(playerObject).size = new Vector2(0.8f, 0.8f);
		Add<Animator>(Make("Sprite", playerObject, -2, 0));
		player.FXSound = Add<AudioSource>(playerObject);

		var camera = Make("Camera");
		player.Camara = camera;
		player.CameraSoud = Add<AudioSource>(camera);
		// The camera's sound starts during the build, before anything is woken.
		player.CameraSoud.Play();
		Add<MotionBlur>(camera).enabled = false;
		player.CrokoUp = Make("CrokoUp");
		Add<Animator>(player.CrokoUp);
		Add<AudioSource>(player.CrokoUp);
		player.FXShield = Make("FXShield");
		Add<ParticleSystem>(player.FXShield);
		player.achievementPanel = Make("AchievementPanel");
		Add<Animator>(player.achievementPanel);
		Label("ArchivementName", player.achievementPanel);
		player.FXParticles = fx.gameObject;
		player.ScoreFX = new AudioClip(); player.EndSound = new AudioClip(); player.DrunkSound = new AudioClip(); player.PsySound = new AudioClip();
		player.SonicSound = new AudioClip(); player.ShieldSound = new AudioClip(); player.ArchivementSound = new AudioClip();
		player.freeZoneRate = 25;
		player.PsyCountMax = 5;
		player.Indicator = Make("DrunkIndicator", null, 0, 0, false);

		// Screens and panels
		player.Panel_Begin = Make("Panel_Begin");
		player.TutorialBG = Make("TutorialBG", null, 0, 0, false);
		player.Tutorial = Make("Tutorial", null, 0, 0, false);
		// A click calls ViewUserTutorial, then hides both Tutorial and TutorialBG.
		Button("Tutorial", player.Tutorial, () => { player.ViewUserTutorial(); player.Tutorial.SetActive(false); player.TutorialBG.SetActive(false); });
		player.Panel_GameUI = Make("Panel_GameUI", null, 0, 0, false);
		player.scoreUI = Label("Score", player.Panel_GameUI);
		player.HightScoreUI = Label("GameHightScore", player.Panel_GameUI);
		player.shieldUI = Make("ShieldUI", player.Panel_GameUI, 0, 0, false);
		// Pause starts hidden; its click shows Panel_Pause before calling PauseIn(0), and Resume
		// calls PauseIn(1).
		player.ButtonPause = Button("Pause", null, () => { player.Panel_Pause.SetActive(true); player.PauseIn(0); }, false);
		player.Panel_Pause = Make("Panel_Pause", null, 0, 0, false);
		Button("Resume", player.Panel_Pause, () => player.PauseIn(1));
		// SoundOn and SoundOff both start active inside Panel_Pause; each click calls SoundManager
		// and swaps which of the two is active.
		player.soundOn = Button("SoundOn", player.Panel_Pause, () => { player.SoundManager(true); player.soundOn.SetActive(false); player.soundOff.SetActive(true); });
		player.soundOff = Button("SoundOff", player.Panel_Pause, () => { player.SoundManager(false); player.soundOff.SetActive(false); player.soundOn.SetActive(true); });
		player.CountDownLabel = Label("CountDown", null, false);
		player.loadingPanel = Make("LoadingPanel", null, 0, 0, false);
		player.imageComponent = Picture("LoadingBar", player.loadingPanel);
		player.imageComponent.fillAmount = 0;

		// Powers, in the bottom-left box where a tap does not flap
		player.Panel_Powers = Make("Panel_Powers", null, 100, 80);
		// Up is made at world (0, 0), so it sits at local (-100, -80) in the panel at (100, 80),
		// while the bases are made at the panel's own point.
		Button("Up", player.Panel_Powers, player.UpImpulse);
		player.SonicPulseBaseUI = Make("SonicBase", player.Panel_Powers, 100, 80, false);
		player.SonicPulseUI = Button("Sonic", player.Panel_Powers, player.EcoPowerActivate, false);
		// Sonic and Psychic start hidden, each with fill 0.
		player.SonicPulseUI.GetComponent<Image>().fillAmount = 0;
		player.SuperSonicPulseUI = Button("SuperSonic", player.Panel_Powers, player.SuperWavesActivate, false);
		player.PsyquicBaseUI = Make("PsychicBase", player.Panel_Powers, 100, 80, false);
		player.PsyquicUI = Button("Psychic", player.Panel_Powers, player.TelequinesisPower, false);
		player.PsyquicUI.GetComponent<Image>().fillAmount = 0;

		// Game over and its shop
		player.Panel_GameOver = Make("Panel_GameOver", null, 0, 0, false);
		player.GameOverScore = Label("GameOverScore", player.Panel_GameOver);
		player.GameOverMaxScore = Label("GameOverMaxScore", player.Panel_GameOver);
		player.GameOverADN = Label("GameOverADN", player.Panel_GameOver);
		player.GameOverADNShop = Label("GameOverADNShop", player.Panel_GameOver);
		player.Signal_NewScore = Make("NewScore", player.Panel_GameOver, 0, 0, false);
		player.MsgSShopUI = Make("ShopMessage", player.Panel_GameOver);
		// The buy buttons start hidden; Retry and Home are active but clickable only while
		// Panel_GameOver is shown, since Click checks activeInHierarchy.
		player.buyShieldLvOneUI = Button("BuyShield1", player.Panel_GameOver, player.BuyFullShield, false);
		player.buyShieldLvTwoUI = Button("BuyShield2", player.Panel_GameOver, player.BuyFullShieldleveltwo, false);
		player.buyShieldLvThreeUI = Button("BuyShield3", player.Panel_GameOver, player.BuyFullShieldlevelthree, false);
		player.buySonicUI = Button("BuySonic", player.Panel_GameOver, player.BuyFullSonic, false);
		player.buySuperSonicUI = Button("BuySuperSonic", player.Panel_GameOver, player.BuySuperSonic, false);
		player.buyPsiquicUI = Button("BuyPsychic", player.Panel_GameOver, player.BuyFullPsychic, false);
		player.buyAllUI = Button("BuyAll", player.Panel_GameOver, player.BuyAllFull, false);
		Button("Retry", player.Panel_GameOver, player.Reset);
		Button("Home", player.Panel_GameOver, player.BackWorld);

		// Floor and ceiling
		foreach (float y in new[] { -5f, 5f })
		{
			var wall = Make(y < 0 ? "FloorWall" : "CeilingWall", null, 0, y);
			Add<BoxCollider2D>(wall).size = new Vector2(40, 1);
			var hit = Add<CollisionEnter>(wall);
			hit.isWalls = true;
			hit.FXParticles = fx.gameObject;
		}

		// Prefabs
		var garbage = Prefab("Garbage", "Garbage", fx.gameObject, 0.6f, 0.6f, true);
		// Components added after Prefab still belong to it, since Engine.Prefab only takes the
		// object out of the scene list.
		garbage.GetComponent<CollisionEnter>().isGarbage = true;
		var obstacle = Add<Obstacle>(garbage);
		obstacle.Garbage = new[] { new Sprite { name = "Bottle" }, new Sprite { name = "Can" }, new Sprite { name = "Tyre" } };
		obstacle.ShowHarbage = Add<SpriteRenderer>(garbage);
		obstacle.range = new Vector2(-1, 1);
		Add<Animator>(garbage);
		// Low -2 and high 2 give range (2, -2), high first, with the Lerp left disabled.
		Lerp(garbage, 2, -2, 2);

		var bamboo = Prefab("Bamboo", "Untagged", fx.gameObject, 0.6f, 3f, false);
		bamboo.GetComponent<CollisionEnter>().isWalls = true;
		Add<ObstacleRandom>(bamboo).range = new Vector2(-3, 3);

		var potion = Prefab("Potion", "Poison", fx.gameObject, 0.6f, 0.6f, true);
		potion.GetComponent<CollisionEnter>().isPoison = true;
		Add<ObstacleRandom>(potion).range = new Vector2(-2, 2);

		var croko = Prefab("Croko", "Croko", fx.gameObject, 0.6f, 0.6f, false);
		croko.GetComponent<CollisionEnter>().isCroko = true;
		Add<ObstacleRandom>(croko).range = new Vector2(-2, 2);
		Add<Animator>(croko);
		Lerp(croko, 1, -2, 2);
		var boom = Add<DestroyWithParticles>(croko);
		boom.DestroyObject = croko;
		boom.BoomParticles = fx.gameObject;

		var shieldPickup = Prefab("ShieldPickup", "Shield", fx.gameObject, 0.6f, 0.6f, true);
		Add<ObstacleRandom>(shieldPickup).range = new Vector2(-2, 2);

		var generator = Add<Generate>(Make("Generate", null, 4.5f, 0));
		// 14 entries: garbage 6 times, bamboo and croko 3 each, potion 2.
		generator.Obstacles = new[] { garbage, garbage, garbage, garbage, potion, bamboo, croko, garbage, bamboo, croko, potion, garbage, croko, bamboo };
		generator.Cocodrile = croko;
		// Each scroller is a prefab; the floor gets velocity x -4 and the three backgrounds -3, -2
		// and -1, with scroll speeds 0.3, 0.2 and 0.1.
		generator.Floor = Scroller("Floor", false, -4, 0);
		generator.BackGround_00 = Scroller("BackGround_00", true, -3, 0.3f);
		generator.BackGround_01 = Scroller("BackGround_01", true, -2, 0.2f);
		generator.BackGround_02 = Scroller("BackGround_02", true, -1, 0.1f);
		generator.BambooTimeRate = 1.5f; generator.CocoDTimeRate = 3; generator.FloorTimeRate = 2;
		generator.BackGround_00TimeRate = 4; generator.BackGround_01TimeRate = 6; generator.BackGround_02TimeRate = 8;
		generator.activeGenerator = true;
		player.generator = generator;

		// Made at x 4.5 like Generate and handed the garbage, potion and shield pickup prefabs.
		var zone = Add<FreeZone_Script>(Make("FreeZone", null, 4.5f, 0));
		zone.GarbagePoints = new[] { garbage, potion, shieldPickup };
		zone.pos = new Vector2(-2, 2);
		zone.timeRate = 1;
		player.freeZone = zone;

		// The two pulses differ only in box size, 0.5 and 1.5.
		player.SonicPulse = Pulse("SonicPulse", 0.5f);
		player.SuperSonicPulse = Pulse("SuperSonicPulse", 1.5f);
	}

	/// <summary>
	/// A kinematic body and a box of the given size, trigger or solid, then CollisionEnter with the
	/// FX prefab; the object leaves the scene with its children and is returned.
	/// </summary>
	static GameObject Prefab(string name, string tag, GameObject fx, float width, float height, bool trigger)
	{
		var go = Make(name, null, 0, 0);
		go.tag = tag;
		Add<Rigidbody2D>(go).isKinematic = true;
		var box = Add<BoxCollider2D>(go);
		box.size = new Vector2(width, height);
		box.isTrigger = trigger;
		Add<CollisionEnter>(go).FXParticles = fx;
		return Engine.Prefab(go);
	}

	/// <summary>
	/// The range is stored as (high, low), and the component starts disabled.
	/// </summary>
	static void Lerp(GameObject go, float smooth, float low, float high)
	{
		var lerp = Add<Lerp>(go);
		lerp.smooth = smooth;
		lerp.range = new Vector2(high, low);
		lerp.enabled = false;
	}

	static GameObject Scroller(string name, bool background, float speed, float scroll)
	{
		var go = Make(name, null, 0, 0);
		Add<Rigidbody2D>(go).isKinematic = true;
		var floor = Add<Floor>(go);
		floor.velocity = new Vector2(speed, 0);
		floor.isBackGound = background;
		floor.maxDistance = -30;
		// Only backgrounds get a SpriteRenderer and ParallaxEfect; every scroller gets maxDistance
		// -30.
		if (background) { Add<SpriteRenderer>(go); Add<ParallaxEfect>(go).scrollSpeed = scroll; }
		return Engine.Prefab(go);
	}

	/// <summary>
	/// A trigger box of size by size with no gravity, tagged SonicPulse, a Move impulse of (10, 0)
	/// and a DestroyInTime of 3, returned as a prefab.
	/// </summary>
	static GameObject Pulse(string name, float size)
	{
		var go = Make(name, null, 0, 0);
		go.tag = "SonicPulse";
		Add<Rigidbody2D>(go).gravityScale = 0;
		var box = Add<BoxCollider2D>(go);
		box.size = new Vector2(size, size);
		box.isTrigger = true;
		Add<Move>(go).Impulse = new Vector2(10, 0);
		Add<EllipsoidParticleEmitter>(go);
		Add<ParticleRenderer>(go);
		Add<DamageApply>(go);
		Add<DestroyInTime>(go).seconds = 3;
		return Engine.Prefab(go);
	}
}
