/*
 * Lets a pointer drag the object in a plane facing the UI camera, stopping it short of colliders
 * on layer 8. OnPress captures one touch and builds the drag plane. OnDrag projects that touch
 * onto the plane and turns the change since the last event into an offset. It then clamps each
 * axis with rays cast from the box collider's edges before writing GlobalPosition. Start must run
 * first, because it caches the scaled collider size, ray spacing and inset that every probe uses.
 */
using UnityEngine;

namespace EscapeEngine {
    [RequireComponent(typeof(GameplayObject))]
    public class DragComponent : MonoBehaviour
    {
        /// <summary>
        /// Plane through the pressed world point, facing back toward the UI camera; it is rebuilt
        /// on each new press.
        /// </summary>
        private Plane mPlane;
        private Vector3 mTargetPos;
        /// <summary>
        /// Last point on mPlane reached by the drag; it is only meaningful once mStarted is true.
        /// </summary>
        private Vector3 mLastPos;
        private int mTouchID;
        /// <summary>
        /// Stays false until the first OnDrag after a press, so a stale mLastPos from an earlier
        /// drag is never turned into a step.
        /// </summary>
        private bool mStarted;
        private bool mPressed;
        /// <summary>
        /// Distance inside the collider edge where each probe starts. It is added to the ray length
        /// and subtracted from the hit distance, so results are measured from the edge itself.
        /// </summary>
        private float _xInternalOffset;
        private float _yInternalOffset;
        /// <summary>
        /// Each side casts _raycastCount + 1 rays, because the loops run from 0 to this value
        /// inclusive.
        /// </summary>
        private const int _raycastCount = 8;
        /// <summary>
        /// Only colliders on layer 8 are probed.
        /// </summary>
        private const int _layerMask = 1 << 8;
        private float _scaleRaycastBoxColliderSize = 0.98f; // explicitly avoid touching ground
        private Vector2 _raycastStep;
        private Vector2 _localBoxColliderSize;
        private Vector2 _localBoxColliderCenter;
        private Transform _transform;
        private Vector3 _oldPos;
        private GameplayObject _gameplayObject;

        void Start()
        {
            _gameplayObject = GetComponent<GameplayObject>();

            var boxCollider = (BoxCollider)collider;
            _transform = transform;

            _localBoxColliderSize = new Vector2(boxCollider.size.x * _transform.lossyScale.x, boxCollider.size.y * _transform.lossyScale.y);
			_localBoxColliderCenter = new Vector2(boxCollider.center.x * _transform.lossyScale.x, boxCollider.center.y * _transform.lossyScale.y);
            // Example: a scaled height of 2 gives a y step of 0.25, so rays sit from -1 to +1
            // before the 0.98 shrink.
            _raycastStep.x = _localBoxColliderSize.x / _raycastCount;
            _raycastStep.y = _localBoxColliderSize.y / _raycastCount;

            _oldPos = _transform.position;
            //assuming that x = y and object is small enough
            _xInternalOffset = 10 * _transform.lossyScale.x;
            _yInternalOffset = 10 * _transform.lossyScale.y;
        }

        /// <summary>
        /// Casts 9 rays to the right, spread over the collider's height and each starting
        /// _xInternalOffset inside the right edge. Each ray reaches rayDistance past that edge. On
        /// any hit it returns true, and distance is the nearest hit minus the inset, i.e. the gap
        /// from the edge. With no hit, distance stays infinite and it returns false.
        /// </summary>
        private bool RightInteract(Vector3 startPos, float rayDistance, out float distance)
        {
            RaycastHit hit;
            float minDistance = float.PositiveInfinity;
            
            for (int i = 0; i <= _raycastCount; i++)
            {
                // Example: a height of 2 gives y offsets from -0.98 to +0.98 in steps of 0.245.
                Vector3 realStart = startPos + new Vector3(_localBoxColliderSize.x / 2 - _xInternalOffset, (_raycastStep.y * i - _localBoxColliderSize.y / 2) * _scaleRaycastBoxColliderSize, 0);
                if (PhysicsExtentions.Raycast(_transform, realStart, Vector3.right, out hit, rayDistance + _xInternalOffset, _layerMask, Color.red))
                {
                    distance = hit.distance;
                    if (minDistance > distance)
                        minDistance = distance;
                }
            }

            distance = minDistance - _xInternalOffset;
            return minDistance != float.PositiveInfinity;
        }

        /// <summary>
        /// Mirror of RightInteract for the left edge, casting toward negative x.
        /// </summary>
        private bool LeftInteract(Vector3 startPos, float rayDistance, out float distance)
        {
            RaycastHit hit;
            float minDistance = float.PositiveInfinity;

            for (int i = 0; i <= _raycastCount; i++)
            {
                Vector3 realStart = startPos + new Vector3(-_localBoxColliderSize.x / 2 + _xInternalOffset, (_raycastStep.y * i - _localBoxColliderSize.y / 2) * _scaleRaycastBoxColliderSize, 0);
                if (PhysicsExtentions.Raycast(_transform, realStart, -Vector3.right, out hit, rayDistance + _xInternalOffset, _layerMask, Color.green))
                {
                    distance = hit.distance;
                    if (minDistance > distance)
                        minDistance = distance;
                }
            }

            distance = minDistance - _xInternalOffset;
            return minDistance != float.PositiveInfinity;
        }

        /// <summary>
        /// Same scheme as RightInteract on the top edge, with the rays spread across the width and
        /// inset by _yInternalOffset.
        /// </summary>
        private bool UpInteract(Vector3 startPos, float rayDistance, out float distance)
        {
            RaycastHit hit;
            float minDistance = float.PositiveInfinity;

            for (int i = 0; i <= _raycastCount; i++)
            {
                Vector3 realStart = startPos + new Vector3((_raycastStep.x * i - _localBoxColliderSize.x / 2) * _scaleRaycastBoxColliderSize, _localBoxColliderSize.y / 2 - _yInternalOffset, 0);
                if (PhysicsExtentions.Raycast(_transform, realStart, Vector3.up, out hit, rayDistance + _yInternalOffset, _layerMask, Color.green))
                {
                    distance = hit.distance;
                    if (minDistance > distance)
                        minDistance = distance;
                }
            }

            distance = minDistance - _yInternalOffset;
            return minDistance != float.PositiveInfinity;
        }

        /// <summary>
        /// Bottom-edge counterpart of UpInteract, casting toward negative y.
        /// </summary>
        private bool DownInteract(Vector3 startPos, float rayDistance, out float distance)
        {
            RaycastHit hit;
            float minDistance = float.PositiveInfinity;

            for (int i = 0; i <= _raycastCount; i++)
            {
                Vector3 realStart = startPos + new Vector3((_raycastStep.x * i - _localBoxColliderSize.x / 2) * _scaleRaycastBoxColliderSize, -_localBoxColliderSize.y / 2 + _yInternalOffset, 0);
                if (PhysicsExtentions.Raycast(_transform, realStart, -Vector3.up, out hit, rayDistance + _yInternalOffset, _layerMask, Color.red))
                {
                    distance = hit.distance;
                    if (minDistance > distance)
                        minDistance = distance;
                }
            }

            distance = minDistance - _yInternalOffset;
            return minDistance != float.PositiveInfinity;
        }

        /// <summary>
        /// Casts one diagonal ray from a point inset from the top-right corner. The inset along the
        /// diagonal is taken as _yInternalOffset times the square root of 2. That inset is added to
        /// the reach and subtracted from the hit distance.
        /// </summary>
        private bool CornerUpRightInteract(Vector3 startPos, float rayDistance, out float distance)
        {
            RaycastHit hit;
            float minDistance = float.PositiveInfinity;
            float sqrt2 = Mathf.Sqrt(2f);

            Vector3 realStart = startPos + new Vector3(_localBoxColliderSize.x / 2 - _xInternalOffset, _localBoxColliderSize.y / 2 - _yInternalOffset, 0);
            if (PhysicsExtentions.Raycast(_transform, realStart, Vector3.up + Vector3.right, out hit, rayDistance + _yInternalOffset * sqrt2, _layerMask, Color.green))
            {
                distance = hit.distance;
                if (minDistance > distance)
                    minDistance = distance;
            }

            distance = minDistance - _yInternalOffset * sqrt2;
            return minDistance != float.PositiveInfinity;
        }

        /// <summary>
        /// Clearing mStarted makes the next drag skip its first step instead of jumping from an old
        /// mLastPos.
        /// </summary>
        void OnDisable()
        {
            mStarted = false;
        }

        /// <summary>
        /// Only the first pressing touch is tracked; other presses are ignored until that same
        /// touch ID releases.
        /// </summary>
        void OnPress(bool pressed)
        {
            if (enabled && NGUITools.GetActive(gameObject))
            {
                if (pressed)
                {
                    if (!mPressed)
                    {
                        mTouchID = UICamera.currentTouchID;
                        mPressed = true;
                        mStarted = false;
                        CancelMovement();
                        CancelSpring();

                        Transform trans = UICamera.currentCamera.transform;
                        // The plane's normal points back toward the camera and the plane passes
                        // through the world point under the touch, so drags stay in a
                        // camera-facing plane through that point.
                        mPlane = new Plane(trans.rotation * Vector3.back, UICamera.lastWorldPosition);
                    }
                }
                else if (mPressed && mTouchID == UICamera.currentTouchID)
                {
                    mPressed = false;
                }
            }
        }

        void OnDrag(Vector2 delta)
        {
            if (mPressed && mTouchID == UICamera.currentTouchID && enabled && NGUITools.GetActive(gameObject))
            {
                UICamera.currentTouch.clickNotification = UICamera.ClickNotification.BasedOnDelta;

                Ray ray = UICamera.currentCamera.ScreenPointToRay(UICamera.currentTouch.pos);
                float dist = 0f;

                // Events whose ray misses the plane are dropped without moving the object.
                if (mPlane.Raycast(ray, out dist))
                {
                    Vector3 currentPos = ray.GetPoint(dist);
                    Vector3 offset = currentPos - mLastPos;
                    mLastPos = currentPos;

                    if (!mStarted)
                    {
                        mStarted = true;
                        offset = Vector3.zero;
                    }
                    if (offset.x != 0f || offset.y != 0f)
                    {
                        offset = _transform.InverseTransformDirection(offset);
                        offset = _transform.TransformDirection(offset);
                    }

                    // Adjust the position based on physics bounds
                    _oldPos = _transform.position;
                    Vector3 targetPos = (_transform.position + offset);
                    var offsetBack = targetPos - _oldPos;
                    // When moving right, the probe reaches 10% beyond the step; if a wall is
                    // found, x is set to the measured gap. Example: a step of 0.5 probes 0.55, and
                    // a gap of 0.3 puts x at old x + 0.3. Without a hit the unclamped x is kept.
                    targetPos.x = offsetBack.x > 0 && RightInteract(_oldPos, Mathf.Abs(offsetBack.x * 1.1f), out dist) ? _oldPos.x + dist : targetPos.x;
                    // At most one of the two x lines changes the value, since each is gated on the
                    // sign of the step.
                    targetPos.x = offsetBack.x < 0 && LeftInteract(_oldPos, Mathf.Abs(offsetBack.x * 1.1f), out dist) ? _oldPos.x - dist : targetPos.x;

                    // The y probes reach exactly the step length, with no 10% margin.
                    targetPos.y = offsetBack.y > 0 && UpInteract(_oldPos, Mathf.Abs(offsetBack.y), out dist) ? _oldPos.y + dist : targetPos.y;
                    targetPos.y = offsetBack.y < 0 && DownInteract(_oldPos, Mathf.Abs(offsetBack.y), out dist) ? _oldPos.y - dist : targetPos.y;
                   // z comes straight from the unclamped target, since only x and y are probed.
                   _gameplayObject.GlobalPosition = targetPos;
                    
                }
            }
        }

        /// <summary>
        /// Shifts the transform directly, bypassing both the probes and GlobalPosition.
        /// </summary>
        void Move(Vector3 worldDelta)
        {
            _transform.position += worldDelta;
        }

        /// <summary>
        /// Resets the stored target to the current position; OnPress calls this on each new press.
        /// </summary>
        public void CancelMovement() { mTargetPos = _transform.position; }

        /// <summary>
        /// Disables a SpringPosition on the same object, if one exists; OnPress calls this on each
        /// new press.
        /// </summary>
        public void CancelSpring()
        {
            SpringPosition sp = _transform.GetComponent<SpringPosition>();
            if (sp != null)
            {
                sp.enabled = false;
            }
        }
    }
}
