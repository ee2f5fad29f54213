/*
 * Spawns obstacles, floor pieces and three background layers at its own position on
 * InvokeRepeating timers. It retunes those timers from the shared score in Player_Script.manager.
 * Because Update runs every frame, each threshold check matches the exact score and then adds 1 to
 * it, so that branch fires only once. For example, reaching 30 starts the front background and
 * leaves the score at 31. On death only the obstacle and floor timers stop, so the backgrounds
 * keep spawning.
 */
using UnityEngine;

public class Generate : MonoBehaviour {

	//--- Variables Generate Array---
	public GameObject[] Obstacles;
	public GameObject Cocodrile;
	public GameObject Floor;
	public GameObject BackGround_00;
	public GameObject BackGround_01;
	public GameObject BackGround_02;


	//--- Variables timeRate de generación ---
	public float BambooTimeRate;
	public float CocoDTimeRate;
	public float FloorTimeRate;
	public float BackGround_00TimeRate;
	public float BackGround_01TimeRate;
	public float BackGround_02TimeRate;

	//Activate Generator...
	public bool activeGenerator;

	//--- Start ---
	void Start () {

		//--- Invoke Repeating methods ---
		InvokeRepeating("CreateObstacle",1,BambooTimeRate);
		// Both timers first fire after 1 second.
		InvokeRepeating("CreateFloorObstacle",1,FloorTimeRate);

		//Object Idle
		InvokeRepeating("CreateSecondBackGround",1,BackGround_01TimeRate);
		// The third background layer begins only after 27 seconds.
		InvokeRepeating("CreateTherdBackGround",27,BackGround_02TimeRate);//Second And Therd BACKGROUND

	}//------
	
	// Update is called once per frame
	void Update () {

		//Si el player muere destruir
		if(Player_Script.manager.isDead)
		{
			CancelInvoke("CreateObstacle");
			CancelInvoke("CreateFloorObstacle");
		}

		//Primer Invocacion
		if(Player_Script.manager.score == 30)
		{
			// A score that skips past 30 without landing on it never starts this layer. The same
			// holds for the checks at 50 and 100.
			InvokeRepeating("CreateFirthBackGround",1,BackGround_00TimeRate);
			Player_Script.manager.score +=1;
		}

		//MEDIUM DIFFICULTY
		if(Player_Script.manager.score == 50)
		{
			CancelInvoke("CreateObstacle");
			CancelInvoke("CreateFloorObstacle");
			// The field is lowered for good, and the new period is 0.2 below that. For example,
			// 1.5 becomes 1.4 and the period 1.2. Floors come 0.5 seconds faster than
			// FloorTimeRate.
			BambooTimeRate -=0.1f;

			//Invocaciones...
			InvokeRepeating("CreateObstacle",1,BambooTimeRate - 0.2f);
			InvokeRepeating("CreateFloorObstacle",1,FloorTimeRate - 0.5f);

			Player_Script.manager.score +=1;
		}

		//HARD DIFICULTY
		if(Player_Script.manager.score == 100)
		{
			CancelInvoke("CreateObstacle");
			// The period is the lowered field minus 0.1, so a field of 1.4 gives 1.3.
			InvokeRepeating("CreateObstacle",1,BambooTimeRate - 0.1f);

			Player_Script.manager.score += 1;
		}
	}


	//--- Actualizar Generador ---
	public void UpdateGeneration(bool activate)
	{
		//Si queremos desactivar el generador...
		if(!activate && activeGenerator)
		{
			// Only the obstacle timer is toggled here. activeGenerator stops a second activation
			// from stacking another timer.
			CancelInvoke("CreateObstacle");
			activeGenerator = false;
		}
		else if(activate && !activeGenerator)//Si queremos activar el generador...
		{
			InvokeRepeating("CreateObstacle",1,BambooTimeRate);
			activeGenerator = true;
		}
	}

	//--- Generación de Obstáculos - BAMBÚ - BASURA---
	void CreateObstacle()
	{

		// Each score tier draws from its own window of indices, and the upper bound is exclusive.
		// Below 13 it uses 0–3, from 13 to 24 it uses 0–6, from 25 to 49 it uses 3–12, and from 50
		// up it uses 4 to Length−2. A score of 30 therefore picks one of indices 3 to 12, which
		// needs at least 13 prefabs.
		if(Player_Script.manager.score <13)
		{
			Instantiate(Obstacles[Random.Range(0,4)],transform.position,transform.rotation);
		}//Primera dificultad - FACILITO
		else if(Player_Script.manager.score >= 13 && Player_Script.manager.score < 25)//Segunda dificultad - NORMAL
		{
			Instantiate(Obstacles[Random.Range(0,7)],transform.position,transform.rotation);
		}//*
		else if(Player_Script.manager.score >= 25 && Player_Script.manager.score < 50)//Tercera dificultad - DIFICIL
		{
			Instantiate(Obstacles[Random.Range(3,13)],transform.position,transform.rotation);
		}//*
		else if(Player_Script.manager.score >= 50)//Cuarta dificultad - DEMENTE
		{
			Instantiate(Obstacles[Random.Range(4,Obstacles.Length-1)],transform.position,transform.rotation);
		}//*
	}//------

	//--- Generación de BackGround - Invoke - 00 ---
	void CreateFirthBackGround()
	{
		// The z values set depth: -3 puts this layer in front, and 4 and 5 put the others behind.
		Instantiate(BackGround_00, new Vector3(transform.position.x,0.85f,-3), transform.rotation);
	}

	//--- Generación de BackGround - Invoke - 01 ---
	void CreateSecondBackGround()
	{
		Instantiate(BackGround_01, new Vector3(transform.position.x,1f,4), transform.rotation);
	}

	//--- Generación BackGround - Invoke -02 ---
	void CreateTherdBackGround()
	{
		Instantiate(BackGround_02, new Vector3(transform.position.x,1.6f,5), transform.rotation);
	}

	//--- Generación del suelo---
	void CreateFloorObstacle()
	{
		Instantiate(Floor,transform.position,transform.rotation);
	}
}
