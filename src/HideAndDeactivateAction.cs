/*
 * Hides and then deactivates either the serialized gameplay object or each live member of a named
 * group, depending on IsGroupAction. The group is fetched by name from the level's group manager.
 * Invoke returns true in every case and does nothing when the single object is unset.
 */
using UnityEngine;

namespace EscapeEngine {

    [System.Serializable]
    public class HideAndDeactivateAction : GameplayAction {

        [SerializeField]
        public GameplayObject ActionObject;

        [SerializeField]
        public bool IsGroupAction;

        [SerializeField]
        public string GroupName;

        [SerializeField]
        public GroupManager LevelGroupManager;

        public HideAndDeactivateAction() { }

        public override bool Invoke() {
            if (!IsGroupAction) {
                if (ActionObject != null) {
                    Debug.Log("ACTION! Hide & Deactivate: " + ActionObject.ID.Name);
                    ActionObject.HideObject();
                    ActionObject.DeactivateObject();
                }
            }
            else {
                // GroupName must match an existing group, because the result is dereferenced
                // without a check.
                Group actionGroup = LevelGroupManager.GetGroup(GroupName);
                for (int i = 0; i < actionGroup.Members.Count; i++) {
                    // These two logs run once per member, before that member's destroyed check.
                    Debug.Log("ActionGroup = " + actionGroup);
                    Debug.Log("ActionGroup.count = " + actionGroup.Members.Count);

                    GameplayObject obj = actionGroup.Members[i];
                    // Destroyed members are skipped. Live members are hidden before they are
                    // deactivated.
                    if (!obj.Equals(null)) {
                        Debug.Log("ACTION! Hide & Deactivate: " + obj.ID.Name);
                        obj.HideObject();
                        obj.DeactivateObject();
                    }
                }
            }
            return true;
        }
    }
}
