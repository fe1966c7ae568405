/*
 * Each frame, casts four rays, each 2 units long, from offset points around this object: front,
 * back, left and right. It turns the first qualifying contact into damage bookkeeping. A contact
 * counts when the static chunksstop latch is clear and the collider's tag is neither "ground" nor
 * "extra". It then sets the latch, and the front and left rays also spawn the chunks prefab.
 * Matching collider names bump public static tallies that the tankdistance scripts read as enemy
 * damage levels. Because the rays run in the fixed order front, back, left, right, the earliest
 * side in that order wins within a frame.
 */
using UnityEngine;

public class sphereray : MonoBehaviour 
{
	
	/// <summary>
	/// Each direction keeps its own RaycastHit, which Physics.Raycast overwrites on every frame
	/// that it hits something.
	/// </summary>
	RaycastHit hit;
	RaycastHit lefthit;
	RaycastHit ritehit;
	RaycastHit backhit;
	Ray ray;
	/// <summary>
	/// Shared latch: once set by a hit from any side, no side registers another hit until
	/// something resets it; Start sets it to false.
	/// </summary>
	public static bool chunksstop;
	public GameObject lifegreen1;
	public GameObject lifegreen2;
	public GameObject lifegreen3;
	public GameObject lifered;
	public GameObject round;
	public GameObject chunks;
	public GameObject clone;
	public GameObject smoke;
	public GameObject tank2;
	public GameObject tank3;
	public GameObject tank4;
	/// <summary>
	/// These are world-space offsets added unrotated to transform.position to place each ray's
	/// origin. They do not turn with the object, while the ray directions do.
	/// </summary>
	public Vector3 frontoffSets;
	public Vector3 leftoffSets;
	public Vector3 riteoffSets;
	public Vector3 backoffSets;
	/// <summary>
	/// Tallies are keyed by exact collider name, and each registered hit adds one. tankdistance,
	/// tankdistance3 and tankdistance4 treat countertank2, countertank3 and countertank4 as damage
	/// levels 1 to 3, and their Start methods zero countertank2 through countertank5.
	/// </summary>
	public static int countertank2;
	public static int countertank3;
	public static int countertank4;
	public static int countertank5;
	public static int countertank6;
	public static int enemy1;
	public static int enemy2;
	public static int enemy3;
	public static int enemy4;
	public static int enemy5;
	
	
	// Use this for initialization
	void Start () 
	{
		chunksstop=false;
	
	
	}
	
	// Update is called once per frame
	void Update () 
	{ 
	
	
	//hit from front side
		
		Vector3 frontdir = transform.TransformDirection(Vector3.forward);
		// TransformDirection turned local forward into world space, so the ray follows the
		// object's facing. DrawRay shows a unit-length line, not the 2-unit cast length.
		Debug.DrawRay(transform.position+frontoffSets, frontdir, Color.red);
		// Anything within 2 units is printed, even ground, before the filter below decides whether
		// it counts.
		if(Physics.Raycast(transform.position+frontoffSets,frontdir,out hit,2))
		{
			print ("sssss"+hit.collider.name);
			// The latch is tested first, so once any side has registered a hit, later contacts are
			// printed but reach neither the tag checks nor the counters.
			if(!chunksstop && (hit.collider.tag != "ground") && (hit.collider.tag != "extra"))
			{
				// Chunks appear at the struck object's transform position rather than at
				// hit.point, and take this object's rotation. Each spawn overwrites clone.
				clone = Instantiate(chunks, hit.collider.transform.position, transform.rotation)as GameObject;
				print ("hittt");
				chunksstop=true;
				
				if(hit.collider.tag=="tank")
				{
				 	// Child 0 of a tank-tagged collider is taken as its smoke effect and switched
				 	// on, so tank-tagged objects need at least one child.
				 	smoke = hit.collider.gameObject.transform.GetChild(0).gameObject;
					smoke.SetActive(true);
				}

				// These are independent exact-name checks. A name matching none of them still
				// spawns chunks and sets the latch without counting anything.
				if(hit.collider.name=="tank2")
				{
					countertank2++;
					print ("counter 2 "+countertank2);
				}
					
				if(hit.collider.name=="tank3")
				{
					countertank3++;
					print ("counter 3 "+countertank3);
				}
				if(hit.collider.name=="tank4")
				{
					countertank4++;
					print ("counter 4 "+countertank4);
				}
				if(hit.collider.name=="tank5")
				{
					countertank5++;
					print ("counter 5 "+countertank5);
				}
				if(hit.collider.name=="tank6")
				{
					countertank6++;
					print ("counter 6 "+countertank6);
				}
				if(hit.collider.name=="enemy1")
				{
					enemy1++;
					print ("enemy1 "+enemy1);
				}	
				if(hit.collider.name=="enemy2")
				{
					enemy2++;
					print ("enemy2 "+enemy2);
				}	
				if(hit.collider.name=="enemy3")
				{
					enemy3++;
					print ("enemy3 "+enemy3);
				}
				if(hit.collider.name=="enemy4")
				{
					enemy4++;
					print ("enemy4 "+enemy4);
				}
				if(hit.collider.name=="enemy5")
				{
					enemy5++;
					print ("enemy5 "+enemy5);
				}
			}
		}
	
	
		
 //hit from back side
		
		Vector3 backdir = transform.TransformDirection(Vector3.back);
		Debug.DrawRay(transform.position+backoffSets, backdir, Color.red);
		// The back ray runs after the front ray in the same frame. Example: front hits tank2 while
		// back hits tank3; the front sets the latch first, so only countertank2 rises.
		if(Physics.Raycast(transform.position+backoffSets,backdir,out backhit,2))
		{
			
			print ("sssss"+backhit.collider.name);
			if(!chunksstop && (backhit.collider.tag != "ground") && (backhit.collider.tag != "extra"))
			{
				print ("hittt");
				// A back hit spawns no chunks and counts only tank2 through tank6; enemy1 to
				// enemy5 rise only from the front ray.
				chunksstop=true;
				if(backhit.collider.tag=="tank")
				{
				}
				if(backhit.collider.name=="tank2")
				{
					countertank2++;
					print ("counter 2 "+countertank2);
				}
					
				if(backhit.collider.name=="tank3")
				{
					countertank3++;
					print ("counter 3 "+countertank3);
				}
				if(backhit.collider.name=="tank4")
				{
					countertank4++;
					print ("counter 4 "+countertank4);
				}
				if(backhit.collider.name=="tank5")
				{
					countertank5++;
					print ("counter 5 "+countertank5);
				}
				if(backhit.collider.name=="tank6")
				{
					countertank6++;
					print ("counter 6 "+countertank6);
				}
			}
		}
		
		
 //hit from left side
		
		Vector3 leftdir = transform.TransformDirection(Vector3.left);
		Debug.DrawRay(transform.position+leftoffSets, leftdir, Color.red);
		if(Physics.Raycast(transform.position+leftoffSets,leftdir,out lefthit,2))
		{
			
			print ("sssss"+lefthit.collider.name);
			
			
			if(!chunksstop && (lefthit.collider.tag != "ground") && (lefthit.collider.tag != "extra"))
			{
				// A left hit spawns chunks like the front ray does, but it counts only tank2
				// through tank6.
				clone = Instantiate(chunks, lefthit.collider.transform.position, transform.rotation)as GameObject;
				print ("hittt");
				chunksstop=true;
				if(lefthit.collider.tag=="tank")
				{
				}	
				if(lefthit.collider.name=="tank2")
				{
					countertank2++;
					print ("counter 2 "+countertank2);
				}
					
				if(lefthit.collider.name=="tank3")
				{
					countertank3++;
					print ("counter 3 "+countertank3);
				}
				if(lefthit.collider.name=="tank4")
				{
					countertank4++;
					print ("counter 4 "+countertank4);
				}
				if(lefthit.collider.name=="tank5")
				{
					countertank5++;
					print ("counter 5 "+countertank5);
				}
				if(lefthit.collider.name=="tank6")
				{
					countertank6++;
					print ("counter 6 "+countertank6);
				}
				}
		}
		
		
 //hit from rite side
		
		Vector3 ritedir = transform.TransformDirection(Vector3.right);
		Debug.DrawRay(transform.position+riteoffSets, ritedir, Color.red);
		if(Physics.Raycast(transform.position+riteoffSets,ritedir,out ritehit,2))
		{
			
			print ("sssss"+ritehit.collider.name);
			if(!chunksstop && (ritehit.collider.tag != "ground") && (ritehit.collider.tag != "extra"))
			{
				print ("hittt");
				// A right hit spawns no chunks; for a collider not tagged tank, its name is
				// printed again.
				chunksstop=true;
				if(ritehit.collider.tag=="tank")
				{
				}
				else{
				print (ritehit.collider.name);				
				}
				
				if(ritehit.collider.name=="tank2")
				{
					countertank2++;
					print ("counter 2 "+countertank2);
				}
					
				if(ritehit.collider.name=="tank3")
				{
					countertank3++;
					print ("counter 3 "+countertank3);
				}
				if(ritehit.collider.name=="tank4")
				{
					countertank4++;
					print ("counter 4 "+countertank4);
				}
				if(ritehit.collider.name=="tank5")
				{
					countertank5++;
					print ("counter 5 "+countertank5);
				}
				if(ritehit.collider.name=="tank6")
				{
					countertank6++;
					print ("counter 6 "+countertank6);
				}
				}
			}
		}
	
}
