using UnityEngine;

/// <summary>
/// The 3-D board camera. ThreeDcameraHolder is the object the game turns (iTween) to face the
/// side that strikes. A two-finger pinch zooms the camera under it: zpos runs from 0 (out) to 1
/// (in), 0.4 being the normal view, and inZooming stays set from the pinch until the game clears
/// it when the finger is lifted, so that the pinch is not taken as aiming.
/// </summary>
public class CameraController : MonoBehaviour
{
	public static CameraController instance;

	public static float zpos = 0.4f;

	public GameObject ThreeDcameraHolder;

	public bool inZooming;

	private Camera zoomCamera;
	private float normalFieldOfView;

	private void Awake()
	{
		instance = this;
	}

	private void Start()
	{
		if (ThreeDcameraHolder != null)
		{
			zoomCamera = ThreeDcameraHolder.GetComponentInChildren<Camera>();
		}
		if (zoomCamera != null)
		{
			normalFieldOfView = zoomCamera.fieldOfView;
		}
	}

	private void Update()
	{
		if (Input.touchCount == 2)
		{
			Touch t0 = Input.GetTouch(0);
			Touch t1 = Input.GetTouch(1);
			float before = ((t0.position - t0.deltaPosition) - (t1.position - t1.deltaPosition)).magnitude;
			float now = (t0.position - t1.position).magnitude;
			inZooming = true;
			zpos = Mathf.Clamp01(zpos + (now - before) / Mathf.Max(1f, Screen.height));
		}
		if (zoomCamera != null)
		{
			// 0.4 gives the scene's own field of view; 1 narrows it to 70 %, 0 widens it to 120 %.
			zoomCamera.fieldOfView = normalFieldOfView * (1.2f - 0.5f * zpos);
		}
	}
}
