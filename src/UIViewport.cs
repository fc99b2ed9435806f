using UnityEngine;

/// <summary>
/// Viewport Camera lets you create an ortho camera that will have the specified top-left and bottom-right world coordinates.
/// </summary>
[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]

public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	Camera mCam;
	
	void Start()
	{
		mCam = GetComponent<Camera>();
		if (sourceCamera == null)
			sourceCamera = Camera.main;
	}
	
	void LateUpdate()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);
			
			// Normalized viewport rect. Screen y grows upward, so the bottom-right point gives the
			// origin. For example, on 1000x500 with tl (100,400) and br (600,100), the rect is
			// (0.1, 0.2, 0.5, 0.6).
			var rect = new Rect(tl.x / Screen.width, br.y / Screen.height, (br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);
			// A rect height of 0.6 gives 0.6 × fullSize.
			var size = fullSize * rect.height;
			
			if (rect != mCam.rect) mCam.rect = rect;
			
			if (mCam.orthographicSize != size)
			{
				mCam.orthographicSize = size;
			}
		}
	}
}
