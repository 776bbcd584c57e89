/*
 * Plays the "helpMe" AudioSource the first time "FPS Player" enters.
 */
using UnityEngine;

public class PlayhelpMeEffect : MonoBehaviour {
	public  bool once =false;

	public void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name == "FPS Player" && once == false) {
			once=true;
			GameObject.Find("helpMe").GetComponent<AudioSource>().Play();

		}
	}
}
