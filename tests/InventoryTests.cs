/*
 * Tests the inventory actions against an Inventory with two slots, at (10, -5) and (11, -5), and a
 * FullMentor object that starts hidden. Items enter through the touch object at (3, 4). On
 * pick-up, an item flies from there to the next free slot over Update frames, unless needAnimation
 * is false. The tests check the ordered Objects list, slot positions, selection state and which
 * objects were destroyed.
 */
using System.Linq;
using EscapeEngine;
using Inventory;
using UnityEngine;
using Xunit;

namespace Tests {
    public class InventoryTests : Scene {
        private readonly Inventory.Inventory _inventory;
        private readonly GameObject _touch;

        public InventoryTests() {
            _inventory = New("Inventory").AddComponent<Inventory.Inventory>();
            // Slot i sits at x = 10 + i, y = -5.
            _inventory.Slots = Enumerable.Range(0, 2).Select(i => New("Slot" + i, 10 + i, -5).transform).ToArray();
            _inventory.FullMentor = New("FullMentor");
            _inventory.FullMentor.SetActive(false);
            _touch = New("Touch", 3, 4);
        }

        /// <summary>
        /// Held items are added with AddObject straight away, so they fill the slots in the order
        /// they are created.
        /// </summary>
        private InventoryObject Item(string name, bool held = false) {
            InventoryObject item = New(name).AddComponent<InventoryObject>();
            item.ID = new ObjectID { Name = name };
            if (held) {
                _inventory.AddObject(item, _touch);
            }
            return item;
        }

        [Fact]
        public void PickUpRemovesTheObjectAndFliesTheItemIntoTheNextSlot() {
            GameplayObject key = Gameplay("key", 3, 4);
            InventoryObject item = Item("keyItem");
            // selectWhenFinish makes the item selected once its flight ends.
            RemoveObjectAndAddObjectToInventory pickUp = new RemoveObjectAndAddObjectToInventory { RemoveObject = key, AddObject = item, selectWhenFinish = true };

            Assert.True(pickUp.Invoke(_touch));
            Assert.True(key == null);
            Assert.Equal(new[] { item }, _inventory.Objects);
            // Calling again with the same item and no RemoveObject also returns true.
            Assert.True(new RemoveObjectAndAddObjectToInventory { AddObject = item }.Invoke(_touch));
            // After 0.25 s the item is at (6.5, -0.5), halfway from the touch at (3, 4) to slot 0
            // at (10, -5). A second 0.25 s frame lands it on the slot.
            Time.deltaTime = 0.25f;
            item.gameObject.SendMessage("Update");
            Assert.Equal(new Vector3(6.5f, -0.5f, 0), item.transform.position);
            Assert.False(item.IsSelected);
            item.gameObject.SendMessage("Update");
            Assert.Equal(_inventory.Slots[0].position, item.transform.position);
            // Selection happens only on landing; it was still false at the midpoint.
            Assert.True(item.IsSelected);
        }

        [Fact]
        public void PickUpIntoAFullInventoryRefusesUnlessItTakesFromTheInventory() {
            // Two held items fill both slots.
            InventoryObject held = Item("held", true), other = Item("other", true), added = Item("added");
            GameplayObject key = Gameplay("key");

            // With no free slot the action returns false, shows FullMentor, leaves key in place
            // and keeps the list unchanged.
            Assert.False(new RemoveObjectAndAddObjectToInventory { RemoveObject = key, AddObject = added }.Invoke(_touch));
            Assert.True(_inventory.FullMentor.activeSelf);
            Assert.False(key == null);
            Assert.Equal(new[] { held, other }, _inventory.Objects);

            // Taking a held item frees its slot first. other moves up, and added lands on slot 1
            // at once because needAnimation is false.
            Assert.True(new RemoveObjectAndAddObjectToInventory { RemoveObject = held, AddObject = added, needAnimation = false }.Invoke(_touch));
            Assert.True(held == null);
            Assert.Equal(new[] { other, added }, _inventory.Objects);
            Assert.Equal(_inventory.Slots[1].position, added.transform.position);
        }

        [Fact]
        public void RemoveObjectFromInventoryMovesTheLaterObjectsUp() {
            InventoryObject first = Item("first", true), second = Item("second", true);

            Assert.True(new RemoveObjectFromInventory { ActionObject = first }.Invoke());
            Assert.True(first == null);
            Assert.Equal(new[] { second }, _inventory.Objects);
            // With nothing assigned the action returns true; second has already moved up to slot
            // 0.
            Assert.True(new RemoveObjectFromInventory().Invoke());
            Assert.Equal(_inventory.Slots[0].position, second.transform.position);
        }

        [Fact]
        public void SelectObjectInInventoryDeselectsThePreviousOne() {
            InventoryObject first = Item("first", true), second = Item("second", true);

            Assert.True(new SelectObjectInInventory { ActionObject = first }.Invoke());
            Assert.True(first.IsSelected);
            Assert.True(new SelectObjectInInventory().Invoke());
            // Selecting second clears the selection on first.
            new SelectObjectInInventory { ActionObject = second }.Invoke();
            Assert.True(second.IsSelected);
            Assert.False(first.IsSelected);
        }
    }
}
