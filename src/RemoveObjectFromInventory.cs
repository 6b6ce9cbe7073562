using UnityEngine;
using Inventory;

namespace EscapeEngine {
    [System.Serializable]
    public class RemoveObjectFromInventory : GameplayAction {

        [SerializeField]
        public InventoryObject ActionObject;

        public RemoveObjectFromInventory() {

        }

        /// <summary>
        /// Removes ActionObject from the inventory unless it is missing or destroyed. Always returns true.
        /// </summary>
        public override bool Invoke() {
            if (ActionObject != null) {
                Debug.Log("ACTION! Remove object form inventory: " + ActionObject.ID.Name);
                Inventory.Inventory.Instance.RemoveObject(ActionObject);
            }

            return true;
        }
    }
}
