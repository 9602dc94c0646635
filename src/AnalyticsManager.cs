using UnityEngine;
using Facebook.Unity;
using System.Collections.Generic;

public class AnalyticsManager : MonoBehaviour {

	/// <summary>
	/// Set in Awake, so it is ready before any Start runs.
	/// </summary>
	public static AnalyticsManager AM;

	void Awake ()
	{
		AM = this;
		print ("AnalyticsManager Awake");
	}

	// Use this for initialization
	void Start () 
	{
		// start facebook 
		FB.Init(OnInitComplete, OnHideUnity);
		// activate swrve push notification
		SwrveComponent.Instance.Config.PushNotificationEnabled = true;
	}

	/// <summary>
	/// Sends only the event name, with no payload.
	/// </summary>
	public void SendEvent(string eventName)
	{
		// just want to use the name no subCategory or payloads
		SwrveComponent.Instance.SDK.NamedEvent(eventName);
	}

	public void StartSwrvePushNotifications ()
	{
		print ("StartSwrvePushNotifications");
		// add the hashset of events
		HashSet<string> swrve_N_Events = new HashSet<string>();
		// set the events required for push
		SwrveComponent.Instance.Config.PushNotificationEvents = swrve_N_Events;

		SwrveComponent.Instance.SDK.NamedEvent("Swrve.push_notification_permission");
	}
	
	// called once facebook has finished initializing
	private void OnInitComplete()
	{	
		
		print("Success - Check logk for details");
		print ("OnInitComplete Called");
	}
	
	
	private void OnHideUnity(bool isGameShown)
	{
		print("Success - Check logk for details");
		print("Is game shown: " + isGameShown);
	}


	void OnApplicationPause(bool pauseStatus)
	{
	}
}
