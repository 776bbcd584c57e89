/*
 * Switches the player between on-foot and in-car states by moving it to a spawn point and swapping
 * the UI and cameras. Getting out sets applyBreaks, and FixedUpdate then holds full brake and left
 * steer on every physics step. While braking, a repeating cycle keeps the car free for 2 seconds,
 * then kinematic for 2 seconds, and starts over. Getting in clears applyBreaks, stops any running
 * cycle and releases the car.
 */
using UnityEngine;
using System.Collections;

public class Spawn_FPS_Player_Object : MonoBehaviour
{

    // Assign Object in Inspector
    public GameObject fps_player;
    public GameObject outSide_SpawnArea;
    public GameObject inside_SpawnArea;
    public GameObject mainCamera_RCC;
    public GameObject fps_UI_Container;
    public GameObject car_UI_Container;
    public RCC_CarControllerV3 rcc_Controller;
    public FPSPlayer fps_player_object;
    public bool inCar;
    public bool applyBreaks;
    // Bool
    public bool once;

    // Object From Scene
    public GameObject Get_In_Collider1;
 
    public GameObject Get_In_Collide2;
   
    public GameObject Get_Out_Button;
    public GameObject rcc_Camera;
    public GameObject Get_in_button;

    public void spawn_FPS_Player_OutSide_Car()
    {
        
        fps_player.transform.position = outSide_SpawnArea.transform.position;
        fps_player.transform.eulerAngles = outSide_SpawnArea.transform.eulerAngles;
        inCar = false;
        fps_UI_Container.SetActive(true);
        car_UI_Container.SetActive(false);
        mainCamera_RCC.SetActive(false);
        fps_player_object.crosshairEnabled = true;
        applyBreaks = true;
        Get_In_Collider1.SetActive(true);
        Get_In_Collide2.SetActive(true);
        Get_Out_Button.SetActive(true);
        rcc_Camera.SetActive(false);
    }



    public void spawn_FPS_Player_inSide_Car()
    {
        
        fps_player.transform.position = inside_SpawnArea.transform.position;
        fps_player.transform.eulerAngles = inside_SpawnArea.transform.eulerAngles;
      
        inCar = true;
        fps_UI_Container.SetActive(false);
        car_UI_Container.SetActive(true);
        mainCamera_RCC.SetActive(true);
        fps_player_object.crosshairEnabled = false;

        applyBreaks = false;
        // Getting in ends a freeze cycle that getting out started, and releases the car.
        if (once)
        {
            StopAllCoroutines();
            once = false;
            rcc_Controller.rigid.isKinematic = false;
        }
        Get_In_Collider1.SetActive(false);
   
        Get_In_Collide2.SetActive(false);
   
        Get_Out_Button.SetActive(true);
        Get_in_button.SetActive(false);
        rcc_Camera.SetActive(true);
    }
    void FixedUpdate()
    {
        if (applyBreaks)
        {
            // Full left steer (-1) and full brake are reapplied on every physics step while the
            // player is outside.
            rcc_Controller.steerInput = -1;
            rcc_Controller.brakeInput = 1;
            rcc_Controller.ApplySteering(rcc_Controller.FrontRightWheelCollider);
            // once allows only one freeze cycle to run at a time.
            if (!once)
            {
                once = true;
                StartCoroutine(delayed_kinematic());
            }
        }
    }

    IEnumerator delayed_kinematic()
    {
        yield return new WaitForSeconds(2);
        rcc_Controller.rigid.isKinematic = true;

        yield return new WaitForSeconds(2);
        rcc_Controller.rigid.isKinematic = false;
        // Clearing once lets the next FixedUpdate start a new cycle if braking is still on, so the
        // car keeps alternating between free and frozen every 2 seconds.
        once = false;
    }
}
