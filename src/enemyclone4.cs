/*
 * Each frame casts a short forward ray and, on first touching a collider named tank1, spawns the
 * chunks prefab there and sets static flags that other scripts read, including
 * tankdistance4.stopclone2; because the flags are static, every instance shares them and each
 * Start resets them.
 */
using UnityEngine;
using System.Collections;

public class enemyclone4 : MonoBehaviour {
	
	public static bool chunksstop= false;
	RaycastHit hit;
	RaycastHit lefthit;
	RaycastHit ritehit;
	RaycastHit backhit;
	Ray ray;
	public static bool hittank;
	public static bool blast;
	public static bool blast2;
	public GameObject chunks;
	public GameObject clone;
	private Vector3 tank1;
	public Vector3 frontoffSets;
	public Vector3 leftoffSets;
	public Vector3 riteoffSets;
	public Vector3 backoffSets;
	public static int countertank2;
	public static int countertank3;
	public static int countertank4;
	public static int countertank5;
	
	void Start() 
	{
		blast2= false;
		countertank2=0;
		blast= false;
		chunksstop= false;
		hittank= false;
	}

	void Update () 
	{
		Vector3 fwd = transform.TransformDirection (Vector3.forward*10);
		Debug.DrawRay (transform.position+frontoffSets,fwd ,Color.red);
		// The drawn ray is 10 units long, but detection stops at 2 units from the offset origin.
		if(Physics.Raycast(transform.position+frontoffSets,fwd,out hit, 2 ))
		{
			print("sssss"+hit.collider.name);
			// Matches by exact name, once for each missile.
			if(!chunksstop && hit.collider.name=="tank1")
			{
				chunksstop=true;
				clone=Instantiate(chunks, hit.collider.transform.position, transform.rotation)as GameObject;
				tankdistance4.stopclone2= true;
				hittank=true;
			}
		}
	}
	IEnumerator blastdelay()
	{
		// Holds blast2 true for 3 seconds, then clears it.
		blast2= true;
		yield return new WaitForSeconds(3);
		blast2= false;
	}
}
