/*
 * Destroys a target with an explosion effect when told to, and counts the kill.
 */
using UnityEngine;

public class DestroyWithParticles : MonoBehaviour {

    public GameObject DestroyObject;
    public GameObject BoomParticles;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

    /// <summary>
    /// Only acts when act is true. It spawns BoomParticles at this transform and increments
    /// crokoKill in memory without saving to disk. It then destroys DestroyObject, which may be a
    /// different object from this one.
    /// </summary>
    public void Destroller(bool act)
    {
        if(act)
        {
            Instantiate(BoomParticles, transform.position, transform.rotation);
            SaveData.myData.crokoKill++;
            Destroy(DestroyObject);
        }
    }
}
