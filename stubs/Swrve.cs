// Stand-in for the analytics and push-notification SDK's engine component: SwrveComponent.Instance
// holds a push configuration, and SDK.NamedEvent reports each event it is asked to send. Nothing
// is sent anywhere and no events are kept here (Engine.Asked keeps the reports).
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The SDK's single component, made on first use.
/// </summary>
public class SwrveComponent
{
	private static SwrveComponent sInstance;

	public SwrveConfig Config = new SwrveConfig();

	public SwrveSDK SDK = new SwrveSDK();

	static SwrveComponent()
	{
		// A new run of the app (Engine.Reset) gets a new component with a fresh configuration.
		Engine.OnReset += () => sInstance = null;
	}

	public static SwrveComponent Instance
	{
		get
		{
			if (sInstance == null)
			{
				sInstance = new SwrveComponent();
			}
			return sInstance;
		}
	}
}

/// <summary>
/// Push-notification settings, held as values.
/// </summary>
public class SwrveConfig
{
	public bool PushNotificationEnabled;

	public HashSet<string> PushNotificationEvents = new HashSet<string>();
}

/// <summary>
/// Sends events: here, reports them.
/// </summary>
public class SwrveSDK
{
	public void NamedEvent(string name)
	{
		Engine.Report("analytics event: " + name);
	}
}
