// Stand-in for the NGUI touch library, so that the scripts run outside Unity.
// Only what the project's code calls: the host sets UICamera's statics as NGUI would before it
// sends OnPress and OnDrag.
using UnityEngine;

public static class NGUITools {
    public static bool GetActive(GameObject go) {
        return go != null && go.activeInHierarchy;
    }
}

public static class UICamera {
    public enum ClickNotification {
        None,
        Always,
        BasedOnDelta,
    }

    public class MouseOrTouch {
        public Vector2 pos;
        public ClickNotification clickNotification;
    }

    public static int currentTouchID;
    public static Camera currentCamera;
    public static Vector3 lastWorldPosition;
    public static MouseOrTouch currentTouch;
}

public class SpringPosition : MonoBehaviour {
}
