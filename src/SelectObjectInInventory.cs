/*
 * Marks the serialized inventory item as selected by setting IsSelected, does nothing when the
 * item is unset, and always returns true.
 */
using UnityEngine;
using Inventory;

namespace EscapeEngine
{
    [System.Serializable]
    public class SelectObjectInInventory : GameplayAction
    {
        [SerializeField]
        public InventoryObject ActionObject;

        public SelectObjectInInventory()
        { }

        public override bool Invoke()
        {
            if (ActionObject != null)
            {
                Debug.Log("ACTION! Select object in inventory: " + ActionObject.ID.Name);

                ActionObject.IsSelected = true;
            }

            return true;
        }
    }
}
