/*
 * Keeps the player's persistent profile in public fields on one scene object, which other scripts
 * reach through the static myData. On Start it loads the profile file from the persistent data
 * path if it exists. Otherwise it seeds starting values. Save copies every field into a DataBase
 * object and writes it with BinaryFormatter. Load reads the file back through a binder and copies
 * each field out again. Other scripts, such as the shop and the enemy kill handler, change the
 * fields directly and call Save to persist them.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;
using System.IO;

public class SaveData : MonoBehaviour {

    /// <summary>
    /// Set in Start, so it is null for any script that reads it before this component's Start has
    /// run.
    /// </summary>
    public static SaveData myData;
    public bool tutorial;
    public int ADN;
    public int HightScore;
    public bool Shield;
    public int ShieldLevel;
    public bool Pulse;
    public int PulseLevel;
    public float PulseRate;
    public bool Psychic;
    public int PsychicLevel;
    public float PsychicRate;
    public bool Resistence;
    public int TimeDrunked;
    public int ResistenceLevel;

    public bool FullShield;
    public int FullShieldLevel;
    public bool FullPulse;
    public bool FullSuperPulse;
    public bool FullPsy;

    public int crokoKill;
    public int deadCount;
    public int drunkedCount;

    /// <summary>
    /// Achievement flags indexed by number. A fresh profile creates 22 entries, and the shop's
    /// rewards use indices 17 to 21. After Load the length is whatever the file held.
    /// </summary>
    public bool[] Archivements;

    /// <summary>
    /// Deserialization resolves only the DataBase type name. Any other type named in the stream
    /// makes Deserialize throw SerializationException instead of building that object.
    /// </summary>
    private sealed class SaveDataBinder : SerializationBinder
    {
        public override System.Type BindToType(string assemblyName, string typeName)
        {
            if (typeName == typeof(DataBase).FullName)
            {
                return typeof(DataBase);
            }
            throw new SerializationException("Unexpected type in save file: " + typeName);
        }
    }

	// Use this for initialization
	void Start () {
        myData = this;
        // With no profile file, the fields below get starting values. Fields not set here keep the
        // values they already hold, such as ADN, the levels and the flags.
        if (File.Exists(Application.persistentDataPath + "/Profile.dg"))
        {
            Load();
        }
        else
        {
            crokoKill = 0;
            deadCount = 0;
            drunkedCount = 0;
            // Starting values that the shop later lowers by fixed steps: TimeDrunked goes down by
            // 1 per resistance purchase, and PulseRate and PsychicRate go down by 0.2 per
            // purchase.
            TimeDrunked = 8;
            PsychicRate = 1.2f;
            PulseRate = 1f;
            tutorial = false;
            Archivements = new bool[22];
        }
        
	
	}

    /// <summary>
    /// File.Create replaces any existing profile, so each save writes the full set of fields. A new
    /// persisted field has to be copied here, read back in Load and given a matching DataBase
    /// member.
    /// </summary>
    public void Save ()
    {
        BinaryFormatter bf = new BinaryFormatter();
        using FileStream file = File.Create(Application.persistentDataPath + "/Profile.dg");

        DataBase data = new DataBase();
        data.BD_tutorial = tutorial;
        data.BD_ADN = ADN;
        data.BD_HightScore = HightScore;
        data.BD_ShieldLevel = ShieldLevel;
        data.BD_Shield = Shield;
        data.BD_Pulse = Pulse;
        data.BD_PulseLevel = PulseLevel;
        data.BD_PulseRate = PulseRate;
        data.BD_PsychicLevel = PsychicLevel;
        data.BD_Psychic = Psychic;
        data.BD_PsyRate = PsychicRate;
        data.BD_ResistenceLevel = ResistenceLevel;
        data.BD_TimeDrunked = TimeDrunked;
        data.BD_Resistence = Resistence;

        data.DB_FullShield = FullShield;
        data.DB_FullShieldLevel = FullShieldLevel;
        data.DB_FullPulse = FullPulse;
        data.DB_FullSuperPulse = FullSuperPulse;
        data.DB_FullPsy = FullPsy;
   
        data.DB_crokoKill = crokoKill;
        data.DB_deadCount = deadCount;
        data.DB_drunkedCount = drunkedCount;

        data.DB_Archivements = Archivements;




        bf.Serialize(file, data);

        file.Close();
    }

    /// <summary>
    /// Has its own existence check because it is public and may be called when no file has been
    /// written yet. In that case it changes nothing.
    /// </summary>
    public void Load()
    {
        if (File.Exists(Application.persistentDataPath + "/Profile.dg"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            // The binder has to be attached before Deserialize for the type check to apply.
            bf.Binder = new SaveDataBinder();
            using FileStream file = File.Open(Application.persistentDataPath + "/Profile.dg", FileMode.Open);
            DataBase data = (DataBase)bf.Deserialize(file);
            file.Close();
            tutorial = data.BD_tutorial;
            ADN = data.BD_ADN;
            HightScore = data.BD_HightScore;
            ShieldLevel = data.BD_ShieldLevel;
            Shield = data.BD_Shield;
            PulseLevel = data.BD_PulseLevel;
            Pulse = data.BD_Pulse;
            PulseRate = data.BD_PulseRate;
            PsychicLevel = data.BD_PsychicLevel;
            Psychic = data.BD_Psychic;
            PsychicRate = data.BD_PsyRate;
            ResistenceLevel = data.BD_ResistenceLevel;
            TimeDrunked = data.BD_TimeDrunked;
            Resistence = data.BD_Resistence;

            FullShield = data.DB_FullShield;
            FullShieldLevel = data.DB_FullShieldLevel;
            FullPulse = data.DB_FullPulse;
            FullSuperPulse = data.DB_FullSuperPulse;
            FullPsy = data.DB_FullPsy;

            crokoKill = data.DB_crokoKill;
            deadCount = data.DB_deadCount;
            drunkedCount = data.DB_drunkedCount;

            // Replaces the array with the one read from the file, so its length follows the saved
            // data.
            Archivements = data.DB_Archivements;
        }
    }
}
