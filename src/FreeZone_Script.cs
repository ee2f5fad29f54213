/*
 * Spawns collectables at this object's x position and a random height while the zone is active.
 * FreeZoneUpdate starts or stops the spawn timer. FindGarbaje picks a random prefab but allows at
 * most one potion and one shield per activation, and a shield only when SaveData.myData.Shield is
 * set. Both limits are cleared when the zone is turned off. Any pick that is refused falls back to
 * element 0.
 */
using UnityEngine;

public class FreeZone_Script : MonoBehaviour {

	//--- Variables ---
	public GameObject[] GarbagePoints;

	//Punto de toxico
	public bool toxiPoison;

	//Punto de Psíquico
	public bool shieldPoint;

	//Posición de basura
	public Vector2 pos;

	//Tiempo de Generación
	public float timeRate;

	//Zona activa
	public bool activeZone;
	
	//Generar Poción
	GameObject newGarbage;

	// Use this for initialization
	void Start () {



	}//----
	
	//--- Activar o desactivar la zona ---
	public void FreeZoneUpdate (bool activate) {

		//Si la zona esta activa
		if(activate && !activeZone)
		{
			// The first spawn comes after 1 second and then one every timeRate seconds. The
			// activeZone guard keeps repeated calls from stacking timers.
			InvokeRepeating("FreeZoneGeneration",1,timeRate);
			activeZone = true;
		}
		else if(!activate && activeZone)//Si la zona no esta activa
		{
			CancelInvoke("FreeZoneGeneration");
			activeZone = false;
			toxiPoison = false;
			shieldPoint = false;
		}
	}//----

	//--- Generacióon de Items en la zona ---
	void FreeZoneGeneration()
	{
		// pos.x and pos.y act as the lower and upper bounds of the spawn height.
		Instantiate(FindGarbaje(),new Vector3(transform.position.x,Random.Range(pos.x,pos.y),transform.position.z),transform.rotation);
	}

	//--- Encontrar objeto ---
	public GameObject FindGarbaje()
	{
		// The integer Random.Range excludes its upper bound, so every index can be drawn.
		// GarbagePoints needs at least one entry.
		GameObject tempGarbage = GarbagePoints[Random.Range(0,GarbagePoints.Length)];//Generamos uno de estos items

		//Si es poción y no hay en la zona generar item
		if(tempGarbage.CompareTag("Poison") && !toxiPoison)
		{
			toxiPoison = true;
			newGarbage = tempGarbage;
		}//--
		else if(tempGarbage.CompareTag("Shield") && !shieldPoint && SaveData.myData.Shield)//Si es escudo y no hay en la zona generar item
		{
			shieldPoint = true;
			newGarbage = tempGarbage;
		}//-----
		else if(tempGarbage.CompareTag("Garbage"))//Genera basura nueva
		{
			newGarbage = tempGarbage;
		}//---
		else{
			// A second potion or shield, or a prefab with none of the three tags, spawns element 0
			// instead.
			newGarbage = GarbagePoints[0];
		}//Si no cumple con todas las de arriba genera basura normal
		
		return newGarbage;
	}
}
