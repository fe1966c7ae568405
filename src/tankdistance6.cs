/*
 * Drives the enemy tank2 watched through sphereray.countertank6: inside 60 units of tank it halts
 * its CharterScript, turns toward tank and fires a firemissile from tank2cube that homes in each
 * frame, with the next shot allowed after attackdelay2's 20 seconds. When enemyclone6.hittank
 * reports a hit, the missile is removed and one life is marked lost using a total shared with the
 * other tankdistance classes; reaching 6 shows the failed dialog. Hit counts 1 to 3 hide health
 * children, play the blast and finally show the fire child.
 */
using UnityEngine;
using System.Collections;

public class tankdistance6 : MonoBehaviour {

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
		// Start clears these statics and every sphereray counter, including countertank6, because
		// static values persist into the next scene load.
		sound1=true;sound2=true;sound3=true;
		counter=0;
		counterdisplay=0;enemycounter=0;
		countercheck=false;
		checker=false;checker2=false;checker3=false;checkr3=false;
		stopclone2=false;stopclone3=false;
		sphereray.countertank2=0;sphereray.countertank3=0;sphereray.countertank4=0;sphereray.countertank5=0;sphereray.countertank6=0;
		counterincrement=false;
	}
	IEnumerator lvlfailed()
	{
		// lvlfailed waits one second, shows the failed dialog, flags the timer as over, then sets
		// timeScale to 0, which halts deltaTime-based movement.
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
			// Because counter increments after this sum, the index counts only earlier hits:
			// tankdistance5.counter 3 plus counter 0 and zero elsewhere gives 3, so lifegreen[3]
			// is hidden and red[3] shown.
			counterdisplay=tankdistance.counter+tankdistance4.counter+tankdistance3.counter+tankdistance5.counter+counter;
			lifegreen[counterdisplay].SetActive(false);
			red[counterdisplay].SetActive(true);
			counter++;
			print("asas"+counterdisplay);
			countercheck=false;
		}
		
		
		
		
		
		
		// Clearing hittank after use keeps one report from being counted on later frames.
		if(enemyclone6.hittank)
		{
			
			Destroy(clone2,0);
			countercheck=true;
			enemyclone6.hittank=false;
		}
			if(checker2)
		{
			
			
				
				float step=speed2*Time.deltaTime;
				if(!stopclone2)
				{
					clone2.transform.position=Vector3.MoveTowards(clone2.transform.position,tank.transform.position,step);
				}
				checker=false;		
		}
		// This block follows the checker2 block, so the request set by the range check is spawned
		// one frame later.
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
			if(sphereray.countertank6>=0&&sphereray.countertank6<3)
			{
				
				tank2.transform.LookAt(tank.transform.position);
				
				// checker2 is cleared only by attackdelay2, so a new shot waits 20 seconds even
				// after a hit.
				if(checker2==false)
				{
					checker=true;
					StartCoroutine("attackdelay2");
				}
			}

			
		}
		else if(dis2>60f&&sphereray.countertank6>=0&&sphereray.countertank6<3)
		{
			
			
			
			tank2.transform.GetComponent<CharterScript>().enabled=true;
		}
		
		// Each sound flag lets its blast play once although this count is rechecked every frame.
		if(sphereray.countertank6==1)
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
		else if(sphereray.countertank6==2)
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
		else if(sphereray.countertank6==3)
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
			// Set only while the count is 2, counterincrement lets enemycounter rise and the fire
			// show once when 3 is reached.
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
