using UnityEngine;

namespace EscapeEngine {
    public static class PhysicsExtentions {

        /// <summary>
        /// Physics.Raycast on layerMask, drawn in color. The caster's own collider is switched off
        /// for the cast, so it is no obstacle.
        /// </summary>
        public static bool Raycast(Transform caster, Vector3 origin, Vector3 direction, out RaycastHit hit, float distance, int layerMask, Color color) {
            Collider own = caster.GetComponent<Collider>();
            bool ownEnabled = own != null && own.enabled;
            if (own != null) {
                own.enabled = false;
            }
            bool result = Physics.Raycast(origin, direction, out hit, distance, layerMask);
            if (own != null) {
                own.enabled = ownEnabled;
            }
            Debug.DrawRay(origin, direction * distance, color);
            return result;
        }
    }
}
