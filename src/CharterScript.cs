using UnityEngine;
using System.Collections;

/// <summary>
/// Drives an enemy tank round its patrol path, point after point; the tankdistance scripts switch it
/// off while the player is within 60 units.
/// </summary>
public class CharterScript : MonoBehaviour {

	public Transform[] path;
	public float speed = 2f;
	int point;

	void Update () {
		transform.position = Vector3.MoveTowards(transform.position, path[point].position, speed*Time.deltaTime);
		if(Vector3.Distance(transform.position, path[point].position) == 0)
		{
			point = (point+1) % path.Length;
		}
		transform.LookAt(path[point]);
	}
}
