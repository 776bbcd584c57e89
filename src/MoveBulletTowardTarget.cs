/*
 * On Start, finds the scene object named Agent and keeps its transform as target.
 */
using UnityEngine;

public class MoveBulletTowardTarget : MonoBehaviour {

	
	public Transform target;



	void Start(){

		target = GameObject.Find("Agent").transform;
		
	}


	void Update () {




	}
}
