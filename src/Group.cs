/*
 * A named list of scene objects, which GroupManager looks up by Name.
 */
using System.Collections.Generic;

namespace EscapeEngine {
    [System.Serializable]
    public class Group {

        public string Name;

        public List<GameplayObject> Members = new List<GameplayObject>();
    }
}
