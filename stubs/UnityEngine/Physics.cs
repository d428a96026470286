// A plain stand-in for the Unity engine: the camera, rays against sphere colliders, and a navigation agent
// that walks straight to its destination.
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main => Player.objects.Find(o => o.tag == "MainCamera" && o.activeInHierarchy)?.GetComponent<Camera>();

		public Ray ViewportPointToRay(Vector3 position)
		{
			float tan = MathF.Tan(fieldOfView * MathF.PI / 360);
			var direction = new Vector3((position.x * 2 - 1) * tan * Screen.width / Screen.height, (position.y * 2 - 1) * tan, 1);
			// Uses localRotation, unlike Unity, which uses the camera's world rotation.
			return new Ray(transform.position, transform.localRotation * direction);
		}
	}

	public class Collider : Component
	{
		public float radius = 0.5f;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray, out hitInfo, float.PositiveInfinity);

		// The nearest active collider that the ray enters within maxDistance.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default;
			foreach (var obj in Player.objects)
			{
				var collider = obj.GetComponent<Collider>();
				if (collider == null || !obj.activeInHierarchy)
					continue;
				var toCenter = obj.transform.position - ray.origin;
				float along = Vector3.Dot(toCenter, ray.direction);
				float inside = collider.radius * collider.radius - (Vector3.Dot(toCenter, toCenter) - along * along);
				float distance = along - MathF.Sqrt(inside);
				if (inside < 0 || distance < 0 || distance > maxDistance)
					continue;
				maxDistance = distance;
				hitInfo = new RaycastHit { collider = collider, point = ray.origin + ray.direction * distance };
			}
			return hitInfo.collider != null;
		}
	}
}

namespace UnityEngine.AI
{
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public Vector3 destination;

		void Start() => destination = transform.position;

		void Update()
		{
			var way = destination - transform.position;
			float left = way.magnitude, step = speed * Time.deltaTime;
			// Moves in a straight line at constant speed, with no mesh, path or acceleration,
			// unlike Unity's agent, which follows a path over the NavMesh.
			transform.position = left <= step ? destination : transform.position + way * (step / left);
		}
	}
}
