/*
 * The first time an object whose name contains "FPS Player" enters, Criminal's AI faction is set
 * to 2. The AI is then disabled for 0.2 seconds and enabled again.
 */
using UnityEngine;
using System.Collections;

public class PlayerAlertTrigger : MonoBehaviour {
	public bool Once;
	public GameObject Criminal;
	void Start () {
	
	}
	

	void Update () {
	
	}


	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name.Contains("FPS Player")  && Once==false) {
						Once=!Once;
			Criminal.GetComponent< AI >().factionNum=2;
			StartCoroutine(Minor_delay());
				}
	}

	IEnumerator Minor_delay()
	{
		Criminal.GetComponent<AI> ().enabled = false;

		yield return new WaitForSeconds (0.2f);
		Criminal.GetComponent<AI> ().enabled = true;

		}
}
