/*
 * Runs one gameplay scene. It reads the chosen and unlocked level from PlayerPrefs, activates that
 * level's object from totalLevels, shows a two-second loading screen and then the objective
 * dialog. Closing the objective turns on the player and, after a delay, the gameplay buttons. Fail
 * and complete requests are delayed coroutines that share level_complete_or_fail_event, so the
 * first to finish freezes time, shows its panel and blocks the others. Completion may raise the
 * unlock level, and the next button moves Selected_level on and reloads scene 1, or returns to
 * scene 0 after the last level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
public class Gameplay_Script_Handler : MonoBehaviour {

	public GameObject objective_dailoug,gp_1,gp_2,gp_3,loadingScreenObject,pause_dailoug,level_fail,
	level_complete;
	public GameObject[] totalLevels;
	public GameObject GP_sound;
	/// <summary>
	/// level_complete_or_fail_event is set once a result panel shows, and then it blocks other
	/// results and the back key. displayAdsOnce limits showAds to one interstitial per scene
	/// instance. Update polls the two test flags.
	/// </summary>
	public bool level_complete_or_fail_event,displayAdsOnce,level_complete_test,level_fail_test;
	public GameObject  rate_us_dialoug;
	/// <summary>
	/// Copy of the Selected_level key, read with a default of 1 and updated when
	/// next_button_pressed changes it.
	/// </summary>
	public int selectedLevel_Prefs;
	public int unlockedLevel_Prefs;
	public GameObject Level_fail_oncivilainKill ;
	public bool inCampagin;
	public int Kill_count;
	public GameObject Timer,ZoomButton, Touch_image;
	/// <summary>
	/// Car and RccCameras are paired by index. Delay_Car_enable turns on Car[i] together with
	/// RccCameras[i], so RccCameras needs at least as many entries as Car.
	/// </summary>
	public GameObject []Car ;
	public GameObject []RccCameras;
	public GameObject Fps_player;
	
 

	
	void Awake() {		
		selectedLevel_Prefs = PlayerPrefs.GetInt("Selected_level",1); 
		unlockedLevel_Prefs = PlayerPrefs.GetInt("unlockLevel",1); 
		
		
		// Reset here because the pause and result panels leave the time scale near zero, and
		// Time.timeScale carries across scene loads.
		Time.timeScale = 1;
		PlayerPrefs.SetInt("ChartBoastPart",1);
		// The level number is used directly as the array index, so level N activates
		// totalLevels[N]. The check keeps loadLevel inside the array.
		if (selectedLevel_Prefs<totalLevels.Length) {
			loadLevel(selectedLevel_Prefs);
		}
		// Runs after the level object is active. The objective dialog appears only when this
		// coroutine finishes.
		StartCoroutine(loadScreenDisplay());
		
	}
	
	 void Start()
	{
		
		// Levels 1, 3 and 5 to 13 start with the first car and its camera active. Levels 2 and 4,
		// and a missing key (read as 0), start without them.
		if(PlayerPrefs.GetInt("Selected_level")==1 || PlayerPrefs.GetInt("Selected_level")==3 ||
		PlayerPrefs.GetInt("Selected_level")==5 || PlayerPrefs.GetInt("Selected_level")==7
		|| PlayerPrefs.GetInt("Selected_level")==8 || PlayerPrefs.GetInt("Selected_level")==9
		|| PlayerPrefs.GetInt("Selected_level")==10 || PlayerPrefs.GetInt("Selected_level")==6
		|| PlayerPrefs.GetInt("Selected_level")==11 || PlayerPrefs.GetInt("Selected_level")==12
		 || PlayerPrefs.GetInt("Selected_level")==13 )
		{
			Car[0].SetActive(true);
			RccCameras[0].SetActive(true);
		
		}
		else
		{
			Car[0].SetActive(false);
			RccCameras[0].SetActive(false);
		}
		
		
		
	}
	
	/// <summary>
	/// Repeats Awake's setup without the loading screen, and also logs the start and hides the
	/// banner through ConsoliGSSUtills.
	/// </summary>
	void Start_next () {
		
		selectedLevel_Prefs = PlayerPrefs.GetInt("Selected_level",1); 
		unlockedLevel_Prefs = PlayerPrefs.GetInt("unlockLevel",1); 
		Time.timeScale = 1;
		PlayerPrefs.SetInt("ChartBoastPart",1);
		
		ConsoliGSSUtills.logScreen("User started playing : "+selectedLevel_Prefs);
		ConsoliGSSUtills.hideBanner();

		
		if (selectedLevel_Prefs<totalLevels.Length) {
			loadLevel(selectedLevel_Prefs);
		}
		
	}
	
	IEnumerator loadScreenDisplay()
	{
		// The first child is switched on as well, so the screen shows its contents even if that
		// child was left disabled.
		loadingScreenObject.transform.GetChild(0).gameObject.SetActive(true);
		loadingScreenObject.SetActive(true);
		// Counts scaled time, which runs normally because Awake set the time scale to 1.
		yield return new WaitForSeconds(2);
		loadingScreenObject.SetActive(false);
		
		display_objective_dailoug();
	}
    void Update()
    {
		
		// The back key on Android opens the pause menu until the level fails or completes.
		if(Input.GetKeyDown(KeyCode.Escape) && !level_complete_or_fail_event)
		{
			pause_game_play();
		}
		// Each flag is cleared before its dialog call, so one setting starts just one delayed
		// coroutine.
		if (level_complete_test) {
			level_complete_test=false;
			level_complete_dailoug();
		}if (level_fail_test) {
			level_fail_test=false;
			level_fail_dailoug();
		}
    }
	
	public void rateUSButton()
	{
		ConsoliAds.Instance.LogScreen("User Rated from Gameplay");
		Application.OpenURL(ConsoliAds.Instance.RateUsURL());
	}
	
	public void hide_all_game_play_buttons()
	{
		gp_1.SetActive(false);
		gp_2.SetActive(false);
		gp_3.SetActive(false);
		
	}
	public void show_all_game_play_buttons()
	{
		gp_1.SetActive(true);
		gp_2.SetActive(true);
		gp_3.SetActive(true);
	}
	/// <summary>
	/// Runs the zoom button's animator for 3.5 seconds as a hint, then stops it so the animation
	/// does not keep playing.
	/// </summary>
	IEnumerator zoom_button_hint()
	{
		
		ZoomButton.GetComponent<Animator>().enabled = true;
		yield return new WaitForSeconds(3.5f);
		ZoomButton.GetComponent<Animator>().enabled = false;
		
	}
	
	
	
	void display_objective_dailoug()
	{
		objective_dailoug.SetActive(true);
		objective_text();
	}
	
	/// <summary>
	/// Writes onto the second child of the dialog's first child. Level numbers with no case here,
	/// such as 13, keep whatever text that object already holds.
	/// </summary>
	void objective_text(){

		if (selectedLevel_Prefs==1) {
			objective_dailoug.transform.GetChild(0).GetChild(1).GetComponent<Text>().text=
			"A robbery situation has been reported at the City Museum, Go & Takeout the Robbbers";
			
		}
		if (selectedLevel_Prefs==2) {
			objective_dailoug.transform.GetChild(0).GetChild(1).GetComponent<Text>().text=
			"Use your Sniper Rifle to takeout the Target carrying a Breifcase.";
			
		}
		if (selectedLevel_Prefs==3) {
			objective_dailoug.transform.GetChild(0).GetChild(1).GetComponent<Text>().text=
			"Be quick & drive to the Museum to Rescue a robbery situation";
			
		}
		if (selectedLevel_Prefs==4) {
			objective_dailoug.transform.GetChild(0).GetChild(1).GetComponent<Text>().text=
			"A street criminal is running away, Shot him Dead";
			
		}
		if (selectedLevel_Prefs==5) {
			objective_dailoug.transform.GetChild(0).GetChild(1).GetComponent<Text>().text=
			"Some precious artifacts are being stolen at the nearby Museum, Go & Eliminate the robbers";
			
		}
		
		
		if (selectedLevel_Prefs==6) {
			objective_dailoug.transform.GetChild(0).GetChild(1).GetComponent<Text>().text=
			"A suicide bomber has been sited, This is a one shot kill";
			
		}
		if (selectedLevel_Prefs==7) {
			objective_dailoug.transform.GetChild(0).GetChild(1).GetComponent<Text>().text=
			"Some high profile gangsters are trying to make an escape from the museum carrying a valuable monument, Go and kill them all";
		}
		if (selectedLevel_Prefs==8) {
			objective_dailoug.transform.GetChild(0).GetChild(1).GetComponent<Text>().text=
			"Some robbers have taken hostages at the museum during an exhibition, Go & Rescue the situation";
			
		}
		if (selectedLevel_Prefs==9) {
			objective_dailoug.transform.GetChild(0).GetChild(1).GetComponent<Text>().text=
			"A grand robbery situation has been reported, go and take the situation under control";
			
		}
		if (selectedLevel_Prefs==10) {
			objective_dailoug.transform.GetChild(0).GetChild(1).GetComponent<Text>().text=
			"A Suspect is Escaping Follow Him!!!!";
			
		}
		
		if (selectedLevel_Prefs==11) {
			objective_dailoug.transform.GetChild(0).GetChild(1).GetComponent<Text>().text=
			"Robbers are making Escaping in furious Car, Chase them!!";
			
		}
		if (selectedLevel_Prefs==12) {
			objective_dailoug.transform.GetChild(0).GetChild(1).GetComponent<Text>().text=
			"Some precious artifacts has been stoled at the nearby Museum, Go & Eliminate the robbers";
			
		}
		
		
		
	}
	
	
	public void Ok_dailoug_pressed()
	{
		
		// Needs an active object named Button Sound in the scene, because GameObject.Find only
		// returns active objects.
		GameObject.Find("Button Sound").GetComponent<AudioSource>().Play();
	
		objective_dailoug.SetActive(false);
		// The timer shows at once, and the gameplay buttons appear two seconds later.
		StartCoroutine(disable_game_play_buttons_on_start(2));
		
		if(PlayerPrefs.GetInt("Selected_level")== 2 )
		{
		StartCoroutine( zoom_button_hint() );
		}
		Fps_player.SetActive(true);
	}
	
	IEnumerator Delay_Car_enable()
	{
		Fps_player.SetActive(true);
		
		yield return new WaitForSeconds (0.3f);
		for(int i=0;i<Car.Length;i++)
		{
			Car[i].SetActive(true);
			RccCameras[i].SetActive(true);
		}
		
		
	}
	
	IEnumerator disable_game_play_buttons_on_start(float disable_time)
	{
			Timer.SetActive(true);
		yield return new WaitForSeconds(disable_time);
		show_all_game_play_buttons();

	}
	
	
	public void pause_game_play()
	{
		
		GameObject.Find("Button Sound").GetComponent<AudioSource>().Play();
		// This ad call goes straight to ConsoliGSSUtills, so displayAdsOnce does not limit it.
		ConsoliGSSUtills.showAd(2);
		hide_all_game_play_buttons();
		// The time scale is made tiny rather than zero. Scaled WaitForSeconds in pending
		// coroutines barely advances until resume_game_play sets it back to 1.
		Time.timeScale =0.0000001f;
		pause_dailoug.SetActive(true);
	}
	public void resume_game_play()
	{
		
		GameObject.Find("Button Sound").GetComponent<AudioSource>().Play();
		show_all_game_play_buttons();
		Time.timeScale =1;
		pause_dailoug.SetActive(false);
		
	}
	public void restart_game_play()
	{
		
		GameObject.Find("Button Sound").GetComponent<AudioSource>().Play();
		// Reset before loading because the time scale carries into the new scene.
		Time.timeScale =1;
		Application.LoadLevel(Application.loadedLevelName);
		
		
	}
	public void home()
	{
		GameObject.Find("Button Sound").GetComponent<AudioSource>().Play();
		Time.timeScale =1;
		Application.LoadLevel("Main_Menu");
	}
	
	/// <summary>
	/// Closes the rate dialog shown on the first completion of level 3 and shows the normal
	/// complete panel it replaced.
	/// </summary>
	public void not_now_rate()
	{
		GameObject.Find("Button Sound").GetComponent<AudioSource>().Play();
		rate_us_dialoug.SetActive(false);
		level_complete.SetActive(true);
		
	}
	
	
	
	public void level_fail_dailoug()
	{
		StartCoroutine(LevelFail());
	}
	
	IEnumerator LevelFail()
	{
		// A completion or another fail that shows within these two seconds sets the shared flag,
		// and then the block below does nothing.
		yield return new WaitForSeconds(2);
		if (!level_complete_or_fail_event) {
			ConsoliGSSUtills.logScreen("User Failed LevelNo : "+selectedLevel_Prefs);
			level_complete_or_fail_event=true;
			GP_sound.SetActive(false);
			GameObject.Find("Level Fail Sound").GetComponent<AudioSource>().Play();
			hide_all_game_play_buttons();
			Handheld.Vibrate();
			Time.timeScale =0.0000001f;
			
			
			
			level_fail.SetActive(true);
			showAds();
			
		}
	}
	
	public void level_fail_dailoug_civilianKill()
	{
		StartCoroutine(Civilian_dialog());
	}
	
	/// <summary>
	/// Same flow as LevelFail, but it shows the civilian-kill panel instead of the normal fail
	/// panel.
	/// </summary>
	IEnumerator Civilian_dialog()
	{
		yield return new WaitForSeconds(2);
		if (!level_complete_or_fail_event) {
			ConsoliGSSUtills.logScreen("User Failed LevelNo : "+selectedLevel_Prefs);
			level_complete_or_fail_event=true;
			GP_sound.SetActive(false);
			GameObject.Find("Level Fail Sound").GetComponent<AudioSource>().Play();
			hide_all_game_play_buttons();
			Handheld.Vibrate();
			Time.timeScale =0.0000001f;
			
			
			
			Level_fail_oncivilainKill.SetActive(true);
			showAds();
			
		}
	}
	
	public void level_complete_dailoug()
	{
		StartCoroutine(LevelComplete());
	}
	
	IEnumerator LevelComplete()
	{
		// Waits four seconds, so a fail requested less than two seconds after this call finishes
		// first and takes the shared flag.
		yield return new WaitForSeconds(4);
		if (!level_complete_or_fail_event) {
			level_complete_or_fail_event=true;
			ConsoliGSSUtills.logScreen("User Completed LevelNo : "+selectedLevel_Prefs);
			// Unlocks only when the finished level is the highest unlocked. With Selected 4 and
			// unlock 4, the unlock becomes 5. With Selected 2 and unlock 4, nothing changes.
			if (PlayerPrefs.GetInt("Selected_level",1)==PlayerPrefs.GetInt("unlockLevel",1) ) {
				PlayerPrefs.SetInt("unlockLevel",PlayerPrefs.GetInt("unlockLevel",1)+1);
				unlockedLevel_Prefs = PlayerPrefs.GetInt("unlockLevel",1);
			}
			
			Handheld.Vibrate();
			GameObject.Find("Level Complete Sound").GetComponent<AudioSource>().Play();
			hide_all_game_play_buttons();
			Time.timeScale =0.0000001f;
			// The rate dialog replaces the complete panel once, on level 3. The saved flag stops
			// it from showing again on later runs.
			if (PlayerPrefs.GetInt("Selected_level",1)==3 && PlayerPrefs.GetInt("rateDialoug_show")!=1) {
				PlayerPrefs.SetInt("rateDialoug_show",1);
				
				rate_us_dialoug.SetActive(true);
				
				
				
			}else{
				rate_us_dialoug.SetActive(false);
				level_complete.SetActive(true);
				
			}

			showAds();
		}
	}
	
	
	public void Agent_level_complete_dailoug()
	{
		StartCoroutine(AgentLevelComplete());
	}
	
	/// <summary>
	/// Same as LevelComplete, but with an eight-second delay, so fails and normal completions
	/// requested in that window take precedence.
	/// </summary>
	IEnumerator AgentLevelComplete()
	{
		yield return new WaitForSeconds(8);
		if (!level_complete_or_fail_event) {
			level_complete_or_fail_event=true;
			ConsoliGSSUtills.logScreen("User Completed LevelNo : "+selectedLevel_Prefs);
			if (PlayerPrefs.GetInt("Selected_level",1)==PlayerPrefs.GetInt("unlockLevel",1) ) {
				PlayerPrefs.SetInt("unlockLevel",PlayerPrefs.GetInt("unlockLevel",1)+1);
				unlockedLevel_Prefs = PlayerPrefs.GetInt("unlockLevel",1);
			}
			
			Handheld.Vibrate();
			GameObject.Find("Level Complete Sound").GetComponent<AudioSource>().Play();
			hide_all_game_play_buttons();
			Time.timeScale =0.0000001f;
			if (PlayerPrefs.GetInt("Selected_level",1)==3 && PlayerPrefs.GetInt("rateDialoug_show")!=1) {
				PlayerPrefs.SetInt("rateDialoug_show",1);
				
				rate_us_dialoug.SetActive(true);
				
				
				
			}else{
				rate_us_dialoug.SetActive(false);
				level_complete.SetActive(true);
				
			}

			showAds();
		}
	}
	
	public void next_button_pressed()
	{
		
		GameObject.Find("Button Sound").GetComponent<AudioSource>().Play();
		
		
		// The player moves on while a next level is in the array. After the last
		// level the game returns to scene 0 and marks that it came from gameplay.
		if(selectedLevel_Prefs < totalLevels.Length-1)
		{
			// With 13 entries in totalLevels, level 11 becomes 12 and scene 1 reloads. Level 12
			// fails the check and goes to scene 0.
			PlayerPrefs.SetInt("Selected_level",PlayerPrefs.GetInt("Selected_level",1)+1);
			selectedLevel_Prefs = PlayerPrefs.GetInt("Selected_level",1);
			Application.LoadLevel(1);
		}
		else
		{
			PlayerPrefs.SetString("Coming_From_GP", "Yes");
			
			PlayerPrefs.SetInt("ChartBoastPart",0);
			
			Application.LoadLevel(0);
		}
	
	}
	
	void loadLevel(int levelNumber)
	{
		// Only turns on the chosen entry. Other level objects keep whatever active state the scene
		// gave them.
		totalLevels[levelNumber].SetActive(true);
		
	}
	

	void showAds()
	{
		
		// Pause ads bypass this guard. Only the fail and complete paths go through it.
		if (!displayAdsOnce) {
			displayAdsOnce=true;
			PlayerPrefs.SetInt("ChartBoastPart",1);
			Debug.Log("***************** Show Interstitial GamePlay********************");
			
			ConsoliGSSUtills.showAd(2);
			
		}
	}

	public void Touch_popup()
	{
		StartCoroutine(Touch_image_fadeIt());
	}
	
	/// <summary>
	/// Plays the touch image's animation for two scaled seconds, then disables the animator.
	/// </summary>
	IEnumerator Touch_image_fadeIt()
	{
		Touch_image.GetComponent<Animator>().enabled = true;
		yield return new WaitForSeconds(2);
		Touch_image.GetComponent<Animator>().enabled = false;
	}
}
