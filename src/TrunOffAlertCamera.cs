/*
 * Disables the alert camera's Camera and AudioListener components but leaves the object active. It
 * then shows the gameplay buttons and, a second later, plays the "Kill them" audio.
 */
using UnityEngine;
using System.Collections;

public class TrunOffAlertCamera : MonoBehaviour {

	public GameObject AlertCamera;
    public GameObject Gp_buttons;
	
	public void JustTrunOff()
	{
		AlertCamera.GetComponent<Camera> ().enabled = false;
		AlertCamera.GetComponent<AudioListener> ().enabled = false;
        Gp_buttons.SetActive(true);
        StartCoroutine(Delay());
	}

    IEnumerator Delay()
    {
        yield return new WaitForSeconds(1);
        GameObject.Find("Kill them").GetComponent<AudioSource>().Play();
    }
}
