/*
 * Serializable settings that carry the app's bundle version as a single string.
 */
namespace EscapeEngine {
    [System.Serializable]
    public class AppSettings {

        public string bundleVersion;
    }
}
