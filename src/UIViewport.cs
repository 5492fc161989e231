/*
 * Fits this camera's viewport each LateUpdate to the screen rectangle between two world-space
 * markers seen by sourceCamera, and scales its orthographic size with that rectangle's height.
 */
using UnityEngine;

/// <summary>
/// 放置在摄像机上面实现视口管理.
/// </summary>
[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
[RequireComponent(typeof(Camera))]
public class UIViewport : MonoBehaviour {
    public Camera sourceCamera;
    public Transform topLeft;
    public Transform bottomRight;
    public float fullSize = 1f;
    private Camera mCam;

    void Start () {
        mCam = camera;
        if (sourceCamera == null) sourceCamera = Camera.main;
    }

    void LateUpdate () {
        if (topLeft != null && bottomRight != null) {
            Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
            Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

            // Screen y grows upward, so br.y is the bottom edge: on 800x600 with tl at (100,500)
            // and br at (300,200) the rect is (0.125, 0.333, 0.25, 0.5) and size becomes
            // fullSize*0.5.
            Rect rect = new Rect(tl.x / Screen.width, br.y / Screen.height,
                (br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);

            float size = fullSize * rect.height;

            if (rect != mCam.rect) mCam.rect = rect;
            if (mCam.orthographicSize != size) mCam.orthographicSize = size;
        }
    }

}
