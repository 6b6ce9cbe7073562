/*
 * Shows and then activates either the serialized gameplay object or each live member of a named
 * group, depending on IsGroupAction. The group is fetched by name from the level's group manager.
 * Invoke returns true in every case and does nothing when the single object is unset.
 */
using UnityEngine;

namespace EscapeEngine {

    [System.Serializable]
    public class ShowAndActivateAction : GameplayAction {



        [SerializeField]
        public GameplayObject ActionObject;

        [SerializeField]
        public bool IsGroupAction;

        [SerializeField]
        public string GroupName;

        [SerializeField]
        public GroupManager LevelGroupManager;

        public ShowAndActivateAction() { }

        public override bool Invoke() {
            if (!IsGroupAction) {
                if (ActionObject != null) {
                    Debug.Log("ACTION! Show & Activate: " + ActionObject.ID.Name);
                    ActionObject.ShowObject();
                    ActionObject.ActivateObject();
                }
            }
            else {
                // GroupName must match an existing group, and ActionObject plays no part in this
                // branch.
                Group actionGroup = LevelGroupManager.GetGroup(GroupName);
                for (int i = 0; i < actionGroup.Members.Count; i++) {
                    GameplayObject obj = actionGroup.Members[i];
                    if (!obj.Equals(null)) {
                        Debug.Log("ACTION! Show & Activate: " + obj.ID.Name);
                        // Showing comes before activating, the reverse of the hide-then-deactivate
                        // order used by HideAndDeactivateAction.
                        obj.ShowObject();
                        obj.ActivateObject();
                    }
                }
            }
            return true;
        }
    }
}
