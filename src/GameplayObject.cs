/*
 * Exposes a scene object's GameObject and Collider as flags and coordinates that actions read and
 * set. Visibility is whether the GameObject is active and activity is whether its Collider is
 * enabled; the two are independent, so a hidden object can still count as active. Position and
 * Rotation round the transform's values to whole numbers, and Remove destroys the whole
 * GameObject.
 */
using UnityEngine;

namespace EscapeEngine {
    /// <summary>
    /// An object of the scene. Hidden objects are inactive GameObjects; inactive objects take no
    /// touches because their Collider is disabled.
    /// </summary>
    public class GameplayObject : InteractiveObject {

        public bool IsVisible {
            get { return gameObject.activeSelf; }
            set { gameObject.SetActive(value); }
        }

        public bool IsActive {
            // The collider comes from GetComponent<Collider>(), so on an object without a Collider
            // both the getter and the setter throw.
            get { return collider.enabled; }
            set { collider.enabled = value; }
        }

        public bool HasAnimationComponent {
            get { return GetComponent<Animation>() != null; }
        }

        /// <summary>
        /// The place in whole units; setting it keeps z.
        /// </summary>
        public EscapeEngine.Math.Vector2i Position {
            // For example, a local position of (2.6, -1.4) reads as (3, -1).
            get { return new EscapeEngine.Math.Vector2i(Mathf.RoundToInt(transform.localPosition.x), Mathf.RoundToInt(transform.localPosition.y)); }
            set { transform.localPosition = new Vector3(value.x, value.y, transform.localPosition.z); }
        }

        public Vector3 GlobalPosition {
            get { return transform.position; }
            set { transform.position = value; }
        }

        public int Rotation {
            get { return Mathf.RoundToInt(transform.localEulerAngles.z); }
            set { transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, value); }
        }

        public void ShowObject() {
            IsVisible = true;
        }

        public void HideObject() {
            IsVisible = false;
        }

        public void ActivateObject() {
            IsActive = true;
        }

        public void DeactivateObject() {
            IsActive = false;
        }

        public override void Remove() {
            Destroy(gameObject);
        }
    }
}
