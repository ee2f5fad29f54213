/*
 * Plays a four-panel intro: each panel is activated in turn and plays its Cinema1 state for
 * timeRate seconds, and then the Home scene loads. Skip loads Home straight away. For example, a
 * timeRate of 2 gives 8 seconds before Home.
 */
using UnityEngine;
using System.Collections;

public class Comic : MonoBehaviour {

	public GameObject Img_01,Img_02,Img_03,Img_04;

	public float timeRate;

	// Use this for initialization
	void Start ()
	{
		StartCoroutine (UpdateShow ());
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	//Actualizar vista de comic
	IEnumerator UpdateShow()
	{
		Img_01.GetComponent<Animator> ().Play ("Cinema1");

		yield return new WaitForSeconds (timeRate);
		Img_01.SetActive (false);
		Img_02.SetActive (true);
		Img_02.GetComponent<Animator> ().Play ("Cinema1");

		yield return new WaitForSeconds (timeRate);
		Img_02.SetActive (false);
		Img_03.SetActive (true);
		Img_03.GetComponent<Animator> ().Play ("Cinema1");

		yield return new WaitForSeconds (timeRate);
		Img_03.SetActive (false);
		Img_04.SetActive (true);
		Img_04.GetComponent<Animator> ().Play ("Cinema1");

		yield return new WaitForSeconds (timeRate);
		Application.LoadLevel ("Home");
	}

	//Skip
	public void Skip()
	{
		Application.LoadLevel ("Home");
	}
}
