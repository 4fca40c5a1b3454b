/*
 * Logs a test message on start and quits the application when Escape is pressed.
 */
using UnityEngine;

public class testttt : MonoBehaviour
{
	// Use this for initialization
	void Start () {
		print("asdfasdf");
	}

	    void Update () {
	        if ( Input.GetKeyDown(KeyCode.Escape) ) {
					 Application.Quit();
			}
	}
	
}
