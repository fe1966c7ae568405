using UnityEngine;
using System.Collections;

/// <summary>
/// The missile that tankdistance3 fires: its front ray flags hittank when it reaches the player
/// ("tank1"), and stops the missile.
/// </summary>
public class enemyclone3 : MonoBehaviour {
	
	RaycastHit hit;
	public static bool hittank;
	public GameObject chunks;
	public GameObject clone;
	public Vector3 frontoffSets;

	void Start() 
	{
		hittank= false;
	}

	void Update () 
	{
		Vector3 fwd = transform.TransformDirection (Vector3.forward*10);
		if(Physics.Raycast(transform.position+frontoffSets,fwd,out hit, 2 ))
		{
			if(hit.collider.name=="tank1")
			{
				clone=Instantiate(chunks, hit.collider.transform.position, transform.rotation)as GameObject;
				tankdistance3.stopclone2= true;
				hittank=true;
			}
		}
	}
}
