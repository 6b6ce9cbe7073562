using UnityEngine;

namespace EscapeEngine {
    /// <summary>
    /// What the player can touch: an object of the scene or of the inventory.
    /// </summary>
    public abstract class InteractiveObject : MonoBehaviour {

        [SerializeField]
        public ObjectID ID;

        public abstract void Remove();
    }
}
