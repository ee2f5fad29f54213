/*
 * Each frame eases the object's y toward target by Time.deltaTime × smooth, and forces z to 0. Two
 * timers switch target to range.x every 3 seconds and to range.y every 5 seconds, which gives an
 * uneven bob: up at 3, down at 5, up at 6 and 9, down at 10.
 */
using UnityEngine;

public class Lerp : MonoBehaviour {

	//--- Valores Auxiliares ---
	public float smooth;

	//--- Valor Objetivo ---
	public float target;

	//--- Valores de posición ---
	public Vector2 range = new Vector2(0,0);

	// --- Start ---
	void Start () {
	
		//Objetos en movimiento hacia arriba
		InvokeRepeating("MoveUp",0.01f,3);

		//Objetos en movimiento hacia abajo
		InvokeRepeating ("MoveDown", 0.01f, 5);
	}//-----
	
	//--- Update ---
	void Update () {

		//Transiciones de objetos
		transform.position = Vector3.Lerp (transform.position, new Vector3 (transform.position.x, target, 0), Time.deltaTime * smooth);
	}//------

	//--- Movimiento hacia arriba ---
	void MoveUp()
	{
		target = range.x;
	}//--- Move Up
	
	//--- Movimiento hacia abajo ---
	void MoveDown()
	{
		target = range.y;
	}//--- Move Down
}
