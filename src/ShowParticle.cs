/*
 * Starts the ParticleSystem on a gameplay object, or on each live member of a named group, and
 * sets playOnAwake so it plays again whenever the object is next awakened. Invoke returns false at
 * the first targeted object without a ParticleSystem, leaving later group members unstarted.
 * Otherwise it returns true, including when ActionObject is unset.
 */
using UnityEngine;
namespace EscapeEngine {
    //INFO - Warning, this action will show and play particle on object!
    [System.Serializable]
    public class ShowParticle : GameplayAction {
        
        [SerializeField]
        public GameplayObject ActionObject;

        [SerializeField]
        public bool IsGroupAction;
        
        [SerializeField]
        public string GroupName;
        
        [SerializeField]
        public GroupManager LevelGroupManager;
        
        public ShowParticle() { }

        public override bool Invoke() {
            
            ParticleSystem ps = null;

            if (!IsGroupAction) {
                if (ActionObject != null) {
                    Debug.Log("ACTION! Show particle: " + ActionObject.ID.Name);
                    ps = ActionObject.gameObject.GetComponent<ParticleSystem>();
                    if (ps != null && !ps.Equals(null)) {
                        // Play with no arguments also starts child particle systems.
                        ps.Play();
                        ps.playOnAwake = true;
                    }
                    else {
                        // A missing component fails the action, while an unset ActionObject skips
                        // straight to returning true.
                        return false;
                    }
                }
            }
            else {
                Group actionGroup = LevelGroupManager.GetGroup(GroupName); 
                for (int i = 0; i < actionGroup.Members.Count; i++) {
                    
                    GameplayObject obj = actionGroup.Members[i];
                    if (!obj.Equals(null)) {
                        Debug.Log("ACTION! Show particle: " + obj.ID.Name);
                        ps = obj.gameObject.GetComponent<ParticleSystem>();
                        if (ps != null && !ps.Equals(null)) {
                            ps.Play();
                            ps.playOnAwake = true;
                        }
                        else {
                            // Members started before this early return keep playing.
                            return false;
                        }
                    }
                }
            }

            return true;
        }
    }
}
