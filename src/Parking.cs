/*
 * Runs a parking zone that a "Car"-tagged collider must stay inside until a fill bar drains to
 * empty. Entering shows the bar, each stay step drains it by speed, and leaving early refills it.
 * When it empties on the last zone, some levels switch the player from driving to on-foot: the car
 * is frozen, the RCC camera goes off, the player is moved to a level-indexed spawn point and the
 * robbery UI is shown. Other levels only freeze the car. Every completed zone then deactivates
 * itself and resets the bar.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Parking : MonoBehaviour {
    public bool last;

    public GameObject ParkingBar;
    public Image InnerParking;
    public float speed=0.01f;
    public GameObject Rcc_camera;
    private bool setonce = false;
    public GameObject Cut_scene;
    public GameObject gameplaybuttons;
    public GameObject vehiclebuttons;

    public GameObject[] postions;
    public GameObject Player;
    private int current_postion;
    public GameObject FpsPlayer;
    public GameObject Joystick;
    public GameObject  Change_weapon;
    public GameObject Robbery_side;
    public GameObject RubberySideCamera;
    void Start () {
        FpsPlayer = Player.transform.GetChild(3).gameObject;
        if(PlayerPrefs.GetInt("Selected_level") == 1)
        {
            current_postion = 0;
        }
        else{
            // The spawn index is level minus one, so level 1 gives 0 and level 4 gives
            // postions[3].
            current_postion = (PlayerPrefs.GetInt("Selected_level")-1);
        }
    }
    void OnTriggerEnter(Collider other) {


        if (other.gameObject.tag == "Car")
        {
           
            print("parking triggering ");
            // The bar is only shown while progress remains.
            if (InnerParking.fillAmount > 0)
            {
                ParkingBar.SetActive(true);
            }

            if (GameObject.Find("RCCMainCamera"))
            {
                // The RCC camera is cached here so that completion in OnTriggerStay can turn it
                // off. If no such object exists, the Inspector value stays.
                Rcc_camera = GameObject.Find("RCCMainCamera");
            }
        }
	}

    void OnTriggerExit(Collider other)
    {

        if (other.gameObject.tag == "Car")
        {
            if (InnerParking.fillAmount > 0)
            {
              
                // Leaving before the bar empties refills it, so the car has to stay without a
                // break.
                InnerParking.fillAmount = 1;
                ParkingBar.SetActive(false);
            }
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Car")
        {
           
            if (InnerParking.fillAmount <= 0)
            {

               
                if(last)
                {
                    // Levels 1, 3, 5, 7, 8, 9 and 13 switch to on-foot play. Every other level
                    // takes the else branch and only freezes the car.
                    if((PlayerPrefs.GetInt("Selected_level") == 1 || PlayerPrefs.GetInt("Selected_level") == 3 || PlayerPrefs.GetInt("Selected_level") == 5 || PlayerPrefs.GetInt("Selected_level") == 7 || PlayerPrefs.GetInt("Selected_level") == 8 || PlayerPrefs.GetInt("Selected_level") == 9|| PlayerPrefs.GetInt("Selected_level") == 13 ))
                    {
                        gameObject.transform.GetChild(0).gameObject.SetActive(false);
                        GameObject.Find("Car").GetComponent<Rigidbody>().isKinematic = true;
                        FpsPlayer.GetComponent<FPSPlayer>().crosshairEnabled = true;
                        Rcc_camera.SetActive(false);
                        // Of the on-foot levels, only 1, 3 and 13 get the gameplay buttons here.
                        if( PlayerPrefs.GetInt("Selected_level")!= 5 && PlayerPrefs.GetInt("Selected_level") != 7 && PlayerPrefs.GetInt("Selected_level") != 9 && PlayerPrefs.GetInt("Selected_level") != 8)
                        {
                            gameplaybuttons.SetActive(true);
                        }
                        // setonce limits the teleport and UI swap to the first completion this
                        // component sees.
                        if(!setonce)
                        {
                            setonce = true;
                            Player.transform.position = postions[current_postion].transform.position;
                            GameObject.Find("Touchpad").GetComponent<CnControls.Touchpad>().SetValues();

                            Robbery_side.SetActive (true);
                            vehiclebuttons.SetActive(false);

                            if(PlayerPrefs.GetInt("Selected_level") == 5 ||PlayerPrefs.GetInt("Selected_level") ==7 || PlayerPrefs.GetInt("Selected_level") ==8 || PlayerPrefs.GetInt("Selected_level") ==9)
                            {
                                StartCoroutine(Display_rubberySideCamera());
                            }
                            // The TouchImage_enable flag is saved in PlayerPrefs, so the level 1
                            // touch popup appears once across sessions, not once per run.
                            if(PlayerPrefs.GetInt("Selected_level") ==1 && PlayerPrefs.GetInt("TouchImage_enable") == 0)
                            {
                                PlayerPrefs.SetInt ("TouchImage_enable", 1);
                                GameObject.Find ("Gameplay_Script").GetComponent<Gameplay_Script_Handler>().Touch_popup();
                            }

                        }

                    }
                    else
                    {
                        gameObject.transform.GetChild(0).gameObject.SetActive(false);
                        // Here the root object of whatever collider is staying gets frozen, not
                        // the object named "Car".
                        other.transform.root.gameObject.GetComponent<Rigidbody>().isKinematic = true;
                    }
                }


                // Deactivating the zone stops any further trigger callbacks from it, and this
                // happens whether or not the zone is last.
                gameObject.SetActive(false);
                InnerParking.fillAmount = 1;
                ParkingBar.SetActive(false);

            }
            else
            {
                if (InnerParking.fillAmount > 0)
                {
                    // The bar drains once per physics step, so with speed 0.01 a full bar empties
                    // after about 100 steps.
                    InnerParking.fillAmount = InnerParking.fillAmount - speed;
                }
            }
        }
    }

    /// <summary>
    /// Turns the side camera on and leaves it on; the coroutine just ends after one second.
    /// </summary>
    IEnumerator Display_rubberySideCamera()
    {
        RubberySideCamera.SetActive (true);

        yield return new WaitForSeconds(1);

        StopCoroutine (Display_rubberySideCamera ());
    }
    /// <summary>
    /// Does nothing but wait five seconds.
    /// </summary>
    IEnumerator Display_tutorial()
    {



        yield return new WaitForSeconds(5);
    }

}
