// Plain stand-in of the Google Analytics manager, an analytics service that is not rebuilt: it
// logs each event and keeps the last one.
using UnityEngine;

public enum EventCategory { LevelPassed, LevelFail }

public class GoogleAnalyticManager : MonoBehaviour
{
	public string lastEvent;

	public void ReportEvent (EventCategory category, string action)
	{
		lastEvent = category + ": " + action;
		Debug.Log ("Analytics " + lastEvent);
	}
}
