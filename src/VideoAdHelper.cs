/*
 * Reads AdColony settings, replacing the {v} token in the app version with the bundle version,
 * then configures AdColony with a single zone and keeps that zone for later lookup.
 */
using UnityEngine;

public class VideoAdHelper 
{
	string appVersion;
	string appId;
	string zoneString;
	public void InitVideoAd()
	{
		appVersion = SettingsSystem.ApplicationSettings.Get<EscapeEngine.AdsSettings>().AdColonyAppVersion.Replace("{v}", SettingsSystem.ApplicationSettings.Get<EscapeEngine.AppSettings>().bundleVersion);
		appId = SettingsSystem.ApplicationSettings.Get<EscapeEngine.AdsSettings>().AdColonyAppId;
		zoneString = SettingsSystem.ApplicationSettings.Get<EscapeEngine.AdsSettings>().AdColonyZoneId;

		Debug.Log ("Ad colony config INIT, app id = " + appId + ", and zone string = " + zoneString);

		AdColony.Configure ( 
			appVersion,
			appId, 
			new string[] { zoneString });
	}

	/// <summary>
	/// Returns null until InitVideoAd has run.
	/// </summary>
	public string GetZoneID()
	{
		return zoneString;
	}
}
