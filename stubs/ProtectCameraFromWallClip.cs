// A small replacement of the Standard Assets camera script ProtectCameraFromWallClip: only the two
// distances that ZoomCameraAdroid and SliderOnCredits set; no wall clipping is done.
using UnityEngine;

namespace UnityStandardAssets.Cameras
{
	public class ProtectCameraFromWallClip : MonoBehaviour
	{
		public float closestDistance = 0.5f;
		public float m_CurrentDist;
	}
}
