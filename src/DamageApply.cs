/*
 * Sets the strength of a legacy particle emitter from the saved pulse level and notifies enemies
 * tagged "Croko" when its particles hit them.
 */
using UnityEngine;

public class DamageApply : MonoBehaviour {
    public SaveData dBase;
	// Use this for initialization
	void Start () {
        // Uses the Inspector reference if one is assigned. Otherwise it searches the scene for the
        // SaveData component.
        if(dBase == null)
        {
            dBase = (SaveData)FindObjectOfType(typeof(SaveData));
        }
        // Level 1 emits 1 particle per second living 2 s. Level 2 emits 3 per second. Level 3
        // emits 6 per second living 2.6 s, with a larger maximum particle size. Level 0 or any
        // other value leaves the emitter as configured in the Inspector.
        switch (dBase.PulseLevel)
        {
            case 1:
                GetComponent<EllipsoidParticleEmitter>().minEnergy = 2f;
                GetComponent<EllipsoidParticleEmitter>().maxEnergy = 2f;
                GetComponent<EllipsoidParticleEmitter>().minEmission = 1f;
                GetComponent<EllipsoidParticleEmitter>().maxEmission = 1f;
                break;
            case 2:
                GetComponent<EllipsoidParticleEmitter>().minEnergy = 2f;
                GetComponent<EllipsoidParticleEmitter>().maxEnergy = 2f;
                GetComponent<EllipsoidParticleEmitter>().minEmission = 3f;
                GetComponent<EllipsoidParticleEmitter>().maxEmission = 3f;
                break;
            case 3:
                GetComponent<ParticleRenderer>().maxParticleSize = 0.6f;
                GetComponent<EllipsoidParticleEmitter>().minEnergy = 2.6f;
                GetComponent<EllipsoidParticleEmitter>().maxEnergy = 2.6f;
                GetComponent<EllipsoidParticleEmitter>().minEmission = 6f;
                GetComponent<EllipsoidParticleEmitter>().maxEmission = 6f;
                break;
            default:
                break;
        }

	}

    /// <summary>
    /// SendMessage calls Destroller on every component of the hit object that defines it, passing
    /// true so that the kill is carried out.
    /// </summary>
    void OnParticleCollision(GameObject other)
    {
        if (other.CompareTag("Croko"))
        {
            Debug.Log("Lo VIO");
            other.SendMessage("Destroller", true);
        }
    }

}
