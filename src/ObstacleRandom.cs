/*
 * Moves potions and crocodiles left at velocity from a random height within range. A crocodile
 * starts 3 units further right. While the score is 50 or more, Update turns on Lerp for objects
 * tagged Croko. Above 50 the speed rises by 1 unit/s, and the object is destroyed past x = -22.
 */
using UnityEngine;

public class ObstacleRandom : MonoBehaviour {

	//--- Variables Velocity ---
	public Vector2 velocity = new Vector2(-4,0);

	//--- Variables de posición ---
	public Vector2 range = new Vector2(0,0);

	void Start ()
	{
		GetComponent<Rigidbody2D>().velocity = velocity;

		//Croko - Poison
		if(GetComponent<CollisionEnter>().isCroko)
		{
			// Requires a CollisionEnter component on the same object.
			transform.position = new Vector3(transform.position.x + 3 , Random.Range(range.x,range.y),transform.position.z);
		}else{
			transform.position = new Vector3(transform.position.x,Random.Range(range.x,range.y),transform.position.z);//Objeto en Random
		}

	}//-----

	//--- Update is Called ---
	void Update () {

		//Movimiento Cocodrilos-Activar...
		if(Player_Script.manager.score >= 50 && gameObject.CompareTag("Croko"))
		{
			GetComponent<Lerp>().enabled = true;
		}

		//--- Actualización de dificultad ---
		//Aumenta la velocidad del objeto
		if(Player_Script.manager.score > 50 && !Player_Script.manager.isDead)
		{
			GetComponent<Rigidbody2D>().velocity = new Vector2(velocity.x - 1,velocity.y);
		}

		//--- Destrucción de Poción
		if(this.transform.position.x < -22)
		{
			Destroy(this.gameObject);
		}
	}//-----
}
