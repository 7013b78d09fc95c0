// Stand-in of Unity's built-in components that the scripts use: colliders and physics queries,
// Rigidbody, Animator, AudioSource and AudioClip, Camera and renderers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	// Axis-aligned box in world space.
	public struct Bounds
	{
		public Vector3 center, extents;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; extents = size * 0.5f; }
		public Vector3 min => center - extents;
		public Vector3 max => center + extents;
		public bool Intersects(Bounds b) =>
			min.x <= b.max.x && max.x >= b.min.x && min.y <= b.max.y && max.y >= b.min.y && min.z <= b.max.z && max.z >= b.min.z;
		public bool IntersectRay(Ray ray, out float distance)
		{
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			distance = 0f;
			for (int i = 0; i < 3; i++)
			{
				float o = i == 0 ? ray.origin.x : i == 1 ? ray.origin.y : ray.origin.z;
				float d = i == 0 ? ray.direction.x : i == 1 ? ray.direction.y : ray.direction.z;
				float lo = i == 0 ? min.x : i == 1 ? min.y : min.z, hi = i == 0 ? max.x : i == 1 ? max.y : max.z;
				if (Math.Abs(d) < 1e-8f) { if (o < lo || o > hi) return false; continue; }
				float t1 = (lo - o) / d, t2 = (hi - o) / d;
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			if (far < Math.Max(near, 0f)) return false;
			distance = Math.Max(near, 0f);
			return true;
		}
	}

	public abstract class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center;
		protected abstract Vector3 LocalSize { get; }
		// The rotated box, made axis aligned again.
		public Bounds bounds
		{
			get
			{
				Quaternion q = transform.rotation;
				// Unlike Unity, whose collider bounds also grow and shrink with the object's
				// scale, only rotation turns the size into world extents here.
				Vector3 e = LocalSize * 0.5f, r = q * Vector3.right, u = q * Vector3.up, f = q * Vector3.forward;
				Vector3 ext = new Vector3(
					Math.Abs(r.x) * e.x + Math.Abs(u.x) * e.y + Math.Abs(f.x) * e.z,
					Math.Abs(r.y) * e.x + Math.Abs(u.y) * e.y + Math.Abs(f.y) * e.z,
					Math.Abs(r.z) * e.x + Math.Abs(u.z) * e.y + Math.Abs(f.z) * e.z);
				return new Bounds(transform.TransformPoint(center), ext * 2f);
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		protected override Vector3 LocalSize => size;
	}

	public class CapsuleCollider : Collider
	{
		public float radius = 0.5f;
		public float height = 2f;
		protected override Vector3 LocalSize => new Vector3(radius * 2f, Math.Max(height, radius * 2f), radius * 2f);
	}

	public static class Physics
	{
		/// <summary>
		/// Colliders count as their axis-aligned world bounds, not their real shapes as in Unity.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Host.Raycast(ray, out hitInfo, float.PositiveInfinity);
	}

	public class Rigidbody : Component
	{
		public float mass = 1f;
		public Vector3 velocity;
		public bool useGravity = true;
		// A force in the body's own frame, applied over one physics step.
		public void AddRelativeForce(Vector3 force) => velocity += transform.rotation * force / mass * Host.FrameTime;
		/// <summary>
		/// No collisions are resolved, unlike Unity: the body passes through other colliders, under
		/// a fixed 9.81 downward pull rather than Physics.gravity.
		/// </summary>
		internal void Move(float deltaTime)
		{
			if (useGravity) velocity += Vector3.down * 9.81f * deltaTime;
			transform.position += velocity * deltaTime;
		}
	}

	public class Animator : Behaviour
	{
		/// <summary>
		/// Parameters are only stored; no states, clips or transitions run as in Unity's Animator.
		/// </summary>
		public float speed = 1f;
		internal readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public void SetBool(string name, bool value) => parameters[name] = value;
		public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && v is bool b && b;
		public void SetTrigger(string name) => parameters[name] = "trigger";
		public IEnumerable<string> Describe() => parameters.Select(p => p.Key + "=" + p.Value);
	}

	public sealed class AudioClip : Object
	{
		public float length { get; private set; }
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
			new AudioClip { name = name, length = (float)lengthSamples / frequency };
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		bool playing, paused;
		float startedAt, playedBefore;
		float Played => playedBefore + (paused ? 0f : Time.realtimeSinceStartup - startedAt);
		public bool isPlaying => enabled && playing && !paused && (loop || clip == null || Played < clip.length);
		public void Play() { playing = true; paused = false; playedBefore = 0f; startedAt = Time.realtimeSinceStartup; }
		public void Pause() { if (playing && !paused) { playedBefore = Played; paused = true; } }
		public void Stop() { playing = false; paused = false; }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public static Camera main
		{
			get
			{
				foreach (var g in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					var c = g.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}
		// A perspective ray through a screen point, from the camera's position.
		public Ray ScreenPointToRay(Vector3 p)
		{
			float h = (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			float sx = (p.x / Screen.width * 2f - 1f) * h * Screen.width / Screen.height;
			float sy = (p.y / Screen.height * 2f - 1f) * h;
			// Unlike Unity, the ray starts at the camera's position, not on its near clip plane.
			return new Ray(transform.position, transform.rotation * new Vector3(sx, sy, 1f));
		}
	}

	[Serializable]
	public class Material
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }
}
