/*
 * Moves its object in a straight line at a steady rate and calls back once it arrives. Move sets
 * the route and puts the object at the start. Each Update adds Time.deltaTime, so with Duration
 * 0.5 and 0.1-second frames the object covers 20 percent of the way per frame.
 */
using UnityEngine;

namespace Inventory {
    /// <summary>
    /// Moves its object from one point to another over Duration seconds of frames, then calls
    /// back once.
    /// </summary>
    public class MoveHelper : MonoBehaviour {

        [SerializeField]
        public float Duration = 0.5f;

        private Vector3 _from;
        private Vector3 _to;
        private float _elapsed;
        private System.Action _onFinish;

        public void Move(Vector3 from, Vector3 to, System.Action onFinish) {
            _from = from;
            _to = to;
            _elapsed = 0;
            _onFinish = onFinish;
            transform.position = from;
        }

        void Update() {
            if (_onFinish == null) {
                return;
            }
            _elapsed += Time.deltaTime;
            float t = Mathf.Min(_elapsed / Duration, 1f);
            transform.position = _from + (_to - _from) * t;
            if (t >= 1f) {
                // The field is cleared before the call, so a callback that starts a new Move keeps
                // its new route.
                System.Action onFinish = _onFinish;
                _onFinish = null;
                onFinish();
            }
        }
    }
}
