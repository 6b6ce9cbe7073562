/*
 * Sets IsVisible on every live gameplay object of the assigned minigame, skips destroyed entries,
 * and always reports success.
 */
using UnityEngine;
using EscapeEngine.Minigame;

namespace EscapeEngine {
    [System.Serializable]
    public class ShowAllGameplayObjectsInMinigameAction : GameplayAction {
        
        [SerializeField]
        public EscapeEngine.Minigame.Minigame Minigame;
        
        public ShowAllGameplayObjectsInMinigameAction() {
            
        }

        public override bool Invoke() {
            // Minigame must be assigned, because its ID is logged first.
            Debug.Log("ACTION! ShowAllGameplayObjectsInMinigameAction: " + Minigame.ID.Name);
            
            foreach (GameplayObject gameplayObject in Minigame.GetGameplayObjects()) {
                if (!gameplayObject.Equals(null)) {
                    gameplayObject.IsVisible = true;
                }
            }
            
            return true;
        }
    }
}
