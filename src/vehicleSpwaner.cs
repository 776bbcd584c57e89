/*
 * At start, reads the selected level and maps it to a spawn index. For listed indices it moves the
 * car to that spawn point; otherwise it hides both the car and the RCC camera.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class vehicleSpwaner : MonoBehaviour

{
    public GameObject[] postions;
    public GameObject Car;
    public int current_postion;
    public GameObject Rcc_camera;


    // Start is called before the first frame update
    void Start()
    {
        if (GameObject.Find("RCCMainCamera"))
        {

            Rcc_camera = GameObject.Find("RCCMainCamera");
        }

        if (PlayerPrefs.GetInt("Selected_level") == 1)
        {
            current_postion = 0;

        }
        else
        {
            // Level N maps to index N-1. For example, level 5 gives index 4 and the car is placed,
            // while level 4 gives index 3 and the car is hidden.
            current_postion = PlayerPrefs.GetInt("Selected_level") - 1;

        }


        if (current_postion == 0 || current_postion == 2 || current_postion == 4 || current_postion == 6 || current_postion == 7 || current_postion == 8 || current_postion == 9 || current_postion == 10 || current_postion == 11 || current_postion == 12)
        {
            Car.transform.position = postions[current_postion].transform.position;
        }
        else
        {

            Car.SetActive(false);
            // Rcc_camera must be found by name or assigned in the Inspector before this runs.
            Rcc_camera.SetActive(false);

        }
    }


}
