/*
 * Hides one serialized gameplay object, or, when IsGroupAction is set, every live member of a
 * named group looked up through the level's group manager. Invoke always returns true, even when
 * the single object is unset.
 */
using UnityEngine;

namespace EscapeEngine {

    [System.Serializable]
    public class HideAction : GameplayAction {

        [SerializeField]
        public GameplayObject ActionObject;

        [SerializeField]
        public bool IsGroupAction;

        [SerializeField]
        public string GroupName;

        [SerializeField]
        public GroupManager LevelGroupManager;

        public HideAction() { }

        public override bool Invoke() {
            if (!IsGroupAction) {
                if (ActionObject != null) {
                    Debug.Log("ACTION! Hide: " + ActionObject.ID.Name);
                    ActionObject.HideObject();
                }
            }
            else {
                // ActionObject is ignored in group mode. GroupName must name an existing group,
                // because the lookup result is used directly.
                Group actionGroup = LevelGroupManager.GetGroup(GroupName);
                for (int i = 0; i < actionGroup.Members.Count; i++) {
                    GameplayObject obj = actionGroup.Members[i];
                    // Members that Unity has destroyed compare equal to null and are skipped.
                    if (!obj.Equals(null)) {
                        Debug.Log("ACTION! Hide: " + obj.ID.Name);
                        obj.HideObject();
                    }
                }
            }
            return true;
        }
    }
}
