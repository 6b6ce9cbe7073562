/*
 * A minigame's ID and its scene objects; GetGameplayObjects returns the stored list itself, not a
 * copy.
 */
using System.Collections.Generic;
using UnityEngine;

namespace EscapeEngine.Minigame {
    public class Minigame : MonoBehaviour {

        [SerializeField]
        public ObjectID ID;

        [SerializeField]
        public List<GameplayObject> GameplayObjects = new List<GameplayObject>();

        public List<GameplayObject> GetGameplayObjects() {
            return GameplayObjects;
        }
    }
}
