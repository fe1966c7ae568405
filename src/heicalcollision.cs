using UnityEngine;
using System.Collections;

/// <summary>
/// Sits on the vehicle: when the walking character (tagged Player) reaches it, the digger icon hides
/// and pizzaboy is set; TimeController then puts the driver in and clears the flag.
/// </summary>
public class heicalcollision : MonoBehaviour {

	public static bool pizzaboy;
	public GameObject diggerIcon;

	void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.tag=="Player")
		{
			diggerIcon.SetActive(false);
			pizzaboy=true;
		}
	}
}
