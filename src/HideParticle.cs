/*
 * Stops the ParticleSystem on a gameplay object, or on each live member of a named group, and
 * clears playOnAwake so the system does not restart when the object is next awakened. When
 * HideImmediatly is set, particles already emitted are also cleared instead of being left to
 * finish. Invoke returns false at the first targeted object that lacks a ParticleSystem. In group
 * mode, later members are left untouched while earlier ones stay stopped.
 */
using UnityEngine;
namespace EscapeEngine {
    //INFO - Warning, this action stops only particles on object!
    [System.Serializable]
    public class HideParticle : GameplayAction {
        
        [SerializeField]
        public GameplayObject ActionObject;
        
        [SerializeField]
        public bool IsGroupAction;
        
        [SerializeField]
        public string GroupName;
        
        [SerializeField]
        public bool HideImmediatly;
        
        [SerializeField]
        public GroupManager LevelGroupManager;
        
        public HideParticle() { }

        public override bool Invoke() {
            
            ParticleSystem ps = null;

            if (!IsGroupAction) {
                if (ActionObject != null) {
                    Debug.Log("ACTION! Hide particle: " + ActionObject.ID.Name);
                    ps = ActionObject.gameObject.GetComponent<ParticleSystem>();
                    if (ps != null && !ps.Equals(null)) {
                        // Stop(true) also stops child particle systems.
                        ps.Stop(true);
                        ps.playOnAwake = false;
                        
                        if (HideImmediatly) {
                            // Clear removes live particles at once. Without it, already-emitted
                            // particles play out their remaining lifetime.
                            ps.Clear();
                        }
                    }
                    else {
                        // A missing component fails the action, whereas an unset ActionObject
                        // falls through to return true.
                        return false;
                    }
                }
            }
            else {
                Group actionGroup = LevelGroupManager.GetGroup(GroupName); 
                for (int i = 0; i < actionGroup.Members.Count; i++) {
                    
                    GameplayObject obj = actionGroup.Members[i];
                    if (!obj.Equals(null)) {
                        Debug.Log("ACTION! Hide particle: " + obj.ID.Name);
                        ps = obj.gameObject.GetComponent<ParticleSystem>();
                         
                        if (ps != null && !ps.Equals(null)) {
                            ps.Stop(true);
                            ps.playOnAwake = false;
                            
                            if (HideImmediatly) {
                                ps.Clear();
                            }
                        }
                        else {
                            return false;
                        }
                    }
                }
            }

            return true;
        }
    }
}
