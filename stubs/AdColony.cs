// Stand-in for the AdColony ad SDK, so that the scripts run outside Unity. It shows no ads: it
// keeps what it was configured with, for the host to read, and logs it.
using UnityEngine;

public static class AdColony {
    public static string AppVersion;
    public static string AppId;
    public static string[] ZoneIds;

    public static void Configure(string appVersion, string appId, params string[] zoneIds) {
        AppVersion = appVersion;
        AppId = appId;
        ZoneIds = zoneIds;
        Debug.Log("AdColony configured: version " + appVersion + ", app " + appId + ", zones " + string.Join(", ", zoneIds));
    }
}
