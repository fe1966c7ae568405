using UnityEngine;
using System.Collections;

/// <summary>
/// The missile that tankdistance fires: its front ray flags hittank once when it reaches the player
/// ("tank1"), and stops the missile.
/// </summary>
public class enemyclone : MonoBehaviour {
	
	public static bool chunksstop= false;
	RaycastHit hit;
	public static bool hittank;
	public GameObject chunks;
	public GameObject clone;
	public Vector3 frontoffSets;

	void Start() 
	{
		chunksstop= false;
		hittank= false;
	}

	void Update () 
	{
		Vector3 fwd = transform.TransformDirection (Vector3.forward*10);
		if(Physics.Raycast(transform.position+frontoffSets,fwd,out hit, 2 ))
		{
			if(!chunksstop && hit.collider.name=="tank1")
			{
				chunksstop=true;
				clone=Instantiate(chunks, hit.collider.transform.position, transform.rotation)as GameObject;
				tankdistance.stopclone2= true;
				hittank=true;
			}
		}
	}
}
