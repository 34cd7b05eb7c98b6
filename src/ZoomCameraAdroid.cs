using UnityEngine;
using UnityStandardAssets.Cameras;

[System.Serializable]
public class ZoomCameraAdroid : MonoBehaviour 
{
	public float perspectiveZoomSpeed = 0.5f;
	public float MaximumIn = 0.5f;
	public float MaximumOut = 179f;
	
	public GameObject MyCamera;

	public void Update ()
	{
		// If there are two touches on the device...
		if (Input.touchCount == 2)
		{
			// Store both touches.
			Touch touchZero = Input.GetTouch (0);
			// Index 0 and 1 are safe here only because exactly two touches were checked above.
			Touch touchOne = Input.GetTouch (1);

			// Find the position in the previous frame of each touch.
			Camera camera = gameObject.GetComponent<Camera>();
			// The previous position is rebuilt from this frame's movement, so no state has to be
			// kept between frames.
			Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
			Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;

			// Find the magnitude of the vector (the distance) between the touches in each frame.
			float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
			float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;

			// Find the difference in the distances between each frame.
			float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;

			// ... change the field of view based on the change in distance between the touches.
			camera.fieldOfView += deltaMagnitudeDiff * perspectiveZoomSpeed * Time.deltaTime * 2;
			
			// The wall-clip distance is changed by the same amount as the field of view and is
			// changed back after the clamp, so it ends each frame unchanged.
			MyCamera.GetComponent<ProtectCameraFromWallClip>().m_CurrentDist += deltaMagnitudeDiff * perspectiveZoomSpeed * Time.deltaTime * 2;

			// Keep the field of view within the zoom limits.
			camera.fieldOfView = Mathf.Clamp(camera.fieldOfView, MaximumIn, MaximumOut);
			MyCamera.GetComponent<ProtectCameraFromWallClip>().m_CurrentDist -= deltaMagnitudeDiff * perspectiveZoomSpeed * Time.deltaTime * 2;
		}
	}
}
