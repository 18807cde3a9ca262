// Stand-in for UnityEngine.Camera: a perspective camera whose screen/world conversions use its transform, fieldOfView and the Screen size; nothing is drawn.
namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float depth;
		const float nearClipPlane = 0.3f;

		// The first enabled camera on an active object tagged "MainCamera".
		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera cam = go.GetComponent<Camera>();
					if (cam != null && cam.enabled) return cam;
				}
				return null;
			}
		}

		float TanHalfFov { get { return Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); } }
		float Aspect { get { return (float)Screen.width / Screen.height; } }

		// Screen pixels (origin bottom left) to the camera's view direction for that pixel, at depth 1.
		Vector3 ViewDirection(Vector3 position)
		{
			float nx = position.x / Screen.width * 2f - 1f;
			float ny = position.y / Screen.height * 2f - 1f;
			return new Vector3(nx * TanHalfFov * Aspect, ny * TanHalfFov, 1f);
		}

		// z of the result is the distance in front of the camera.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			if (v.z == 0f) return new Vector3(0f, 0f, 0f);
			float nx = v.x / (v.z * TanHalfFov * Aspect);
			float ny = v.y / (v.z * TanHalfFov);
			return new Vector3((nx + 1f) * 0.5f * Screen.width, (ny + 1f) * 0.5f * Screen.height, v.z);
		}

		// position.z is the distance in front of the camera.
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 v = ViewDirection(position) * position.z;
			return transform.position + transform.rotation * v;
		}

		// From the near plane through the pixel.
		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 d = transform.rotation * ViewDirection(position);
			return new Ray(transform.position + d * nearClipPlane, d);
		}
	}
}
