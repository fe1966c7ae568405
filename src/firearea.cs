/*
 * Fires at whatever the player left-clicks: a hit through cam on anything not tagged ground or
 * extra, once the cooldown allows, spawns the fire prefab at the dragon mouth, and later frames
 * steer it toward the clicked object; each frame also shows the static counter.
 */
using UnityEngine;

public class firearea : MonoBehaviour
{
		public float firerate = 1f;
		private float nextfire;
		public Camera cam;
		public GameObject fire;
		RaycastHit hit;
		Ray ray;
		public GameObject clone;
		public GameObject dragonMouthPosition;

		public static int counter = 0;
		
		public float speed = 5;
		public float speed2 = 50;
		bool check = false;
		public GameObject cube3;
		public GameObject cube2;
		public GameObject cube1;
		public GameObject groundBase;
		public GameObject touch;
		public TextMesh count;
		
		private float step;
		
		public GameObject tankmouth;
		void Start ()
		{
				check = false;
				counter = 0;
		}
		
		void Update ()
		{
		
		
				int x = Screen.width / 2;
				int y = Screen.height / 2;
				
				ray = camera.ScreenPointToRay (new Vector3 (x, y));
				Debug.DrawRay (ray.origin, ray.direction * 1000, Color.yellow);
				if (Physics.Raycast (ray, out hit)) 
				{
				}
				
				count.text = counter.ToString ();
				
		
				if (check) {
						step = speed2;
						// MoveTowards caps movement at speed2 units per frame, not per second, and
						// never overshoots the target.
						clone.transform.position = Vector3.MoveTowards (clone.transform.position, touch.collider.transform.position, step);
				}
		

		
				ray = cam.ScreenPointToRay (Input.mousePosition);
				if (Input.GetMouseButtonDown (0))
				{
						if (Physics.Raycast (ray, out hit)) 
						{
								if (hit.collider.tag != "ground" && hit.collider.tag != "extra" && Time.time > nextfire) 
								{
										touch = hit.collider.gameObject;
										tankmouth.transform.LookAt(touch.transform);
										// With firerate 1, a shot at Time.time 4.2 blocks the next
										// until after 5.2.
										nextfire = Time.time + firerate;
										clone = Instantiate (fire,dragonMouthPosition.transform.position, transform.rotation)as GameObject;
										// Keeps the new projectile from colliding with the
										// shooter's root at spawn.
										Physics.IgnoreCollision (clone.collider, dragonMouthPosition.transform.root.collider);
										check = true;
								}
				   }
				}
		}
}
