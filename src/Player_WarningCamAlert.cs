/*
 * The first time the object named "FPS Player" enters, the warning dialog and alert camera are
 * shown and the gameplay buttons hidden. Two seconds later this is reversed and the joystick is
 * turned on.
 */
using UnityEngine;
using System.Collections;

public class Player_WarningCamAlert : MonoBehaviour {
	public GameObject Alert_camera;
	public GameObject Warning_Dialog;
	bool once =false;
    public GameObject GamePlayButtons;
    public GameObject Joystick;

	void OnTriggerEnter(Collider other)
	{

		if (other.gameObject.name == "FPS Player" && once==false) {
			once=true;
			Warning_Dialog.SetActive(true);
			Alert_camera.SetActive(true);
            GamePlayButtons.SetActive(false);
            StartCoroutine(Delay_for_alert_camera());
		}

	}

	IEnumerator Delay_for_alert_camera()
	{
		yield return new WaitForSeconds(2);
        Joystick.SetActive(true);
		Warning_Dialog.SetActive(false);
		Alert_camera.SetActive(false);
        GamePlayButtons.SetActive(true);
	}
}
