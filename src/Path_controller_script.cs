/*
 * Walks a NavMeshAgent through the child transforms of waypointLength in hierarchy order and
 * advances to the next one once within 4 units. Touching a "FinishPoint" trigger stops the agent
 * and the tires, then fails the level after 2 seconds. Hits from an object named "Car" shrink the
 * health bar's z scale by HitRatio. The first hit after the bar reaches zero completes the level,
 * which freezes that car and swaps the cameras. Setting gotAttacked stops the agent every frame
 * and marks IsDie.
 */
using UnityEngine;
using System.Collections;

public class Path_controller_script : MonoBehaviour {



	public Transform[] wayPoints;
	public GameObject waypointLength;
	public int currentWaypoint ;

	public UnityEngine.NavMeshAgent agent;
	public bool once=false;

	public bool pingPong=false;
	public bool gotAttacked=false;
	public float distanceLeft;
	public bool IsReached;
	public GameObject Tires_roatation_controller;
	public GameObject Level_fail_camera;
	public GameObject Maincamera;
	public bool IsDie;
	public GameObject Health_bar_front;
	public float HitRatio;
	public Gameplay_Script_Handler Gsh;
	public GameObject GameCompleteCamera;
	public GameObject Car_Controls;
	public bool IsStopAgent=false;
	public GameObject temp_car;
	void Start () {
	
		agent = GetComponent<UnityEngine.NavMeshAgent> ();

		wayPoints = new Transform[waypointLength.transform.childCount];
		for (int i = 0; i < waypointLength.transform.childCount; i++)
			wayPoints[i] = waypointLength.transform.GetChild(i);
	}

	void Update () {

		if (!IsReached && !gotAttacked) 
		{
		if (currentWaypoint < wayPoints.Length) 
			{
				// distanceLeft is refreshed only while the index is in range; otherwise it keeps
				// its last value.
				distanceLeft = Vector3.Distance (wayPoints [currentWaypoint].position, transform.position);
			}
		
			if (distanceLeft > 4 && !IsStopAgent) 
			{
			once = false;
			agent.SetDestination (wayPoints [currentWaypoint].position);
			agent.Resume ();
			} 
		else 
			{
				// The once flag keeps a new advance coroutine from starting every frame inside the
				// 4-unit radius. It is cleared as soon as the next waypoint is far enough to move
				// toward again.
				if(!once){
					once = true;
					StartCoroutine(delayed_MovementPause());
				}
			}
		}

		if (gotAttacked) 
				{
						agent.Stop ();
			IsDie=true;
				}
	}


	IEnumerator delayed_MovementPause()
	{
		// When not attacked, the coroutine reaches the increment without yielding, so the index
		// advances in the same frame.
		if(gotAttacked)
		{
			yield return new WaitForSeconds(2);
		}

		if(wayPoints.Length>=currentWaypoint)
		currentWaypoint++;
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.transform.gameObject.tag == "FinishPoint")
		{
			IsReached=true;
			agent.Stop();
			Tires_roatation_controller.GetComponent<TireRotationScript>().IsStop=true;
			StartCoroutine(GameFail());
		}
	}

	void OnCollisionEnter(Collision other)
	{


		if (other.transform.gameObject.name == "Car") {
			temp_car=other.transform.gameObject;
			// Each hit makes the body non-kinematic with mass 1 so it can be pushed. SetKinematic
			// restores it after 4 seconds.
			GetComponent< Rigidbody>().isKinematic=false;
			GetComponent< Rigidbody>().mass=1;
			StartCoroutine(SetKinematic());
						// Health is stored as the bar's z scale. With z = 1 and HitRatio 0.25,
						// four hits bring it to 0 and the fifth hit completes the level.
						if (Health_bar_front.transform.localScale.z > 0) {
								Health_bar_front.transform.localScale = new Vector3 (Health_bar_front.transform.localScale.x, Health_bar_front.transform.localScale.y, Health_bar_front.transform.localScale.z - HitRatio);
						} else if(Health_bar_front.transform.localScale.z <= 0)
						{
								StartCoroutine (GameComplete ());
						}
				}
		}

	IEnumerator SetKinematic()
	{
		yield return new WaitForSeconds(4);
		GetComponent< Rigidbody>().isKinematic=true;
		// Mass 100 with kinematic on restores the body's resistance after the 4-second push
		// window.
		GetComponent< Rigidbody>().mass=100;
		StopCoroutine(SetKinematic());
	}

	IEnumerator GameFail()
	{
		// The 2-second wait lets the finish stop play out before the main camera goes off and the
		// fail dialog is shown.
		yield return new WaitForSeconds(2);
		Maincamera.SetActive(false);
		Gsh.level_fail_dailoug();
		StopCoroutine (GameFail());
	}


	IEnumerator GameComplete()
	{
		// IsStopAgent makes Update stop issuing destinations. temp_car was set by the collision
		// that started this, so it is the car that gets frozen.
		IsStopAgent = true;
		temp_car.GetComponent<Rigidbody> ().isKinematic = true;
		Maincamera.SetActive (false);
		GameCompleteCamera.SetActive (true);
		yield return new WaitForSeconds(3);
		Car_Controls.SetActive (false);
		Gsh.level_complete_dailoug ();
		StopCoroutine (GameComplete ());

		}

}
