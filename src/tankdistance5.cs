/*
 * Within 60 units of tank, tank2 stops its CharterScript, faces tank and, when no missile is in
 * flight, spawns one at tank2cube that moves toward tank each frame. A hit reported by
 * enemyclone5.hittank destroys the missile and marks a life lost in lifegreen and red, using a
 * total shared with the other tankdistance classes; a total of 6 starts lvlfailed.
 * sphereray.countertank5, from 1 to 3, drives tank2's health children, blast sound and destroyed
 * state.
 */
using UnityEngine;
using System.Collections;

public class tankdistance5 : MonoBehaviour {

	public GameObject tank;
	public float firerate=1f;
	private float nextfire=1f;
	public float speed=1f;
	public static float dis2,dis3;
	public float speed2=2f;
	public GameObject[] lifegreen;
	public GameObject[] red;
	public GameObject lifegreen1,lifegreen2,lifegreen3,lifered;
	public GameObject tank2,fire;
	public GameObject tank2cube;
	public GameObject clone2;
	public GameObject firemissile;
	public GameObject cube;
	public GameObject smoke,arrow;
	public AudioClip blast;
	public bool checker,checker2;
	private bool checker3,checkr3,countercheck;
	public static bool sound1=true,sound2=true,sound3=true;
	public static int counter,counterdisplay,enemycounter;
	public TextMesh count;
	public static bool  stopclone2,stopclone3,counterincrement;
	
	// Use this for initialization
	void Start () {
		// Static fields keep their values across scene loads, so Start resets them and the shared
		// sphereray counters before play.
		counter=0;sound1=true;sound2=true;sound3=true;
		counterdisplay=0;enemycounter=0;
		countercheck=false;
		checker=false;checker2=false;checker3=false;checkr3=false;
		stopclone2=false;stopclone3=false;
		sphereray.countertank2=0;sphereray.countertank3=0;sphereray.countertank4=0;sphereray.countertank5=0;
		counterincrement=false;
	}
	IEnumerator lvlfailed()
	{
		yield return new WaitForSeconds(1f);
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
		TimeController.isTimeOver=true;
		Time.timeScale=0f;
	}
	// Update is called once per frame
	void Update () {
		if(counterdisplay==6)
		{
			StartCoroutine("lvlfailed");
		}
		if(countercheck==true&&counterdisplay<=6)
		{
			// The total is summed before counter++, so it indexes this hit by the number of
			// earlier ones: tankdistance.counter 2, tankdistance4.counter 1 and counter 1 give 4,
			// hiding lifegreen[4] and showing red[4].
			counterdisplay=tankdistance.counter+tankdistance4.counter+tankdistance3.counter+tankdistance6.counter+counter;
			lifegreen[counterdisplay].SetActive(false);
			red[counterdisplay].SetActive(true);
			counter++;
			print("asas"+counterdisplay);
			countercheck=false;
		}
		
		
		
		
		
		
		if(enemyclone5.hittank)
		{
			
			Destroy(clone2,0);
			countercheck=true;
			enemyclone5.hittank=false;
		}
			if(checker2)
		{
			
			
				
				float some=speed2*Time.deltaTime;
				if(!stopclone2)
				{
					clone2.transform.position=Vector3.MoveTowards(clone2.transform.position,tank.transform.position,some);
				}
				checker=false;		
		}
		// Runs after the checker2 block, so a shot requested by the range check below spawns on
		// the next frame and replaces any previous clone2.
		if(checker)
		{	
			
				
				Destroy(clone2,0);
				clone2=(GameObject)Instantiate(firemissile,tank2cube.transform.position,transform.rotation);
				checker2=true;
				checker=false;
		}
		
		
		dis2=Vector3.Distance(tank2.transform.position,tank.transform.position);
		if(dis2<=60f)
		{
			tank2.transform.GetComponent<CharterScript>().enabled=false;
			if(sphereray.countertank5>=0&&sphereray.countertank5<3)
			{
				
				tank2.transform.LookAt(tank.transform.position);
				
				// checker2 stays true from spawn until attackdelay2 ends, so tank2 fires at most
				// once per 20 seconds.
				if(checker2==false)
				{
					checker=true;
					StartCoroutine("attackdelay2");
				}
			}

			
		}
		else if(dis2>60f&&sphereray.countertank5>=0&&sphereray.countertank5<3)
		{
			
			
			
			tank2.transform.GetComponent<CharterScript>().enabled=true;
		}
		
		// Update sees the same count every frame, so sound1 to sound3 let each blast play once.
		if(sphereray.countertank5==1)
		{
			if(sound1)
			{
				audio.clip=blast;
				audio.PlayOneShot(blast);
				sound1=false;
			}
			lifegreen1=tank2.transform.GetChild(1).gameObject;
			lifegreen1.SetActive(false);
		}
		else if(sphereray.countertank5==2)
		{
			if(sound2)
			{
				audio.clip=blast;
				audio.PlayOneShot(blast);
				sound2=false;
			}
			
			lifegreen2=tank2.transform.GetChild(2).gameObject;
			lifegreen2.SetActive(false);
			counterincrement=true;
		}
		else if(sphereray.countertank5==3)
		{
			if(sound3)
			{
				audio.clip=blast;
				audio.PlayOneShot(blast);
				sound3=false;
			}
			
			lifegreen3=tank2.transform.GetChild(3).gameObject;
			smoke=tank2.transform.GetChild(0).gameObject;
			lifegreen3.SetActive(false);
			smoke.SetActive(false);
			fire=tank2.transform.GetChild(5).gameObject;
			arrow=tank2.transform.GetChild(6).gameObject;
			tank2.GetComponent<CharterScript>().enabled=false;
			// counterincrement is set only on a frame where the count is 2, so enemycounter rises
			// once, and only if such a frame was seen.
			if(counterincrement==true)
			{enemycounter++;
				fire.SetActive(true);
				arrow.SetActive(false);
				counterincrement=false;
			}
		}
	}
	IEnumerator attackdelay2()
	{
		yield return new WaitForSeconds(20f);
		stopclone2=false;
		checker2=false;
	
	}
}
