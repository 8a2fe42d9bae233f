// Stand-ins for the outside services that the game calls: the ad service, analytics and push
// notifications. None is reached from here; each prints what it was asked for.
using UnityEngine;

/// <summary>The ad service: each call prints which ad was asked for, and none is shown.</summary>
public class AdsManager
{
	public static readonly AdsManager Instance = new AdsManager ();

	public void HeyzapUnityAdmob () { Debug.Log ("ad: HeyzapUnityAdmob"); }

	public void UnityHeyzapAdmob () { Debug.Log ("ad: UnityHeyzapAdmob"); }

	public void ShowInterstitial () { Debug.Log ("ad: interstitial"); }
}

/// <summary>Analytics: instance is set when its object wakes; screens are printed.</summary>
public class GoogleAnalytics : MonoBehaviour
{
	public static GoogleAnalytics instance;

	void Awake () { instance = this; }

	public void LogScreen (string title) { Debug.Log ("analytics: " + title); }
}

/// <summary>Push notifications: the init chain keeps the app id and the handler; no notification ever arrives.</summary>
public static class OneSignal
{
	public enum OSInFocusDisplayOption { None, InAppAlert, Notification }

	public delegate void NotificationOpened (OSNotificationOpenedResult result);

	public static OSInFocusDisplayOption inFocusDisplayType;
	static string appId;
	static NotificationOpened opened;

	public static Builder StartInit (string id)
	{
		appId = id;
		return new Builder ();
	}

	public class Builder
	{
		public Builder HandleNotificationOpened (NotificationOpened handler)
		{
			opened = handler;
			return this;
		}

		public void EndInit () { Debug.Log ("notifications: started for " + appId); }
	}
}

public class OSNotificationOpenedResult
{
}
