/*
 * Gives pickups and hazards their effect on contact, chosen by the public flags: garbage, walls,
 * poison or crocodile. A crocodile also casts a short ray ahead each frame and calls QuestFear on
 * Player_Script.manager the first time the ray finds the player. On collisions and trigger entries
 * the effects reach the other object through SendMessage (DrunkUp, PlayerStroke, ScoreUp), so that
 * object needs no handler. A crocodile hit by a SonicPulse trigger is knocked out: it falls,
 * counts a kill in SaveData and is destroyed after five seconds.
 */
using UnityEngine;

public class CollisionEnter : MonoBehaviour {

	//--- Variables ---
	public bool isGarbage;
	public bool isWalls;
	public bool isPoison;
	public bool isCroko;

	public GameObject FXParticles;

	//Mira al jugador
	bool playerLook;

	//--- Start Methods ---
	void Start () {
		// The ray starts inside this object's own box, which must not hide the player.
		Physics2D.queriesStartInColliders = false;
	}//------
	
	//--- Update Method ---
	void Update () {

		// The ray is 0.5 units long and points left from the object's position. playerLook latches
		// after the first player hit, so QuestFear runs at most once per crocodile.
		if(isCroko)
		{
			//Depuracíon Raycast CAIMÁN
			RaycastHit2D hit = Physics2D.Raycast(transform.position,new Vector2(-1f, 0),0.5f);
			
			Debug.DrawLine(transform.position, hit.point, Color.red);
			
			if(hit.collider != null)
			{
				// Any hit tagged Croko, another crocodile ahead, is ignored.
				if(!hit.collider.CompareTag("Croko"))
				{
					if(hit.collider.CompareTag("Player") && !playerLook)
					{
						Debug.Log("Look to >>"+hit.collider.name);
						Player_Script.manager.QuestFear();
						playerLook = true;
					}
				}
			}
		}

	}//-----

	//--- Destrución del objeto al entrar del Player ---
	void OnCollisionEnter2D(Collision2D other) {

		// Each flag is checked on its own, so an object with several flags set runs every matching
		// block. Poison removes itself on contact, while walls and crocodiles stay in place.
		if(isPoison)
		{
			other.gameObject.SendMessage("DrunkUp",SendMessageOptions.DontRequireReceiver);
			Destroy(this.gameObject);
		}

		if (isWalls) {
			other.gameObject.SendMessage ("PlayerStroke", SendMessageOptions.DontRequireReceiver);
			// The effect spawns at the first contact point, at z = -3.
			Instantiate(FXParticles, new Vector3(other.contacts[0].point.x,other.contacts[0].point.y,-3), other.gameObject.transform.rotation);
		}

		if(isCroko)
		{

			other.gameObject.SendMessage("PlayerStroke",SendMessageOptions.DontRequireReceiver);
			Instantiate(FXParticles, new Vector3(other.contacts[0].point.x,other.contacts[0].point.y,-3), other.gameObject.transform.rotation);
		}
	}//------

	void OnTriggerEnter2D(Collider2D other)
	{
		//Destrucción por Psíquismo -- CAIMÁN
		if(isCroko &&  other.CompareTag("SonicPulse"))
		{
			// Disabling Lerp stops the vertical easing. The body is made dynamic with gravity 3
			// and given an upward impulse of 5, and the box collider is turned off so the
			// crocodile falls out of play. The pulse is destroyed at once and the crocodile after
			// 5 seconds.
			Debug.Log("Ahh!!! ... Me Dio");

			//Desactiva el scrip de movimiento
			GetComponent<Lerp>().enabled = false;

			GetComponent<Animator>().SetTrigger("Out");

			Instantiate(FXParticles, new Vector3(other.gameObject.transform.position.x,other.gameObject.transform.position.y,-3), other.gameObject.transform.rotation);

			//Se activa un RigidBody2D para facilitar la respuesta física objeto
			GetComponent<Rigidbody2D>().isKinematic = false;
			GetComponent<Rigidbody2D>().gravityScale = 3;

			//Desabilitar BoxCollider
			GetComponent<BoxCollider2D>().enabled = false;

			//Añadir impulso hacia arriba
			GetComponent<Rigidbody2D>().AddForce(Vector2.up * 5,ForceMode2D.Impulse);

			//Add Croko Kill - SAVEDATA 
			SaveData.myData.crokoKill ++;

			//Destroy Object from time
			Destroy(this.gameObject,5);
			Destroy(other.gameObject);
		}

		// This runs for every trigger a crocodile receives, and spawns the effect at the entering
		// object's position.
		if(isCroko)
		{
			other.gameObject.SendMessage("PlayerStroke",SendMessageOptions.DontRequireReceiver);
			Instantiate(FXParticles, new Vector3(other.gameObject.transform.position.x,other.gameObject.transform.position.y,-3), other.gameObject.transform.rotation);
		}

		if(isGarbage)
		{
			other.gameObject.SendMessage("ScoreUp",SendMessageOptions.DontRequireReceiver);
			Destroy(this.gameObject);
		}
	}
}
