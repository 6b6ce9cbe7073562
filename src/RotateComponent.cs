/*
 * Turns the object to follow the pointer around its position while one touch is held. OnPress
 * records the object's rotation and marks the reference angle as unset. The first OnDrag stores
 * the pointer's angle as that reference. Later drags add the change from the reference to the
 * stored rotation.
 */
using UnityEngine;
using System;

namespace EscapeEngine {
    [RequireComponent(typeof(GameplayObject))]
    public class RotateComponent : MonoBehaviour
    {
        private Plane mPlane;
        private Vector3 mTargetPos;
        private Vector3 mLastPos;
        private int mTouchID;
        private bool mPressed;
        Transform _transform;
        Camera camera;
        private GameplayObject _gameplayObject;
        private int _startRotation;
        private int _startDeltaRotation;

        void Start()
        {
            _gameplayObject = GetComponent<GameplayObject>();
            // Requires a scene object named Camera; its camera converts the mouse position to
            // world space.
            camera = GameObject.Find("Camera").gameObject.GetComponent<Camera>();
            _transform = transform;
        }

        void OnPress(bool pressed)
        {
            if (enabled && NGUITools.GetActive(gameObject))
            {
                if (pressed)
                {
                    if (!mPressed)
                    {
                        _startRotation = _gameplayObject.Rotation;
                        // int.MaxValue marks that the reference angle has not yet been taken for
                        // this press.
                        _startDeltaRotation = int.MaxValue;
                        mTouchID = UICamera.currentTouchID;
                        mPressed = true;

                        Transform trans = UICamera.currentCamera.transform;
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

                // The plane hit only gates the update; the angle itself comes from
                // Input.mousePosition.
                if (mPlane.Raycast(ray, out dist))
                {
                    Vector3 vsWorld = camera.ScreenToWorldPoint(Input.mousePosition) - _transform.position;
                    vsWorld.Normalize();
                    // Atan2 gives degrees in -180..180; subtracting 90 makes a pointer straight
                    // above the object read as 0.
                    float angle = Mathf.Atan2(vsWorld.y, vsWorld.x) * Mathf.Rad2Deg;
                    if (_startDeltaRotation == int.MaxValue)
                        _startDeltaRotation = (int)(angle - 90);

                    // Example: a start rotation of 30 and a first angle of 90 give a reference of
                    // 0; a pointer at 180 degrees then yields 30 + 90 - 0 = 120. The int casts
                    // truncate toward zero.
                    _gameplayObject.Rotation = _startRotation + (int)(angle - 90) - _startDeltaRotation;
                }
            }
        }
    }
}
