namespace EscapeEngine {
    [System.Serializable]
    public class AdsSettings {

        /// <summary>
        /// Every "{v}" in it stands for AppSettings.bundleVersion.
        /// </summary>
        public string AdColonyAppVersion;

        public string AdColonyAppId;

        public string AdColonyZoneId;
    }
}
