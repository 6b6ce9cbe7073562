/*
 * Sets both IsVisible and IsActive to true on every live gameplay object the assigned minigame
 * returns, and always returns true.
 */
using UnityEngine;
using EscapeEngine.Minigame;

namespace EscapeEngine {
    [System.Serializable]
    public class ShowAndActivateAllGameplayObjectsInMinigameAction : GameplayAction {
        
        [SerializeField]
        public EscapeEngine.Minigame.Minigame Minigame;
        
        public ShowAndActivateAllGameplayObjectsInMinigameAction() {
            
        }

        public override bool Invoke() {
            // Minigame must be assigned, because its ID is read for this log before the loop.
            Debug.Log("ACTION! ShowAndActivateAllGameplayObjectsInMinigameAction: " + Minigame.ID.Name);
            
            foreach (GameplayObject gameplayObject in Minigame.GetGameplayObjects()) {
                // Destroyed entries compare equal to null and are skipped.
                if (!gameplayObject.Equals(null)) {
                    gameplayObject.IsVisible = true;
                    gameplayObject.IsActive = true;
                }
            }
            
            return true;
        }
    }
}
