// Stand-in for the Unity engine (UnityEngine): colours, rects, assets, renderers, lights, particles, animator,
// physics bodies and colliders (the host reports contacts), camera and screen, raycasts against collider boxes,
// immediate-mode GUI toggle and events, message options and the script attributes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r; this.g = g; this.b = b; this.a = a;
		}

		public Color(float r, float g, float b) : this(r, g, b, 1f) { }

		public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
		public static Color blue { get { return new Color(0f, 0f, 1f, 1f); } }
	}

	public struct Color32
	{
		public byte r, g, b, a;

		public Color32(byte r, byte g, byte b, byte a)
		{
			this.r = r; this.g = g; this.b = b; this.a = a;
		}

		public static implicit operator Color32(Color c)
		{
			return new Color32(ToByte(c.r), ToByte(c.g), ToByte(c.b), ToByte(c.a));
		}

		static byte ToByte(float v)
		{
			return (byte)Math.Round(Math.Clamp(v, 0f, 1f) * 255f);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x; this.y = y; this.width = width; this.height = height;
		}

		public Vector2 position
		{
			get { return new Vector2(x, y); }
			set { x = value.x; y = value.y; }
		}

		public Vector2 size
		{
			get { return new Vector2(width, height); }
			set { width = value.x; height = value.y; }
		}

		public bool Contains(Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public class Texture : Object { }

	public class Sprite : Object { }

	public class Material : Object
	{
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

		public void SetTexture(string name, Texture value) { textures[name] = value; }

		public Texture GetTexture(string name)
		{
			Texture t;
			return textures.TryGetValue(name, out t) ? t : null;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material instance;

		// Made on first read, one per renderer.
		public Material material
		{
			get
			{
				if (instance == null)
					instance = new Material();
				return instance;
			}
		}
	}

	public class MeshRenderer : Renderer { }

	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
	}

	public class SkinnedMeshRenderer : Renderer { }

	public class Light : Behaviour
	{
		public float intensity = 1f;
	}

	public class ParticleSystem : Component
	{
		public float duration = 1f;
		public float emissionRate, startSpeed, startLifetime;
		// Plays when its object becomes active in the scene, as Unity's default.
		public bool playOnAwake = true;
		float playedAt;

		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			playedAt = Time.time;
		}

		// Alive while playing, for duration seconds after Play.
		public bool IsAlive()
		{
			if (isPlaying && Time.time - playedAt >= duration)
				isPlaying = false;
			return isPlaying;
		}
	}

	public enum AvatarIKGoal { LeftFoot, RightFoot, LeftHand, RightHand }

	public class Animator : Behaviour
	{
		// The IK weights the scripts set, for the host to read; nothing is animated.
		public Dictionary<AvatarIKGoal, float> ikPositionWeights = new Dictionary<AvatarIKGoal, float>();

		public void SetTrigger(string name) { }
		public void SetIKPositionWeight(AvatarIKGoal goal, float value) { ikPositionWeights[goal] = value; }
		public void SetIKPosition(AvatarIKGoal goal, Vector3 goalPosition) { }
		public void SetIKRotation(AvatarIKGoal goal, Quaternion goalRotation) { }
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity, angularVelocity;

		public void Sleep() { }
	}

	public class Collider : Component
	{
		public bool isTrigger;
		public bool enabled = true;
	}

	public class BoxCollider : Collider { }

	public struct WheelHit
	{
		public Collider collider;
	}

	public class WheelCollider : Collider
	{
		// Set by the host: what the wheel touches and where the wheel is.
		public Collider groundCollider;
		public Vector3 worldPosition;
		public Quaternion worldRotation = Quaternion.identity;

		public bool GetGroundHit(out WheelHit hit)
		{
			hit = new WheelHit();
			if (groundCollider != null)
			{
				hit.collider = groundCollider;
				return true;
			}
			return false;
		}

		public void GetWorldPose(out Vector3 pos, out Quaternion quat)
		{
			pos = worldPosition;
			quat = worldRotation;
		}
	}

	public class Collision
	{
		public Collision(GameObject other) { gameObject = other; }

		public GameObject gameObject { get; private set; }
		public Transform transform { get { return gameObject.transform; } }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		// The enabled camera on the active object tagged "MainCamera".
		public static Camera main
		{
			get
			{
				foreach (Camera c in GameObject.SceneComponents<Camera>())
					if (c.enabled && c.gameObject.tag == "MainCamera")
						return c;
				return null;
			}
		}

		// Perspective projection through the camera's pose (forward +z); z is the depth along forward.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 d = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float w = Screen.width, h = Screen.height;
			float f = (float)Math.Tan(fieldOfView * 0.5 * Math.PI / 180.0);
			return new Vector3(w / 2 + d.x / d.z / f * h / 2, h / 2 + d.y / d.z / f * h / 2, d.z);
		}
	}

	public static class Screen
	{
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
	}

	public static class SystemInfo
	{
		public static int graphicsShaderLevel { get; set; } = 50;
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public Collider collider;
		public float distance;
	}

	public static class Physics
	{
		// Each active, enabled collider on the mask is a unit cube centred on its transform, turned by its rotation
		// and sized by its scale. Wheel colliders are not boxes and are skipped. Rays starting inside a box miss it.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask = -1)
		{
			hitInfo = new RaycastHit();
			bool found = false;
			Vector3 dir = direction.normalized;
			foreach (Collider c in GameObject.SceneComponents<Collider>())
			{
				if (!c.enabled || c is WheelCollider || ((1 << c.gameObject.layer) & layerMask) == 0)
					continue;
				// The box's local space is an affine map of the world, so t along the ray stays in world units.
				Vector3 o = c.transform.InverseTransformPoint(origin);
				Vector3 d = c.transform.InverseTransformPoint(origin + dir) - o;
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				int axis = -1;
				float side = 0f;
				bool miss = false;
				for (int i = 0; i < 3 && !miss; i++)
				{
					float oi = At(o, i), di = At(d, i);
					if (di == 0f)
					{
						miss = oi < -0.5f || oi > 0.5f;
						continue;
					}
					float t1 = (-0.5f - oi) / di, t2 = (0.5f - oi) / di, s = -1f;
					if (t1 > t2) { float tmp = t1; t1 = t2; t2 = tmp; s = 1f; }
					if (t1 > near) { near = t1; axis = i; side = s; }
					if (t2 < far) far = t2;
				}
				if (miss || axis < 0 || near > far || near < 0f || near > maxDistance)
					continue;
				if (found && near >= hitInfo.distance)
					continue;
				Vector3 n = new Vector3(axis == 0 ? side : 0f, axis == 1 ? side : 0f, axis == 2 ? side : 0f);
				hitInfo.point = origin + dir * near;
				hitInfo.normal = (c.transform.rotation * n).normalized;
				hitInfo.collider = c;
				hitInfo.distance = near;
				found = true;
			}
			return found;
		}

		static float At(Vector3 v, int i)
		{
			return i == 0 ? v.x : i == 1 ? v.y : v.z;
		}
	}

	public static class StaticBatchingUtility
	{
		public static void Combine(GameObject staticBatchRoot) { }
	}

	public enum EventType { MouseDown = 0, MouseUp = 1, MouseDrag = 3, ScrollWheel = 6, Repaint = 7, Layout = 8 }

	public class Event
	{
		// Set by the host before it runs OnGUI; a plain layout event until then.
		public static Event current { get; set; } = new Event();

		public EventType type = EventType.Layout;
		public Vector2 delta;
		public Vector2 mousePosition;
	}

	public static class GUI
	{
		// Flips the value when the current event is a click inside the rect.
		public static bool Toggle(Rect position, bool value, string text)
		{
			Event e = Event.current;
			if (e != null && e.type == EventType.MouseDown && position.Contains(e.mousePosition))
				return !value;
			return value;
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
	public sealed class ContextMenuAttribute : Attribute
	{
		// The editor's menu item, which it calls the method by.
		public readonly string menuItem;
		public ContextMenuAttribute(string itemName) { menuItem = itemName; }
	}

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName, int order = 0) { }
	}
}
