/*
 * Handles a third enemy, held in its tank2 field, which is damaged through sphereray.countertank4
 * and signalled by enemyclone4.hittank. Within 60 units of the player's tank it stops
 * CharterScript, faces the target and, when no shot is active, spawns firemissile at tank2cube.
 * That missile homes at speed2 until a 20-second attackdelay2 timer allows another. Hits on the
 * player recolour the next pip, indexed by the total of all tankdistance counters, and a total of
 * six triggers lvlfailed. Damage states 1 to 3 clear the enemy's markers, and state 3 also stops
 * it, hides its arrow and shows fire.
 */
using UnityEngine;
using System.Collections;

public class tankdistance4 : MonoBehaviour 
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
	/// These are per-class static latches, so several instances share one set and only the first
	/// blast of each state sounds.
	/// </summary>
	public static bool sound2 = true;
	public static bool sound3 = true;
	void Start () {
		
	counter=0;
	sound1 = true;
	sound2 = true;
	sound3 = true;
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
	void Update () {
		
	// At a summed count of 6, a new lvlfailed coroutine starts on every frame this holds.
	if(counterdisplay==6)
		{
			StartCoroutine(lvlfailed());
		}
		if(countercheck&& counterdisplay<=6)
		{
			// The sum is formed before counter++, so it equals the hits recorded so far. With
			// totals 2 elsewhere and 1 here, index 3 hides lifegreen[3]. Both arrays need an entry
			// for every index the sum can reach.
			counterdisplay  = tankdistance.counter+tankdistance3.counter+tankdistance5.counter+tankdistance6.counter+counter;
			lifegreen[counterdisplay].SetActive(false);
			red[counterdisplay].SetActive(true);
			audio.clip = blast;
			audio.PlayOneShot(blast);
			counter++;
			print ("asas"+counterdisplay);
			countercheck = false;
		}
		// This is seen after the pip block in the same Update, so the pip update lands on the
		// following frame.
		if(enemyclone4.hittank)
		{
			Destroy(clone2, 0.0f);
			countercheck = true;
			enemyclone4.hittank=false;
		}
		
		if(checker2)
		{
			
			float step = speed2 * Time.deltaTime;
			if(!stopclone2)
			{
				// Homing stops early if stopclone2 is set; otherwise the missile advances by at
				// most speed2 times deltaTime each frame.
				clone2.transform.position = Vector3.MoveTowards(clone2.transform.position,tank.transform.position,step);
			}
			checker = false;
		}	
		
		
		// Reached one frame after the range check set checker; the previous missile is destroyed
		// before a new one spawns.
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
			// Only damage levels 0 to 2 let the enemy aim and shoot.
			if(sphereray.countertank4>=0 && sphereray.countertank4<3)
			{
				tank2.transform.LookAt(tank.transform.position);
				

				if(!checker2)
				{
		
					checker = true;
					StartCoroutine(attackdelay2());
				}
			}
		}
		
		else
		{
			// Being farther than 60 units restores movement only while damage is below 3.
			if(dis2>60 && sphereray.countertank4>=0 && sphereray.countertank4<3)
			{
				tank2.transform.GetComponent<CharterScript>().enabled= true;
			}
		}
		
		if(sphereray.countertank4==1)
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
		else if(sphereray.countertank4==2)
		{
			
			if(sound2)
			{
			audio.clip = blast;
			audio.PlayOneShot(blast);
			sound2=false;
			}
			lifegreen2 = tank2.transform.GetChild(2).gameObject;
			lifegreen2.SetActive(false);
			// Arming counterincrement here is what lets state 3 add exactly one to enemycounter.
			counterincrement=true;
			
		}
		
		else if(sphereray.countertank4==3)
		{
			
			if(sound3)
			{
			audio.clip = blast;
			audio.PlayOneShot(blast);
			sound3=false;
			}
			// Child order matters: 3 is the last life marker, 0 smoke, 5 fire and 6 the arrow.
			lifegreen3 = tank2.transform.GetChild(3).gameObject;
			smoke = tank2.transform.GetChild(0).gameObject;
			lifegreen3.SetActive(false);
			smoke.SetActive(false);
			fire = tank2.transform.GetChild(5).gameObject;
			arrow = tank2.transform.GetChild(6).gameObject;
			tank2.GetComponent<CharterScript>().enabled = false;
			
			// The first frame at damage 3 consumes the flag, so enemycounter rises and is printed
			// once.
			if(counterincrement)
			{
				enemycounter++;
				print ("tank4"+enemycounter);
				fire.SetActive(true);
				arrow.SetActive(false);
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
	/// After a one-second wait, shows the failure dialog through GameDialogs, sets
	/// TimeController.isTimeOver and pauses by setting timeScale to 0.
	/// </summary>
	IEnumerator lvlfailed()
	{
		yield return new WaitForSeconds(1);
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
		TimeController.isTimeOver = true;
		Time.timeScale = 0;
	}

}
