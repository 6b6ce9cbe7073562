/*
 * Takes an object out of the scene and puts an inventory item into the inventory singleton,
 * starting from a position passed in the invocation data. If either object is unset, it succeeds
 * without doing anything. If the removed object carries a GameplayObject component and the
 * inventory is full, it calls ShowFullMentor and returns false before anything changes.
 */
using UnityEngine;
using Inventory;

namespace EscapeEngine {
    [System.Serializable]
    public class RemoveObjectAndAddObjectToInventory : GameplayAction {
        [SerializeField]
        public InteractiveObject RemoveObject;
        
        [SerializeField]
        public InventoryObject AddObject;
        
        [SerializeField]
        public bool selectWhenFinish;
        
        [SerializeField]
        public bool needAnimation=true;
        public RemoveObjectAndAddObjectToInventory() {
            
        }

        public override bool Invoke(params System.Object[] data) {
            if (RemoveObject == null || AddObject == null) {
                return true;
            }
            
            Debug.Log(string.Format("ACTION! Remove {0} and add {1} to inventory: ", RemoveObject.ID.Name, AddObject.ID.Name));

            if (RemoveObject.GetComponent<GameplayObject>() != null && (Inventory.Inventory.Instance.IsInventoryFull()))
            {
                Inventory.Inventory.Instance.ShowFullMentor();
                return false;
            }
            RemoveObject.Remove();
            // These flags are set before the item is handed to the inventory, so they are already
            // in place when AddObject runs.
            AddObject.NeedAnimation = needAnimation;
            AddObject.selectWhenFinish = selectWhenFinish;
            if (AddObject.GetComponent<MoveHelper>() == null)
            {
               // A MoveHelper is added only if one is absent, so repeated invocations never stack
               // duplicates.
               AddObject.gameObject.AddComponent<MoveHelper>();
            }
            // data[0] must be a GameObject, and it is read only after the scene object has already
            // been removed.
            GameObject startPosition=(GameObject)data[0];
            Inventory.Inventory.Instance.AddObject(AddObject,startPosition);
           
            return true;
        }
    }
}
