/*
 * Stops all animations on each live gameplay object of the assigned minigame that reports an
 * animation component, and always returns true.
 */
using UnityEngine;
using EscapeEngine.Minigame;

namespace EscapeEngine {
    [System.Serializable]
    public class StopAnimationInMinigameAction : GameplayAction {
        
        [SerializeField]
        public EscapeEngine.Minigame.Minigame Minigame;
        
        public StopAnimationInMinigameAction() {
            
        }

        public override bool Invoke() {
            // Minigame must be assigned, because its ID is logged before the loop.
            Debug.Log("ACTION! StopAnimationInMinigameAction: " + Minigame.ID.Name);
            
            foreach (GameplayObject gameplayObject in Minigame.GetGameplayObjects()) {
                if (!gameplayObject.Equals(null) && gameplayObject.HasAnimationComponent) {
                    Animation anim = gameplayObject.GetComponent<Animation>();
                    // Stop with no arguments halts every clip on this Animation and rewinds it,
                    // unlike the enable toggle in PauseResumeAnimationInMinigameAction.
                    anim.Stop();
                }
            }
            
            return true;
        }
    }
}
