using UnityEngine;

/// <summary>
/// Simple script that causes the camera to match the specified target's rectangle.
/// By default with NGUI the anchor is in the middle of the widget, but here we're actually moving the camera's center.
/// </summary>

[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
    public Camera sourceCamera;
    public Transform topLeft;
    public Transform bottomRight;
    public float fullSize = 1f;

    Camera mCam;

    void Start ()
    {
        mCam = camera;
        if (sourceCamera == null) sourceCamera = Camera.main;
    }

    void LateUpdate ()
    {
        if (topLeft != null && bottomRight != null)
        {
            // Corners are projected through the source camera, so this camera's viewport follows
            // the two markers wherever that camera looks.
            Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
            Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

            // Screen y grows upward, so the bottom-right marker gives the rect's bottom edge and
            // tl.y - br.y its height.
            Rect rect = new Rect(tl.x / Screen.width, br.y / Screen.height,
                (br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);

            // Keeps world scale inside the smaller viewport: fullSize 1 at half screen height
            // gives size 0.5.
            float size = fullSize * rect.height;

            // Assigned only on change, so values are not rewritten every frame.
            if (rect != mCam.rect) mCam.rect = rect;
            if (mCam.orthographicSize != size) mCam.orthographicSize = size;
        }
    }
}
