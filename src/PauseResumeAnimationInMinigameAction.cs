/*
 * Toggles each animation state on the live, animated gameplay objects of the assigned minigame, so
 * one call pauses running states and the next resumes them. Always returns true.
 */
using UnityEngine;
using EscapeEngine.Minigame;

namespace EscapeEngine {
    [System.Serializable]
    public class PauseResumeAnimationInMinigameAction : GameplayAction {
        
        [SerializeField]
        public EscapeEngine.Minigame.Minigame Minigame;
        
        public PauseResumeAnimationInMinigameAction() {
            
        }

        public override bool Invoke() {
            Debug.Log("ACTION! PauseResumeAnimationInMinigameAction: " + Minigame.ID.Name);
            
            foreach (GameplayObject gameplayObject in Minigame.GetGameplayObjects()) {
                if (!gameplayObject.Equals(null) && gameplayObject.HasAnimationComponent) {
                    Animation anim = gameplayObject.GetComponent<Animation>();
                    foreach (AnimationState animState in anim) {
                        // Each state flips independently, so states that were already disabled
                        // become enabled, and a mixed set stays mixed but reversed.
                        animState.enabled = !animState.enabled;
                    }
                }
            }
            
            return true;
        }
    }
}
