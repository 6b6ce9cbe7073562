/*
 * Shows the serialized gameplay object through ShowObject or, in group mode, each live member of
 * the group named by GroupName, looked up through the level's group manager. Invoke always returns
 * true, even when ActionObject is unset.
 */
using UnityEngine;

namespace EscapeEngine {

    [System.Serializable]
    public class ShowAction: GameplayAction {

        [SerializeField]
        public GameplayObject ActionObject;
        
        [SerializeField]
        public bool IsGroupAction;
        
        [SerializeField]
        public string GroupName;
        
        [SerializeField]
        public GroupManager LevelGroupManager;

        public ShowAction() { }

        public override bool Invoke() {
            if (!IsGroupAction) {
                if (ActionObject != null) {
                    Debug.Log("ACTION! Show: " + ActionObject.ID.Name);
                    ActionObject.ShowObject();
                }
            }
            else {
                // ActionObject is ignored in this branch. GroupName must exist, because the group
                // is used without a check.
                Group actionGroup = LevelGroupManager.GetGroup(GroupName); 
                for (int i = 0; i < actionGroup.Members.Count; i++) {
                    GameplayObject obj = actionGroup.Members[i];
                    // Members Unity has destroyed compare equal to null and are skipped.
                    if (!obj.Equals(null)) {
                        Debug.Log("ACTION! Show: " + obj.ID.Name);
                        obj.ShowObject();
                    }
                }
            }
            
            return true;
        }
    }
}
