/*
 * A serializable name, used as the ID of interactive objects and minigames.
 */
namespace EscapeEngine {
    [System.Serializable]
    public class ObjectID {

        public string Name;
    }
}
