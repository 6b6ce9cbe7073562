namespace EscapeEngine {
    /// <summary>
    /// The base of every action. A caller invokes any action with its data; an action that takes
    /// no data overrides Invoke(), to which the data form hands on.
    /// </summary>
    [System.Serializable]
    public abstract class GameplayAction {

        public virtual bool Invoke() {
            return false;
        }

        public virtual bool Invoke(params System.Object[] data) {
            return Invoke();
        }
    }
}
