/*
 * A plain serializable record of saved progress: currency, best score, owned powers with their
 * levels and rates, boosts bought for the next run, life counters and achievement flags.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml.Serialization;

[System.Serializable]
public class DataBase 
{
	public bool BD_tutorial;

	public int BD_ADN;
	public int BD_HightScore;
	public bool BD_Shield;
	public int BD_ShieldLevel;

	public bool BD_Pulse;
	public int BD_PulseLevel;
	public float BD_PulseRate;

	public bool BD_Psychic;
	public int BD_PsychicLevel;
	public float BD_PsyRate;

	public int BD_ResistenceLevel;
	public int BD_TimeDrunked;

	public bool BD_Resistence;

	public bool DB_FullShield;
	public int DB_FullShieldLevel;
	public bool DB_FullPulse;
	public bool DB_FullSuperPulse;
	public bool DB_FullPsy;

	public int DB_crokoKill;
	public int DB_deadCount;
	public int DB_drunkedCount;

	/// <summary>
	/// Twenty-two achievement slots; Player_Script reads and writes indices 0 through 16.
	/// </summary>
	public bool[] DB_Archivements = new bool[22];
}
