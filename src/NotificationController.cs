using UnityEngine;
using System;

/// <summary>
/// The reminder that brings a player back: each visit to the main menu cancels the one pending and
/// sets a new one, reminderDelayHours ahead. Posting it is a device action, logged here.
/// </summary>
public class NotificationController : MonoBehaviour {

	private const string REMINDER_AT = "notification_reminderAt";

	private static NotificationController instance;

	public float reminderDelayHours = 24f;

	public static NotificationController Instance {
		get {
			if (instance == null) {
				GameObject go = new GameObject ("NotificationController");
				DontDestroyOnLoad (go);
				instance = go.AddComponent<NotificationController> ();
			}
			return instance;
		}
	}

	public void StartState () {
		if (PlayerPrefs.HasKey (REMINDER_AT)) {
			Debug.Log ("NotificationController: reminder for " + PlayerPrefs.GetString (REMINDER_AT) + " cancelled");
		}
		string at = DateTime.UtcNow.AddHours (reminderDelayHours).ToString ("u");
		PlayerPrefs.SetString (REMINDER_AT, at);
		Debug.Log ("NotificationController: reminder set for " + at);
	}
}
