/*
 * Sets the body's velocity to Impulse at start. Touching anything tagged Croko destroys both that
 * object and this one.
 */
using UnityEngine;

public class Move : MonoBehaviour {

	public float speed;

	public Vector2 Impulse;

	void Start () {

		GetComponent<Rigidbody2D>().velocity = Impulse;

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter2D(Collision2D other)
	{
		Debug.Log ("Lo vio");
		if (other.gameObject.CompareTag ("Croko")) {
			Destroy(other.gameObject);
			Destroy (this.gameObject);
		}
	}
}
