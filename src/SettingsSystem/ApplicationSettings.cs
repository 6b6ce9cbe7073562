/*
 * Loads each settings type from an XML file on its first request and caches it per type, so later
 * calls return the same instance. The path uses T's short name, for example
 * Settings/AppSettings.xml under AppContext.BaseDirectory. A missing file throws from
 * File.OpenRead, and nothing is cached.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace SettingsSystem {
    public static class ApplicationSettings {

        private static readonly Dictionary<Type, object> _loaded = new Dictionary<Type, object>();

        /// <summary>
        /// The settings of type T, read once from Settings/&lt;T's class name&gt;.xml beside the
        /// program.
        /// </summary>
        public static T Get<T>() {
            object settings;
            if (!_loaded.TryGetValue(typeof(T), out settings)) {
                string path = Path.Combine(AppContext.BaseDirectory, "Settings", typeof(T).Name + ".xml");
                using (FileStream stream = File.OpenRead(path)) {
                    settings = new XmlSerializer(typeof(T)).Deserialize(stream);
                }
                _loaded[typeof(T)] = settings;
            }
            return (T)settings;
        }
    }
}
