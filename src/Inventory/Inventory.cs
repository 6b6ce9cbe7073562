using System.Collections.Generic;
using UnityEngine;

namespace Inventory {
    /// <summary>
    /// The scene's inventory: the objects it holds, in slot order, and the one selected.
    /// </summary>
    public class Inventory : MonoBehaviour {

        public static Inventory Instance;

        [SerializeField]
        public Transform[] Slots;

        [SerializeField]
        public GameObject FullMentor;

        public List<InventoryObject> Objects = new List<InventoryObject>();

        public InventoryObject Selected;

        void Awake() {
            Instance = this;
        }

        public bool IsInventoryFull() {
            return Objects.Count >= Slots.Length;
        }

        public void ShowFullMentor() {
            FullMentor.SetActive(true);
        }

        /// <summary>
        /// obj takes the next free slot: it flies there from startPosition through its MoveHelper
        /// when it NeedAnimation, else it is placed at once.
        /// </summary>
        public void AddObject(InventoryObject obj, GameObject startPosition) {
            Objects.Add(obj);
            obj.gameObject.SetActive(true);
            Vector3 slot = Slots[Objects.Count - 1].position;
            if (obj.NeedAnimation) {
                obj.GetComponent<MoveHelper>().Move(startPosition.transform.position, slot, () => Placed(obj));
            }
            else {
                obj.transform.position = slot;
                Placed(obj);
            }
        }

        private void Placed(InventoryObject obj) {
            if (obj.selectWhenFinish) {
                obj.IsSelected = true;
            }
        }

        /// <summary>
        /// obj is destroyed, and the objects after it move up a slot.
        /// </summary>
        public void RemoveObject(InventoryObject obj) {
            Objects.Remove(obj);
            Destroy(obj.gameObject);
            for (int i = 0; i < Objects.Count; i++) {
                Objects[i].transform.position = Slots[i].position;
            }
        }
    }
}
