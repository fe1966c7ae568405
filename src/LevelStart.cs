/*
 * Shortly after the scene starts, hides the message dialog and turns on the pause object's click
 * collider and the camera's time controller; each frame also casts a ray from the mouse position.
 */
using UnityEngine;
using System.Collections;

public class LevelStart : MonoBehaviour
{
    public GameObject MessageDialog;
    public GameObject LevelStartButton;
    public GameObject Loading;
    public GameObject pizzaWalkChar;
    public Camera cam;
    public GameObject personwalk;
    public GameObject person2;
    public GameObject bull1;
    public GameObject bull2;
    RaycastHit hit;
    Ray ray;

    void Start()
    {
        // Started by name, so the string must match the coroutine's method name exactly.
        StartCoroutine("levelStart");

    }

    void Update()
    {
        ray = cam.ScreenPointToRay(Input.mousePosition);
        if (Input.GetMouseButtonDown(0))
        {
            if (Physics.Raycast(ray, out hit) && hit.collider.gameObject == LevelStartButton)
            {
            }
        }
    }

    IEnumerator levelStart()
    {
        // Waits 0.03 seconds of scaled game time before making the changes.
        yield return new WaitForSeconds(.03f);
        MessageDialog.SetActive(false);
        // Requires an active object tagged "pause" with a BoxCollider; otherwise this line throws.
        GameObject.FindWithTag("pause").GetComponent<BoxCollider>().enabled = true;
        GameObject.FindWithTag("MainCamera").GetComponent<TimeController>().enabled = true;
    }
}
