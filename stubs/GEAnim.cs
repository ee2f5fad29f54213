/*
 * Stand-in for the GUI animation asset whose enums are src/gui.cs. No animation is drawn here: a
 * move in ends where the real one does, with the element shown.
 */
using UnityEngine;

public class GEAnim : MonoBehaviour
{
	public void MoveIn(eGUIMove move)
	{
		gameObject.SetActive(true);
	}
}
