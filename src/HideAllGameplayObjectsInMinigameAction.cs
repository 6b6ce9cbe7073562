/*
 * Makes every live gameplay object in the assigned minigame invisible by clearing its IsVisible
 * flag, skips destroyed entries, and always returns true.
 */
using UnityEngine;
using EscapeEngine.Minigame;

namespace EscapeEngine {
    [System.Serializable]
    public class HideAllGameplayObjectsInMinigameAction : GameplayAction {
        
        [SerializeField]
        public EscapeEngine.Minigame.Minigame Minigame;
        
        public HideAllGameplayObjectsInMinigameAction() {
            
        }

        public override bool Invoke() {
            // Minigame must be assigned, because its ID is read for this log before the loop runs.
            Debug.Log("ACTION! HideAllGameplayObjectsInMinigameAction: " + Minigame.ID.Name);
            
            foreach (GameplayObject gameplayObject in Minigame.GetGameplayObjects()) {
                if (!gameplayObject.Equals(null)) {
                    gameplayObject.IsVisible = false;
                }
            }
            
            return true;
        }
    }
}
