using UnityEngine;
using System.Collections;

/// <summary>
/// Sits on the main camera. SetTar, sent when the driver gets in, makes the camera follow its target
/// at the offset it had then: position only, so taps and shots keep their aim.
/// </summary>
public class CameraFollow : MonoBehaviour {

	public Transform target;
	Vector3 offset;
	bool follow;

	void SetTar () {
		offset = transform.position - target.position;
		follow = true;
	}

	void Update () {
		if(follow)
		{
			transform.position = target.position + offset;
		}
	}
}
