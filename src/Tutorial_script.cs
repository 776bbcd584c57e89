/*
 * Holds Tutorial_chk flags; Start_tutorial does nothing but wait ten seconds.
 */
using UnityEngine;
using System.Collections;

public class Tutorial_script : MonoBehaviour {

	public bool[] Tutorial_chk;

	void Start () {
	
	}
	
	void Update () {
	
	}

	IEnumerator Start_tutorial()
	{
		yield return new WaitForSeconds(10f);
		}
}
