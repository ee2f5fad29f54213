/*
 * Scrolls the material's texture sideways with an offset of Time.time × scrollSpeed, which grows
 * without reset. A speed of 0.1 gives 0.5 after 5 seconds. The material property gives this
 * renderer its own instance.
 */
using UnityEngine;

public class ParallaxEfect : MonoBehaviour {

	//--- Variables ---
	//Velocidad de movimiento del BackGround
	public float scrollSpeed;

	//--- Renderer del Material ---
	Renderer mat;

	// Use this for initialization
	void Start () {
	
		//--- Componente del Material ---
		mat = GetComponent<Renderer>();

	}//-------
	
	// Update is called once per frame
	void Update () {

		//--- Velocidad de movimiento del BackGround ---
		mat.material.mainTextureOffset = new Vector2(Time.time * scrollSpeed , 0);
		
	}//----------
}
