/*
 * Turns off both visibility and activity for every live gameplay object the assigned minigame
 * returns, then reports success.
 */
using UnityEngine;
using EscapeEngine.Minigame;

namespace EscapeEngine {
    [System.Serializable]
    public class HideAndDeactivateAllGameplayObjectsInMinigameAction : GameplayAction {
        
        [SerializeField]
        public EscapeEngine.Minigame.Minigame Minigame;
        
        public HideAndDeactivateAllGameplayObjectsInMinigameAction() {
            
        }

        public override bool Invoke() {
            // Minigame must be assigned, because its ID is logged before any object is touched.
            Debug.Log("ACTION! HideAndDeactivateAllGameplayObjectsInMinigameAction: " + Minigame.ID.Name);
            
            foreach (GameplayObject gameplayObject in Minigame.GetGameplayObjects()) {
                // Destroyed entries in the returned collection are skipped rather than
                // dereferenced.
                if (!gameplayObject.Equals(null)) {
                    gameplayObject.IsVisible = false;
                    gameplayObject.IsActive = false;
                }
            }
            
            return true;
        }
    }
}
