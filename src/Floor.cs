/*
 * Pushes a floor or background piece left at a fixed Rigidbody2D velocity and destroys it past a
 * left limit. That limit is -35 for floors and maxDistance for backgrounds. Once the score passes
 * 50, floors move 1 unit/s faster, and all pieces stop when the player dies.
 */
using UnityEngine;

public class Floor : MonoBehaviour {

	//--- Variables Velocity ---
	public Vector2 velocity = new Vector2(-4,0);

	//Back ground
	public bool isBackGound;

	//Distancia maxima back ground
	public int maxDistance;
	
	// Use this for initialization
	void Start () {

		GetComponent<Rigidbody2D>().velocity = velocity;

	}//-------
	
	//--- Update is Called---
	void Update () {

		//--- Destruccion de Floors ---
		if(!isBackGound)
		{
			if(this.gameObject.transform.position.x < -35)
			{
				Destroy(this.gameObject);
			}
		}

		if(isBackGound)
		{
			if(this.gameObject.transform.position.x < maxDistance)
			{
				Destroy(this.gameObject);
			}
		}

		//--- Actualización de dificultad ---
		//Aumenta la velocidad del suelo
		if(!isBackGound && Player_Script.manager.score > 50 && !Player_Script.manager.isDead)
		{
			// The new speed is always worked out from the unchanged field, so the boost does not
			// build up frame by frame: -4 becomes -5.
			GetComponent<Rigidbody2D>().velocity = new Vector2(velocity.x - 1,velocity.y);
		}

		//--- Player Dead ---
		if(Player_Script.manager.isDead)
		{
			GetComponent<Rigidbody2D>().velocity = Vector2.zero;
		}
	}//------
}
