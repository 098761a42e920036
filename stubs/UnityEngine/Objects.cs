// Stand-in for the Unity engine: its objects, components and raycasts, with only the members the game's scripts call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		/// <summary>
		/// The rotation argument is ignored, unlike Unity, which gives it to the clone; anything
		/// but a GameObject fails the cast, though Unity also clones components.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject source = (GameObject)original;
			GameObject clone = new GameObject { tag = source.tag };
			clone.transform.position = position;
			clone.transform.localScale = source.transform.localScale;
			foreach (Component component in source.components) {
				Component copy = (Component)component.MemberwiseClone();
				copy.gameObject = clone;
				clone.components.Add(copy);
			}
			GameObject.scene.Add(clone);
			return clone;
		}

		/// <summary>
		/// The object leaves the scene at once and a component fails the cast, unlike Unity, which
		/// destroys after the current update and can remove single components.
		/// </summary>
		public static void Destroy(Object obj) {
			GameObject.scene.Remove((GameObject)obj);
		}
	}

	public class GameObject : Object {
		// The objects in the loaded scene: what the frame loop and the raycasts see. Prefabs are not in it.
		public static readonly List<GameObject> scene = new List<GameObject>();
		public readonly List<Component> components = new List<Component>();
		public readonly Transform transform = new Transform();
		public string tag = "Untagged";

		public T AddComponent<T>() where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// A component lacking the method is skipped silently, unlike Unity, whose default options
		/// log an error when nothing receives the message.
		/// </summary>
		public void SendMessage(string methodName, object value = null) {
			foreach (Component component in components.ToArray()) {
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null) {
					method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
				}
			}
		}
	}

	public class Transform {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 eulerAngles;
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}
	}

	public class MonoBehaviour : Component {
		public Camera camera {
			get { return gameObject.GetComponent<Camera>(); }
		}

		public static void print(object message) {
			Console.WriteLine(message);
		}
	}

	public class Camera : Component {
		public float fieldOfView = 60;

		// A perspective camera: the pixel's point on a plane one unit ahead, turned by pitch (x) and then yaw (y).
		public Ray ScreenPointToRay(Vector3 pos) {
			float scale = (float)Math.Tan(fieldOfView * Math.PI / 360) / (Screen.height / 2f);
			Vector3 d = new Vector3((pos.x - Screen.width / 2f) * scale, (pos.y - Screen.height / 2f) * scale, 1);
			double pitch = transform.eulerAngles.x * Math.PI / 180, yaw = transform.eulerAngles.y * Math.PI / 180;
			d = new Vector3(d.x, (float)(d.y * Math.Cos(pitch) - d.z * Math.Sin(pitch)), (float)(d.y * Math.Sin(pitch) + d.z * Math.Cos(pitch)));
			d = new Vector3((float)(d.x * Math.Cos(yaw) + d.z * Math.Sin(yaw)), d.y, (float)(d.z * Math.Cos(yaw) - d.x * Math.Sin(yaw)));
			return new Ray(transform.position, d);
		}
	}

	public class Collider : Component {
	}

	public class MeshCollider : Collider {
		public Mesh sharedMesh;
	}

	public class Mesh {
		public Vector3[] vertices;
		public int[] triangles;
	}

	public static class Physics {
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) {
			return Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity);
		}

		// The nearest mesh triangle that faces the ray (clockwise seen from its front), as with Unity's mesh colliders.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
			RaycastHit nearest = default(RaycastHit);
			direction = direction.normalized;
			foreach (GameObject obj in GameObject.scene) {
				foreach (MeshCollider collider in obj.components.OfType<MeshCollider>()) {
					Vector3[] corners = collider.sharedMesh.triangles.Select(i => Vector3.Scale(collider.sharedMesh.vertices[i], obj.transform.localScale) + obj.transform.position).ToArray();
					for (int t = 0; t < corners.Length / 3; t++) {
						Vector3 a = corners[t * 3], b = corners[t * 3 + 1], c = corners[t * 3 + 2];
						Vector3 normal = Vector3.Cross(b - a, c - a);
						float facing = Vector3.Dot(direction, normal);
						float distance = Vector3.Dot(a - origin, normal) / facing;
						if (facing >= 0 || distance < 0 || distance > maxDistance || (nearest.collider != null && distance >= nearest.distance)) {
							continue;
						}
						Vector3 point = origin + direction * distance;
						Func<Vector3, Vector3, bool> inside = (from, to) => Vector3.Dot(Vector3.Cross(to - from, point - from), normal) > -0.001f;
						if (inside(a, b) && inside(b, c) && inside(c, a)) {
							nearest = new RaycastHit { collider = collider, point = point, normal = normal.normalized, triangleIndex = t, distance = distance };
						}
					}
				}
			}
			hitInfo = nearest;
			return nearest.collider != null;
		}
	}
}
