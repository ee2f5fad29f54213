/*
 * Destroys its GameObject seconds seconds after Start, through a timer whose first call removes
 * the object.
 */
using UnityEngine;

public class DestroyInTime : MonoBehaviour {

	public int seconds;

	// Use this for initialization
	void Start () {

		InvokeRepeating ("UpdateDestrucion", seconds, seconds);
	}
	
	void UpdateDestrucion () {

		Destroy (this.gameObject);

	}
}
