using System.Collections.Generic;
using UnityEngine;

namespace EscapeEngine {
    /// <summary>
    /// The level's groups, as the scene sets them.
    /// </summary>
    public class GroupManager : MonoBehaviour {

        [SerializeField]
        public List<Group> Groups = new List<Group>();

        public Group GetGroup(string name) {
            return Groups.Find(group => group.Name == name);
        }
    }
}
