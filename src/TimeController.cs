/*
 * Runs a per-level countdown and the tap input for a Unity scene. Start resets the shared static
 * flags and counters, then loads this scene's time limit from a table indexed by the loaded scene
 * number. Update runs every frame: it sets the cash label, raycasts mouse clicks against buttons
 * and scene objects, counts the timer down unless the game is paused, and shows the failed dialog
 * once time runs out. Coroutines handle the fire button's cooldown and swap in the repaired crane
 * after its animation. The public statics are shared with other scripts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TimeController : MonoBehaviour {
	
	public GameObject excavator1;
	public GameObject dumper;
	public GameObject fixCrane;
	public GameObject fixAnim;
	public static int cameracounter = 1;

	public GameObject roof;
	public GameObject mycrane;

	public static int counter=1;
	
	public float timeToCompleteLevel;
		
	public static bool isTimeOver=false;
	public static bool isGamePaused=false;
	
	public GameObject buttonPaused;
	public GameObject diggerIcon;
	
		
	public GameObject pizzaboy, controls, camerabtn;
	public GameObject fire;
	public GameObject firepause;
	public GameObject fire1,fire2,fire3;
	public GameObject elephanthealthredline;

	public Camera cam;
	
	private RaycastHit hit;
	private Ray ray;
	
	private static bool digCount=false;
	public static bool digCount2;
	public static bool levelCompl=false;
	public TextMesh timeTM,cashh;
	public GameObject gamecontrol;
	private bool checkIt;
	private bool elephantdeath;
	private bool attack2delay;
	private bool attacksdelay;
	private bool attack2delay2;
	public static bool tankfire;
	public static bool dragnposition;
	public static float ds2;
	public GameObject wallCrane,wallCrane2;
	public static int elephanthealthcounter;
	public static int elephanthealthcounter2;
	public static int elephanthealthcounter3;
	public static int elephanthealthcounter4;
	public static int elephanthealthcounter5;
	public static int elephanthealthcounter6;
	public static int elephanthealthcounter7;
	public static int elephanthealthcounter8;
	public static int elephanthealthcounter9;
	public static int elephanthealthcounter10;
	public static int elephanthealthcounter11;
	public static int elephanthealthcounter12;

	/// <summary>
	/// Time limits in seconds, indexed by Application.loadedLevel, so the scene index must be below
	/// 22. For example, scene 7 gets 500 and scene 20 gets 220.
	/// </summary>
	int[] timeToCompleteLevels = new int[22]{180, 0, 0, 300, 300, 300, 300, 500, 500 , 500, 600, 600, 600, 600, 600, 300, 300, 300, 300, 300, 220, 220 };
	
	// Use this for initialization
	void Start () {
		// Static fields keep their values across scene loads, so each one is reset here to stop
		// the previous level's state from carrying over.
		tankfire = false;
		attack2delay2 = false;
		elephantdeath = false;
		attack2delay = false;
		attacksdelay = false;
		elephanthealthcounter = 0;
		elephanthealthcounter2 = 0;
		elephanthealthcounter3 = 0;
		elephanthealthcounter4 = 0;
		elephanthealthcounter5 = 0;
		elephanthealthcounter6 = 0;
		elephanthealthcounter7 = 0;
		elephanthealthcounter8 = 0;
		elephanthealthcounter9 = 0;
		elephanthealthcounter10 = 0;
		elephanthealthcounter11 = 0;
		elephanthealthcounter12 = 0;
		digCount = false;
		digCount2 = false;
		levelCompl = false;
		timeToCompleteLevel= timeToCompleteLevels[Application.loadedLevel];
		checkIt=false;
		counter=1;
		isTimeOver=false;
		isGamePaused=false;

	}
	
	// Update is called once per frame
	void Update () {

		// Sets the cash label every frame. Scene 3 shows 100, and each scene after adds 100, up to
		// 1000 at scene 12. Any other scene leaves the label as it is.
		if (Application.loadedLevel == 3) {
			cashh.text="100";
		}
		if (Application.loadedLevel == 4) {
			cashh.text="200";
		}
		if (Application.loadedLevel == 5) {
			cashh.text="300";
		}
		if (Application.loadedLevel == 6) {
			cashh.text="400";
		}
		if (Application.loadedLevel == 7) {
			cashh.text="500";
		}
		if (Application.loadedLevel == 8) {
			cashh.text="600";
		}
		if (Application.loadedLevel == 9) {
			cashh.text="700";
		}
		if (Application.loadedLevel == 10) {
			cashh.text="800";
		}
		if (Application.loadedLevel == 11) {
			cashh.text="900";
		}
		if (Application.loadedLevel == 12) {
			cashh.text="1000";
		}

		dragnposition=false;
		// The flag is cleared after use, so the character and controls are activated once each
		// time another script sets it.
		if(heicalcollision.pizzaboy)
		{
			pizzaboy.SetActive(true);
			controls.SetActive(true);
			GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar");
			heicalcollision.pizzaboy=false;
		}
		if(Input.GetKeyUp(KeyCode.Escape) && Application.platform == RuntimePlatform.Android)
			Application.LoadLevel(0);

		// The ray passes from the camera through the mouse position, so a click hits whatever
		// collider is under the cursor.
		ray = cam.ScreenPointToRay (Input.mousePosition);
		if (Input.GetMouseButtonDown (0)) {
			if (Physics.Raycast(ray, out hit)){
				if (hit.collider.gameObject == buttonPaused) {
					GetComponent<GameDialogs>().Dia_Paused(true);
					isGamePaused=true;
					AdNetwork.showChartboost("Default");
					// A timeScale of 0 freezes scaled time. isGamePaused also stops the countdown
					// below.
					Time.timeScale=0;
				}
				// While tankfire is true, further clicks on the fire button cannot start another
				// cooldown coroutine.
				if(tankfire==false){
					if (hit.collider.gameObject == fire) {
						tankfire=true;
						StartCoroutine("tankfiree");
					}
				}
				if(hit.collider.gameObject == fixCrane){
					fixAnim.animation.Play();
					hit.collider.gameObject.SetActive(false);
					StartCoroutine("fixcran");
				}
				if(hit.collider.tag == "digger"){
					diggerIcon.SetActive(false);
						pizzaboy.SetActive(true);
						controls.SetActive(true);
						GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar");
			
				}

			} 
		}

		// Counting stops once the value drops below zero.
		if (timeToCompleteLevel >=0 && !isGamePaused) {
	
			timeToCompleteLevel -= Time.deltaTime;	
		}
		
		// isTimeOver makes sure the failed dialog is shown only once.
		if(timeToCompleteLevel < 0 && !isTimeOver ){
			GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
			isTimeOver = true;
			Time.timeScale = 0;
		}
		
		// Casting to int truncates toward zero, so 123.7 seconds left in a 300-second level shows
		// "123/300".
		timeTM.text = ((int)timeToCompleteLevel).ToString () + "/" +timeToCompleteLevels[Application.loadedLevel].ToString ();
	}
	/// <summary>
	/// Hides the fire button and shows its paused version for 9.5 seconds. WaitForSeconds uses
	/// scaled time, so pausing the game stretches the wait.
	/// </summary>
	IEnumerator tankfiree()
	{
		fire.SetActive (false);
		firepause.SetActive (true);
		yield return new WaitForSeconds (9.5f);
		fire.SetActive (true);
		firepause.SetActive (false);
	}
	IEnumerator fixcran()
	{
		// Waits while the fix animation plays, then shows the fixed crane in its place.
		while(fixAnim.animation.isPlaying)
		{
			yield return null;
		}
		fixAnim.SetActive (false);
		mycrane.SetActive (true);
	}
	/// <summary>
	/// Waits t seconds of scaled time, then shows the times-up dialog on the main camera.
	/// </summary>
	IEnumerator Delay(float t)
	{
		yield return new WaitForSeconds(t);
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_TimesUp();
		
	}
}
