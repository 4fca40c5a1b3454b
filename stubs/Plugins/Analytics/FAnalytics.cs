/*
 * Stands in for the game's analytics bridge (FAnalytics). The analytics service cannot be had here,
 * so each event only goes to the log.
 */
using UnityEngine;

public class FAnalytics : MonoBehaviour
{
	public void LogEvent(string name, int value)
	{
		Debug.Log("FAnalytics: " + name + " " + value);
	}
}
