/*
 * Counts down a minutes-and-seconds timer shown in a UI text. When it runs out before the gameplay
 * handler has flagged the level as complete or failed, it shows the times-up object and nearly
 * freezes game time. Levels 1 and 3 first switch from the RCC camera to a cutscene camera, where
 * robbers run their paths for five seconds. Other levels wait two seconds. The RCC camera is
 * looked up by name at start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Timerscript : MonoBehaviour
{
    public float Sec;
    public float min;
    public Text timer;

    public GameObject Times_ups;

    public GameObject Robber1;
    public GameObject Robber2;
    public GameObject CutScenecaemra;

    public GameObject cutscenecamer2;
    public GameObject Rcc_camera;

    public GameObject Level3_Robber1, Level3_Robber2, Level3_Robber3;

    public GameObject vehcile_button, gp_buttons;





    void Start()
    {
        timer.text = min + ":" + Sec;

        if (GameObject.Find("RCCMainCamera"))
        {

            Rcc_camera = GameObject.Find("RCCMainCamera");
        }
    }

    // Update is called once per frame
    void Update()
    {
        Sec -= Time.deltaTime;
        // Minute rollover: when seconds drop below 1 with minutes left, Sec resets to 60 and one
        // minute is taken off. For example, 2:0.8 becomes 1:60.
        if (Sec < 1 && min >= 1)
        {

            timer.text = min + ":" + Mathf.Round(Sec);

            Sec = 60;
            min--;
        }
        else if (Sec < .5 && min == 0)
        {

            timer.text = min + ":" + Mathf.Round(Sec);



            // The handler is found by object name on each frame this branch runs. Once its
            // level_complete_or_fail_event is true, no times-up sequence starts.
            if (!GameObject.Find("Gameplay_Script").GetComponent<Gameplay_Script_Handler>().level_complete_or_fail_event)
            {
                if(PlayerPrefs.GetInt("Selected_level") == 1)
                {

                    StartCoroutine(Play_cut_Scene1());
                }
                else if(PlayerPrefs.GetInt("Selected_level") == 3)
                {
                    StartCoroutine(Play_cut_Scene2());
                }
                else
                {
                    StartCoroutine(Lvl_fail());
                    
                }
            }



        }
        // Sec is rounded only for display, so 59.6 shows as 60.
        timer.text = min + ":" + Mathf.Round(Sec);



    }
    IEnumerator Play_cut_Scene1()
    {

        vehcile_button.SetActive(false);
        gp_buttons.SetActive(false);

        Rcc_camera.SetActive(false);

        CutScenecaemra.SetActive(true);

        Robber1.SetActive(true);

        Robber1.GetComponent<Animation>().CrossFade("run");

        Robber1.GetComponent<Path_controller_script>().enabled = true;
        Robber2.SetActive(true);

        Robber2.GetComponent<Animation>().CrossFade("run");

        Robber2.GetComponent<Path_controller_script>().enabled = true;

        // This wait uses scaled game time, so the robbers run for five game seconds before the
        // times-up object appears.
        yield return new WaitForSeconds(5f);


        Times_ups.SetActive(true);




        // The time scale is tiny but positive, which leaves time running almost imperceptibly
        // after the times-up object is shown.
        Time.timeScale = 0.000001f;

    }
    IEnumerator Play_cut_Scene2()
    {

        vehcile_button.SetActive(false);
        gp_buttons.SetActive(false);

        Rcc_camera.SetActive(false);

        cutscenecamer2.SetActive(true);

        Level3_Robber1.SetActive(true);

        Level3_Robber1.GetComponent<Animation>().CrossFade("run");

        Level3_Robber1.GetComponent<Path_controller_script>().enabled = true;
        Level3_Robber2.SetActive(true);

        Level3_Robber2.GetComponent<Animation>().CrossFade("run");

        Level3_Robber2.GetComponent<Path_controller_script>().enabled = true;

        Level3_Robber3.SetActive(true);

        Level3_Robber3.GetComponent<Animation>().CrossFade("run");

        Level3_Robber3.GetComponent<Path_controller_script>().enabled = true;

        yield return new WaitForSeconds(5f);


        Times_ups.SetActive(true);




        Time.timeScale = 0.000001f;

    }

    /// <summary>
    /// Used for every level other than 1 and 3. It has no cutscene, only a two-second wait before
    /// the same times-up state.
    /// </summary>
    IEnumerator Lvl_fail()
    {
        yield return new WaitForSeconds(2f);


        Times_ups.SetActive(true);




        Time.timeScale = 0.000001f;

    }
}
