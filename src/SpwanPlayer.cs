/*
 * Start reads Selected_level and sets up the on-foot player for it. Levels 1, 3, 5, 7, 8, 9 and 13
 * only press the weapon 5 select flag on InputControl. Levels 2, 4 and 6 press weapon 7, enable
 * the crosshair and move the player to the level's spawn point. They also swap the vehicle button
 * for the gameplay buttons and hide the joystick and weapon change. Any other level changes
 * nothing.
 */
using UnityEngine;

public class SpwanPlayer : MonoBehaviour {


	public GameObject Player;



	private int current_postion;
	public GameObject[] postions;
	public GameObject FpsPlayer;
	public GameObject Joystick;
	public GameObject Change_weapon;
    public GameObject VehcileButton;
    public GameObject gp_buttons;
	void Start () {
		// The player's child at index 3 has to carry the InputControl and FPSPlayer components
		// used below.
		FpsPlayer = Player.transform.GetChild(3).gameObject;
	
		if(PlayerPrefs.GetInt("Selected_level") == 1)
		{
			current_postion = 0;
		}
		else{
			// Level n uses postions[n - 1], so level 4 uses postions[3]. Only levels 2, 4 and 6
			// read it.
			current_postion = (PlayerPrefs.GetInt("Selected_level")-1);
		}

			if (PlayerPrefs.GetInt ("Selected_level") == 1) {
			FpsPlayer.GetComponent<InputControl> ().selectWeap5Press = true;
		}
	else if(PlayerPrefs.GetInt("Selected_level") == 2)
	{
			FpsPlayer.GetComponent<InputControl>().selectWeap7Press = true;
			FpsPlayer.GetComponent<FPSPlayer> ().crosshairEnabled = true;
			Player.transform.position = postions [current_postion].transform.position;
			VehcileButton.SetActive (false);
			gp_buttons.SetActive (true);
			Joystick.SetActive (false);
			Change_weapon.SetActive (false);
	}

		else if(PlayerPrefs.GetInt("Selected_level") == 3)
		{
			FpsPlayer.GetComponent<InputControl>().selectWeap5Press = true;
		}
		else if(PlayerPrefs.GetInt("Selected_level") == 4)
		{
			FpsPlayer.GetComponent<InputControl>().selectWeap7Press = true;
			FpsPlayer.GetComponent<FPSPlayer> ().crosshairEnabled = true;
			Player.transform.position = postions [current_postion].transform.position;
		
			gp_buttons.SetActive (true);
			VehcileButton.SetActive (false);
			Change_weapon.SetActive (false);
			Joystick.SetActive (false);
		}

		else if(PlayerPrefs.GetInt("Selected_level") == 5)
		{
			FpsPlayer.GetComponent<InputControl>().selectWeap5Press= true;
		}
		else if(PlayerPrefs.GetInt("Selected_level") == 6)
		{
			FpsPlayer.GetComponent<InputControl>().selectWeap7Press = true;
			Player.transform.position = postions [current_postion].transform.position;
			FpsPlayer.GetComponent<FPSPlayer> ().crosshairEnabled = true;
			gp_buttons.SetActive (true);
			VehcileButton.SetActive (false);
			Change_weapon.SetActive (false);
			Joystick.SetActive (false);
		}
		else if(PlayerPrefs.GetInt("Selected_level") == 7)
		{
			FpsPlayer.GetComponent<InputControl>().selectWeap5Press= true;
		}
		else if(PlayerPrefs.GetInt("Selected_level") == 8)
		{
			FpsPlayer.GetComponent<InputControl>().selectWeap5Press= true;
		}
		else if(PlayerPrefs.GetInt("Selected_level") == 9)
		{
			FpsPlayer.GetComponent<InputControl>().selectWeap5Press= true;
		}
        else if (PlayerPrefs.GetInt("Selected_level") ==13)
        {
            FpsPlayer.GetComponent<InputControl>().selectWeap5Press = true;
        }
	}
}
