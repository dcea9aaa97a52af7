using UnityEngine;

public class RALVOVELGeneralControl : MonoBehaviour {
    public LayerMask NGUILayer;
    public Camera NGUICamera;

	// Use this for initialization
	void Start () {
        // Every touch goes through this filter first, so gestures on the UI never reach the 3D
        // scene.
        FingerGestures.GlobalTouchFilter = FingerGesturesGlobalFilter;
	}

    bool FingerGesturesGlobalFilter(int fingerIndex, Vector2 position)
    {
        Ray ray = NGUICamera.ScreenPointToRay(position);
        // The ray is cast from the NGUI camera up to 30 units against NGUILayer only; a hit means
        // a widget is under the finger, and the touch is blocked.
        return (!Physics.Raycast(ray, 30, NGUILayer)); // true to allow the event through (else false)
    }
}
