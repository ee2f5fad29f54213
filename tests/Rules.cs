/*
 * The rules the jobs rest on: language files, the profile, the shop's prices, the player's hits,
 * powers and boosts, the free zone's picks and the play-time check.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TextRules
{
	[Fact]
	public void ReadDictionarySkipsCommentsKeepsEqualsNewlinesAndTheLastValue()
	{
		// The sample covers each parsing rule: the // line is skipped though it holds '=', spaces
		// and a CR are trimmed, only the first '=' splits, \n becomes a newline, and the later
		// Play wins, leaving three keys.
		Dictionary<string, string> dict = new ByteReader(Encoding.UTF8.GetBytes("// c=d\nPlay = Jugar\r\nUrl=a=b\nInfo=one\\ntwo\nPlay=Otra\n")).ReadDictionary();
		Assert.Equal(3, dict.Count);
		Assert.Equal("a=b", dict["Url"]);
		Assert.Equal("one\ntwo", dict["Info"]);
		Assert.Equal("Otra", dict["Play"]);
	}

	[Fact]
	public void LocalizationAnswersTheKeyItLacksAndIgnoresAnUnknownLanguage()
	{
		Run.Home();
		// A key with no entry comes back as itself; an unknown language is ignored, so the current
		// one and the saved preference stay Español.
		Assert.Equal("Missing", Localization.instance.Get("Missing"));
		Localization.instance.currentLanguage = "Klingon";
		Assert.Equal("Español", Localization.instance.currentLanguage);
		Assert.Equal("Jugar", Localization.instance.Get("Play"));
		Assert.Equal("Español", PlayerPrefs.GetString("Language"));
	}
}

/// <summary>
/// Serializable and with an ADN field like the profile's, so only the type named in the file tells
/// it apart.
/// </summary>
[Serializable]
public class Intruder { public int ADN = 5; }

public class ProfileRules
{
	/// <summary>A value of the field's type that differs from field to field and from the starting profile.</summary>
	static object Value(FieldInfo field, int i)
	{
		// Bools get true, ints i + 10, floats i + 0.5, and any other type a 22-long bool array
		// that is true at 1, 4, …, 19.
		return field.FieldType == typeof(bool) ? (object)true : field.FieldType == typeof(int) ? (object)(i + 10) : field.FieldType == typeof(float) ? (object)(i + 0.5f)
			: Enumerable.Range(0, 22).Select(n => n % 3 == 1).ToArray();
	}

	[Fact]
	public void SaveIsLoadedBackFieldForField()
	{
		Run.Home();
		// Only public instance fields declared on SaveData itself, so the static myData is left
		// out.
		FieldInfo[] fields = typeof(SaveData).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
		for (int i = 0; i < fields.Length; i++) fields[i].SetValue(SaveData.myData, Value(fields[i], i));
		SaveData.myData.Save();
		Run.Relaunch();
		for (int i = 0; i < fields.Length; i++) Assert.Equal(Value(fields[i], i), fields[i].GetValue(SaveData.myData));
	}

	[Fact]
	public void BinderRefusesAFileNamingAnotherType()
	{
		Run.Home();
		// A profile file that BinaryFormatter wrote with another type inside must make Load throw
		// rather than fill the profile.
		using (FileStream file = File.Create(Application.persistentDataPath + "/Profile.dg"))
			new BinaryFormatter().Serialize(file, new Intruder());
		Assert.Throws<SerializationException>(() => SaveData.myData.Load());
	}
}

public class ShopRules
{
	[Fact]
	public void PriceFollowsLevelARefusalChangesNothingAndLevelThreeHidesBuy()
	{
		Run.Home();
		SaveData.myData.ADN = 100;
		// Resistance costs 40, 80 and 120 for levels 1 to 3, and level 1 sets TimeDrunked to 7. A
		// buy short of ADN changes nothing and plays DenyBuyFX, the AudioSource's last one-shot.
		Run.Click("Resistance");
		Assert.Equal("40", Run.Text("SkillPrice"));
		Run.Click("Buy");
		Assert.Equal(60, SaveData.myData.ADN);
		Assert.Equal(7, SaveData.myData.TimeDrunked);
		Assert.Equal("80", Run.Text("SkillPrice"));

		Run.Click("Buy");
		Assert.Equal(60, SaveData.myData.ADN);
		Assert.Equal(1, SaveData.myData.ResistenceLevel);
		Assert.Equal("80", Run.Text("SkillPrice"));
		Assert.Same(Run.Find("Shop").GetComponent<SkillManager>().DenyBuyFX, Run.Find("Shop").GetComponent<AudioSource>().lastOneShot);

		// 200 ADN pays 80 + 120 for levels 2 and 3; at level 3 Buy and the price hide, and a frame
		// later achievement 20 pays 120.
		SaveData.myData.ADN = 200;
		Run.Click("Buy");
		Run.Click("Buy");
		Assert.Equal(0, SaveData.myData.ADN);
		Assert.Equal(3, SaveData.myData.ResistenceLevel);
		Assert.False(Run.Shown("Buy") || Run.Shown("SkillPrice"));
		Assert.Equal("Resistencia 3", Run.Text("SkillTitle"));
		Engine.Frame(1 / 30f);
		Assert.True(SaveData.myData.Archivements[20]);
		Assert.Equal(120, SaveData.myData.ADN);
		Assert.True(Run.Find("ShopAchievement").activeInHierarchy);
	}

	[Fact]
	public void ShieldAndPsychicPurchasesRaiseTheirOwnValues()
	{
		// Shield and psychic level 1 together cost all 130 ADN; psychic sets a rate of 1.0.
		Run.Home();
		SaveData.myData.ADN = 130;
		Run.Click("Shield");
		Run.Click("Buy");
		Assert.True(SaveData.myData.Shield);
		Assert.Equal(1, SaveData.myData.ShieldLevel);
		Run.Click("Psychic");
		Run.Click("Buy");
		Assert.True(SaveData.myData.Psychic);
		Assert.Equal(1, SaveData.myData.PsychicLevel);
		Assert.Equal(1.0f, SaveData.myData.PsychicRate, 3);
		Assert.Equal(0, SaveData.myData.ADN);
	}

	[Fact]
	public void AllFourAtLevelThreePayEachRewardOnceAndTheHeroBonus()
	{
		Run.Home();
		// Levels are saved at 3 without buying; after a relaunch achievements 17 to 21 are set and
		// ADN is 4 × 120 + 500 = 980, each reward paid once.
		SaveData.myData.ShieldLevel = SaveData.myData.PulseLevel = SaveData.myData.PsychicLevel = SaveData.myData.ResistenceLevel = 3;
		SaveData.myData.Save();
		Run.Relaunch();
		Assert.True(Enumerable.Range(17, 5).All(i => SaveData.myData.Archivements[i]));
		Assert.Equal(4 * 120 + 500, SaveData.myData.ADN);
		Assert.Equal("Súper Héroe", Run.Text("ShopAchievementName"));
	}
}

public class PlayerRules
{
	[Fact]
	public void ATapInThePowersBoxDoesNotFlap()
	{
		// On the stub's 800×480 screen a tap at x 150 falls in the powers box and does not flap;
		// one at x 250 does.
		Rigidbody2D body = Run.Quiet(Run.Game()).GetComponent<Rigidbody2D>();
		Run.Tap(150, 120);
		Assert.Equal(0, body.velocity.y);
		Run.Tap(250, 120);
		Assert.True(body.velocity.y > 0);
	}

	[Fact]
	public void PulseLevelThreeFiresThreeStrongPulsesOnlyFromAFullGauge()
	{
		Run.Home();
		SaveData.myData.Pulse = true;
		SaveData.myData.PulseLevel = 3;
		Player_Script player = Run.Quiet(Run.Play());
		Image sonic = Run.Find("Sonic").GetComponent<Image>();
		// A gauge at 0.9 fires nothing; at 1, pulse level 3 fires three pulses at -4, 0 and 4,
		// with an emission of 6.
		sonic.fillAmount = 0.9f;
		Run.Key(KeyCode.Z);
		Assert.Null(Run.Find("SonicPulse"));
		sonic.fillAmount = 1;
		Run.Key(KeyCode.Z);
		Engine.Frame(1 / 30f);
		var pulses = Engine.objects.Where(g => g.name == "SonicPulse").ToList();
		Assert.Equal(new[] { -4f, 0, 4 }, pulses.Select(p => p.GetComponent<Rigidbody2D>().velocity.y).OrderBy(y => y));
		Assert.Equal(6, pulses[0].GetComponent<EllipsoidParticleEmitter>().minEmission);
	}

	[Fact]
	public void OffersFollowOwnedSkillsAndABoostIsSpentByTheNextRun()
	{
		Run.Home();
		SaveData.myData.Shield = SaveData.myData.Pulse = SaveData.myData.Psychic = true;
		SaveData.myData.ShieldLevel = SaveData.myData.PulseLevel = 3;
		SaveData.myData.Save();
		Run.Quiet(Run.Play()).PlayerStroke();
		Program.Wait(2.6f);
		// With every skill owned and levels at 3, all seven offers show; BuyAll is refused at 50
		// ADN and costs 90 at 200, leaving 110.
		SaveData.myData.ADN = 50;
		Assert.True(new[] { "BuyShield1", "BuyShield2", "BuyShield3", "BuySonic", "BuySuperSonic", "BuyPsychic", "BuyAll" }.All(Run.Shown));
		Run.Click("BuyAll");
		Assert.Equal(50, SaveData.myData.ADN);
		Assert.True(Run.Shown("BuyAll"));

		SaveData.myData.ADN = 200;
		Run.Click("BuyAll");
		Assert.Equal(110, SaveData.myData.ADN);
		Run.Click("Retry");
		Program.Wait(0.1f);
		// The boost starts the next run with a shield of 1 and full gauges and is cleared from the
		// profile; one hit is absorbed, and the run after starts unshielded.
		Player_Script player = Player_Script.manager;
		Assert.Equal(1, player.shield);
		Assert.Equal(1, Run.Find("Sonic").GetComponent<Image>().fillAmount);
		Assert.Equal(1, Run.Find("Psychic").GetComponent<Image>().fillAmount);
		Assert.False(SaveData.myData.FullPulse || SaveData.myData.FullPsy);

		Run.Quiet(player).PlayerStroke();
		Assert.False(player.isDead);
		player.PlayerStroke();
		Program.Wait(2.6f);
		Run.Click("Retry");
		Program.Wait(0.1f);
		Assert.Equal(0, Player_Script.manager.shield);
	}

	[Fact]
	public void FreeZoneGivesOnePotionAndAShieldOnlyWhenOwned()
	{
		FreeZone_Script zone = Run.Game().freeZone;
		// Each pass counts its own 200 picks: one poison, and one shield only while Shield is
		// owned; the third pass shows the shield comes back after a pass without it.
		foreach (bool owned in new[] { true, false, true })
		{
			SaveData.myData.Shield = owned;
			zone.FreeZoneUpdate(true);
			List<GameObject> picks = Enumerable.Range(0, 200).Select(i => zone.FindGarbaje()).ToList();
			Assert.Equal(1, picks.Count(p => p.CompareTag("Poison")));
			Assert.Equal(owned ? 1 : 0, picks.Count(p => p.CompareTag("Shield")));
			zone.FreeZoneUpdate(false);
		}
	}

}

public class PlayTimeRules
{
	[Fact]
	public void PlayStaysWithinAnHourOfTheFirstLaunch()
	{
		Run.Home();
		// With the first launch one hour back, Play still shows.
		PlayerPrefs.SetInt("Hours", DateTime.Now.Hour - 1);
		Run.Relaunch();
		Assert.True(Run.Shown("Play"));
	}
}
