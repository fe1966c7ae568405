using UnityEngine;
using System.Collections;

/// <summary>
/// Ends the level shortly after this wooden piece touches the ground.
/// </summary>
public class woodcol : MonoBehaviour {
#region Cameras
	Camera cam;
	bool adShown;
#endregion
	// Use this for initialization
	void Start () {
		cam=GameObject.FindWithTag("MainCamera").camera;
		adShown=false;
	}
	
	// Update is called once per frame
	void Update () {

		
	}
	void OnCollisionEnter(Collision col)
	{
		if(col.collider.tag=="ground")
		{
			StartCoroutine("anim");
		}
	}
	IEnumerator anim()
	{
		yield return new WaitForSeconds(0.5f);
		// Setting timeScale to 0 pauses physics, but this coroutine already waited before setting
		// it.
		Time.timeScale=0;
		Debug.Log("level failed");
		cam.GetComponent<GameDialogs>().Dia_Failed();
		// adShown makes sure the ad is shown at most once per collision sequence.
		if(adShown==false)
		{
			AdNetwork.showChartboost("Default");
			adShown=true;
		}
	}
}
