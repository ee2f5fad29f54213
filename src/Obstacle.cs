/*
 * Drives a garbage obstacle. It moves left at velocity and starts at a random height within range
 * with a random sprite from Garbage. Every frame it copies the player's Psyquic flag into the
 * Animator's Active bool, when the object has an Animator. Above a score of 50 it moves 1 unit/s
 * faster, it is destroyed past x = -22, and it stops when the player dies. Lerp is switched on only
 * when it spawns at a score of 100 or more.
 */
using UnityEngine;

//| Movimiento de Botellas/Latas/Llantas |
public class Obstacle : MonoBehaviour {

	//Diferentes tipos de basura
	public Sprite[] Garbage;
	
	//Spriter renderer
	public SpriteRenderer ShowHarbage;

	//Animaton Bool
	Animator anim;

	GameObject player;

	//Velocity
	public Vector2 velocity = new Vector2(-4,0);
	
	//--- Variables de posición ---
	public Vector2 range = new Vector2(0,0);

	// Use this for initialization
	void Start ()
	{
		if(GetComponent<Animator>())
		{
			anim = GetComponent<Animator>();
		}

		// The player is found once by tag, and its Player_Script is read again each frame in
		// Update.
		player = GameObject.FindGameObjectWithTag("Player");

		if(anim && player.GetComponent<Player_Script>().Psyquic)
		{
			anim.SetBool("Active",true);
		}else if(anim){
			anim.SetBool("Active",false);
		}

		GetComponent<Rigidbody2D>().velocity = velocity;
	
		//Posicion en Random
		transform.position = new Vector3(transform.position.x,Random.Range(range.x,range.y),transform.position.z);

		// The exclusive upper bound lets every sprite in Garbage be chosen.
		ShowHarbage.sprite = Garbage [Random.Range(0,Garbage.Length)];

		//Movimiento Cocodrilos-Activar...
		if(Player_Script.manager.score >= 100)
		{
			// This check runs only at spawn, so obstacles created earlier keep a straight path.
			GetComponent<Lerp>().enabled = true;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{

		//BOOL ANIMATION
		if(anim && player.GetComponent<Player_Script>().Psyquic)
		{
			anim.SetBool("Active",true);
		}else if(anim){
			anim.SetBool("Active",false);
		}

		//--- Dificultad d la velocidad de movimiento ---
		//Aumenta la velocidad de los objetos para generar mas difcultad
		if(Player_Script.manager.score > 50 && !Player_Script.manager.isDead)
		{
			// The speed is worked out from the unchanged field each time, so -4 becomes -5 and
			// stays there.
			GetComponent<Rigidbody2D>().velocity = new Vector2(velocity.x - 1,velocity.y);
		}

		//Destruccion de obstaculos 
		if(this.transform.position.x < -22)
		{
			Destroy(this.gameObject);
		}

		//--- Player Dead ---
		if(Player_Script.manager.isDead)
		{
			GetComponent<Rigidbody2D>().velocity = Vector2.zero;
		}
	}//--------------
}
