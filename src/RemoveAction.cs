/*
 * Removes the serialized interactive object, or each live member of a named group when
 * IsGroupAction is set, by calling Remove on it. The group comes from the level's group manager,
 * and Invoke always returns true.
 */
using UnityEngine;

namespace EscapeEngine {

    [System.Serializable]
    public class RemoveAction: GameplayAction {

        [SerializeField]
        public InteractiveObject ActionObject;

        [SerializeField]
        public bool IsGroupAction;

        [SerializeField]
        public string GroupName;

        [SerializeField]
        public GroupManager LevelGroupManager;

        public RemoveAction() { }

        public override bool Invoke() {
            // ActionObject is typed InteractiveObject here, while group members are
            // GameplayObject; both are removed through Remove.
            if (!IsGroupAction) {
                if (ActionObject != null) {
                    Debug.Log("ACTION! Remove: " + ActionObject.ID.Name);
                    ActionObject.Remove();
                }
            }
            else {
                // GroupName must name an existing group, because the lookup result is used
                // directly.
                Group actionGroup = LevelGroupManager.GetGroup(GroupName);
                for (int i = 0; i < actionGroup.Members.Count; i++) {
                    GameplayObject obj = actionGroup.Members[i];
                    if (!obj.Equals(null)) {
                        Debug.Log("ACTION! Remove: " + obj.ID.Name);
                        obj.Remove();
                    }
                }
            }
            return true;
        }
    }
}
