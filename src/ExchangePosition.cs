/*
 * Swaps the grid positions of two gameplay objects, taking them from the invocation data unless
 * the serialized fields override them. Invoke returns false without changing anything when either
 * resolved object is null or destroyed, and true after the swap.
 */
using UnityEngine;

namespace EscapeEngine {
    [System.Serializable]
    public class ExchangePosition: GameplayAction {
        
        [SerializeField]
        public GameplayObject ActionObject1;
        
        [SerializeField]
        public GameplayObject ActionObject2;
         
        public ExchangePosition() { 
            
        }

        public override bool Invoke(params System.Object[] data) {

            // The code indexes data before it checks the fields, so callers must pass at least two
            // entries even when both fields are set.
            GameplayObject actionObj1 = (GameplayObject)data[0];
            GameplayObject actionObj2 = (GameplayObject)data[1];

            if (ActionObject1 != null) {
                actionObj1 = ActionObject1;
            }
            if (ActionObject2 != null) {
                actionObj2 = ActionObject2;
            }

            if (actionObj1 == null || actionObj2 == null || actionObj1.Equals(null) || actionObj2.Equals(null)) {
                return false;
            }

            Debug.Log(string.Format("ACTION! ExchangePosition: {0} <-> {1}", actionObj1.gameObject.name, actionObj2.gameObject.name));

            // The code copies the position out first because the next line overwrites actionObj2's
            // position.
            EscapeEngine.Math.Vector2i tempPosition = actionObj2.Position;

            actionObj2.Position = actionObj1.Position;
            actionObj1.Position = tempPosition;

            return true;
        }
    }
}
