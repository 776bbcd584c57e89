/*
 * The spline mover pauses on every stay step while a collider whose root is tagged "Vehicle" is
 * inside. When such a collider leaves, the mover resumes 2 seconds later.
 */
using UnityEngine;
using System.Collections;

public class TrafficDetection : MonoBehaviour {
	private bool once =false;

	void OnTriggerStay(Collider other)
	{
	    print("Enter in trigger " );
		if (other.transform.root.tag == "Vehicle" ) {
			gameObject.GetComponent<SWS.splineMove>().Pause(0);
				}
	}

	void OnTriggerExit(Collider other)
	{
		if (other.transform.root.tag == "Vehicle") {
			// If another vehicle is still inside after the resume, its next stay step pauses the
			// mover again.
			StartCoroutine ("delay");
				}
	}
	IEnumerator delay()
	{
		yield return new WaitForSeconds(2);
		gameObject.GetComponent<SWS.splineMove>().Resume();
	}
}
