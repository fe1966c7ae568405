/*
 * Drives one enemy (the tank2 field) against the player's tank and tracks the player's life pips.
 * Within 60 units the enemy halts its CharterScript, faces the player and, if no missile is in
 * flight, fires firemissile from tank2cube. The missile homes at speed2 until the 20-second
 * attackdelay2 timer frees the next shot. A set enemyclone.hittank destroys the missile, and on
 * the next frame the next green pip turns red, indexed by the summed counters of the tankdistance
 * classes; at six, lvlfailed runs. sphereray.countertank2 values 1 to 3 strip the enemy's life
 * markers and, at 3, disable it and show fire.
 */
using UnityEngine;
using System.Collections;

public class tankdistance : MonoBehaviour 
{
	
	public GameObject tank;
	public static float dis2;
	public static float dis3;
	public GameObject[]lifegreen;
	public GameObject[] red;
	public GameObject lifegreen1;
	public GameObject lifegreen2;
	public GameObject lifegreen3;
	public GameObject lifered;
	public GameObject tank2;
	public GameObject fire;
	public float firerate=1f;
	private float nextfire=1f;
	public GameObject tank2cube;
	
	public GameObject clone2;
	
	public GameObject firemissile;
	public GameObject cube;
	public GameObject smoke;
	public GameObject smoke2;
	public GameObject arrow;
	
	public bool checker;
	public bool checker2;
	bool checker3;
	bool checkr3;
	public float speed = 1.0f;
	public float speed2 = 2.0f;
	bool countercheck;
	public static int counter;
	public static int counterdisplay;
	public static int enemycounter;
	public TextMesh count;
	
	public static bool stopclone2;
	public	static bool stopclone3;
	
	public AudioClip blast;
	
	public static bool counterincrement;
	// Use this for initialization
	public static bool sound1 = true;
	/// <summary>
	/// These are static one-shot latches shared by every instance of this class, so each blast
	/// plays once until Start resets them.
	/// </summary>
	public static bool sound2 = true;
	public static bool sound3 = true;
	void Start () 
	{
		sound1 = true;
		sound2 = true;
		sound3 = true;
		counter=0;
		count.text = "0";
		counterdisplay=0;
		enemycounter=0;
		countercheck=false;
		
		checker=false;
		checker2=false;
		checker3=false;
		checkr3=false;
		
		stopclone2 = false;
		stopclone3 =false;
		
		sphereray.countertank2=0;
		sphereray.countertank3=0;
		sphereray.countertank4=0;
		sphereray.countertank5=0;		
		counterincrement=false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// While counterdisplay stays 6, every frame starts another lvlfailed coroutine.
		if(counterdisplay==6)
		{
			StartCoroutine(lvlfailed());
		}
		if(countercheck && counterdisplay<=6)
		{
			// The sum is taken before this class's own counter rises. Example:
			// tankdistance.counter 1, tankdistance3.counter 2, others 0 gives 3, so lifegreen[3]
			// hides, red[3] shows, and counter becomes 2.
			counterdisplay  = counter+tankdistance3.counter+tankdistance4.counter+tankdistance5.counter+tankdistance6.counter;
			lifegreen[counterdisplay].SetActive(false);
			red[counterdisplay].SetActive(true);
			audio.clip = blast;
			audio.PlayOneShot(blast);
			counter++;
			print ("asas"+counterdisplay);
			countercheck = false;
		}
		// This check runs after the pip block, so the pip changes one frame later. Clearing
		// hittank stops a single hit from counting twice.
		if(enemyclone.hittank)
		{
			Destroy(clone2, 0.0f);
			countercheck = true;
			enemyclone.hittank=false;
		}
		
		if(checker2)
		{
			
			float step = speed2 * Time.deltaTime;
			if(!stopclone2)
			{
				// MoveTowards never overshoots; with speed2 = 2 the missile covers at most 40
				// units before attackdelay2 clears checker2.
				clone2.transform.position = Vector3.MoveTowards(clone2.transform.position,tank.transform.position,step);
			}
			checker = false;
		}	
		
		
		
		// checker was set by the range check on an earlier frame. Destroying the old clone2 first
		// keeps at most one missile per enemy.
		if(checker)
		{
	
			
			
			Destroy(clone2, 0.0f);
			clone2 = Instantiate(firemissile, tank2cube.transform.position, transform.rotation)as GameObject;
			
			
			checker2 = true;
			checker = false;
			
			
		}
			
		
		
		
		dis2 = Vector3.Distance(tank2.transform.position,tank.transform.position);
	
		if(dis2<=60)
		{
			tank2.transform.GetComponent<CharterScript>().enabled= false;
			if(sphereray.countertank2>=0 && sphereray.countertank2<3)
			{
				tank2.transform.LookAt(tank.transform.position);
			

				// checker2 stays true from launch until attackdelay2 ends, so each shot starts
				// exactly one timer.
				if(!checker2)
				{
		
					checker = true;
					StartCoroutine(attackdelay2());
				}
			}
		}
		
		else
		{ 
			// Once countertank2 reaches 3, neither branch re-enables CharterScript, so a wrecked
			// enemy stays put.
			if(dis2>60 && sphereray.countertank2>=0 && sphereray.countertank2<3)
			{
				tank2.transform.GetComponent<CharterScript>().enabled= true;
			}
		}
		
		// This relies on child order: 1 to 3 are life markers, 0 is smoke, 5 is fire and 6 is the
		// arrow. State 2 arms counterincrement so that state 3 adds to enemycounter once.
		if(sphereray.countertank2==1)
		{
			if(sound1)
			{
			audio.clip = blast;
			audio.PlayOneShot(blast);
			sound1=false;
			}
			lifegreen1 = tank2.transform.GetChild(1).gameObject;
			lifegreen1.SetActive(false);
		}
		else if(sphereray.countertank2==2)
		{
			
			if(sound2)
			{
			audio.clip = blast;
			audio.PlayOneShot(blast);
			sound2=false;
			}
			lifegreen2 = tank2.transform.GetChild(2).gameObject;
			lifegreen2.SetActive(false);
			counterincrement=true;
			
		}
		
		else if(sphereray.countertank2==3)
		{
			
			if(sound3)
			{
			audio.clip = blast;
			audio.PlayOneShot(blast);
			sound3=false;
			}
			lifegreen3 = tank2.transform.GetChild(3).gameObject;
			smoke = tank2.transform.GetChild(0).gameObject;
			lifegreen3.SetActive(false);
			smoke.SetActive(false);
			fire = tank2.transform.GetChild(5).gameObject;
			arrow = tank2.transform.GetChild(6).gameObject;
			tank2.GetComponent<CharterScript>().enabled = false;
			
			if(counterincrement)
			{
				enemycounter++;
				arrow.SetActive(false);
				fire.SetActive(true);
				counterincrement=false;
			}
			
		}

	}
	
	IEnumerator attackdelay2()
	{
		yield return new WaitForSeconds(20.0f);
		stopclone2=false;
		checker2=false;
		
	}
	/// <summary>
	/// After one second, shows the failure dialog through the MainCamera-tagged object's
	/// GameDialogs, flags TimeController time-over and sets timeScale to 0, which stops
	/// deltaTime-driven homing.
	/// </summary>
	IEnumerator lvlfailed()
	{
		yield return new WaitForSeconds(1);
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
		TimeController.isTimeOver = true;
		Time.timeScale = 0;
	}
}
