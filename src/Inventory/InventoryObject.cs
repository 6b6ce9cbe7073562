/*
 * An item held by the inventory. NeedAnimation makes Inventory.AddObject move it with a MoveHelper
 * instead of placing it at once, and selectWhenFinish selects it once placed. Selection and
 * removal both go through the static Inventory.Instance, which an Inventory's Awake sets.
 */
using EscapeEngine;
using UnityEngine;

namespace Inventory {
    public class InventoryObject : InteractiveObject {

        [SerializeField]
        public bool NeedAnimation;

        [SerializeField]
        public bool selectWhenFinish;

        /// <summary>
        /// One object is selected at a time: selecting one deselects the one before.
        /// </summary>
        public bool IsSelected {
            get { return Inventory.Instance.Selected == this; }
            set {
                if (value) {
                    Inventory.Instance.Selected = this;
                }
                else if (IsSelected) {
                    Inventory.Instance.Selected = null;
                }
            }
        }

        public override void Remove() {
            Inventory.Instance.RemoveObject(this);
        }
    }
}
