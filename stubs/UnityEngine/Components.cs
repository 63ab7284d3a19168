// Stand-in for the Unity engine: Vector3, Quaternion, the built-in components and assets that the game
// uses. Nothing is drawn, played or simulated; each keeps the state that the game sets (see README).
using System;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			float distance = Distance(current, target);
			return distance <= maxDistanceDelta || distance == 0 ? target : current + (target - current) * (maxDistanceDelta / distance);
		}

		public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
	}

	/// <summary>A rotation kept as its Euler angles in degrees, applied z, then x, then y, as Unity does.</summary>
	public struct Quaternion
	{
		readonly Vector3 angles;
		Quaternion(Vector3 angles) { this.angles = angles; }
		public static Quaternion identity => new Quaternion(Vector3.zero);
		public static Quaternion Euler(float x, float y, float z) => new Quaternion(new Vector3(x, y, z));
		public static Quaternion Euler(Vector3 euler) => new Quaternion(euler);
		public Vector3 eulerAngles => angles;

		public static Vector3 operator *(Quaternion rotation, Vector3 v)
		{
			double toRad = Math.PI / 180, z = rotation.angles.z * toRad, x = rotation.angles.x * toRad, y = rotation.angles.y * toRad;
			double x1 = v.x * Math.Cos(z) - v.y * Math.Sin(z), y1 = v.x * Math.Sin(z) + v.y * Math.Cos(z);
			double y2 = y1 * Math.Cos(x) - v.z * Math.Sin(x), z2 = y1 * Math.Sin(x) + v.z * Math.Cos(x);
			return new Vector3((float)(x1 * Math.Cos(y) + z2 * Math.Sin(y)), (float)y2, (float)(z2 * Math.Cos(y) - x1 * Math.Sin(y)));
		}
	}

	public class Camera : Behaviour
	{
		/// <summary>The enabled Camera on an active object tagged "MainCamera".</summary>
		public static Camera main => Engine.Live().Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
			.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
	}

	public class Animation : Behaviour
	{
		string playing;
		/// <summary>
		/// Only the last name given counts as playing, and it keeps playing until the next
		/// CrossFade; in Unity, a clip that does not loop stops at its end.
		/// </summary>
		public void CrossFade(string animation) { playing = animation; }
		public bool IsPlaying(string name) => playing == name;
	}

	public class AudioClip : Object { }

	public class Material : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true once set, since no clip ever ends here; in Unity it turns false
		/// when the clip finishes or Stop is called.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void PlayOneShot(AudioClip clip) { isPlaying = true; }
	}

	public class TextMesh : Component
	{
		public string text { get; set; }
	}

	public class LineRenderer : Behaviour { }

	public class Rigidbody : Component
	{
		public bool isKinematic { get; set; }
	}

	public class Collider : Behaviour
	{
		public bool isTrigger { get; set; }
		internal virtual float radius => 0.5f;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size { get; set; } = new Vector3(1, 1, 1);
		internal override float radius => Math.Max(size.x, Math.Max(size.y, size.z)) / 2;
	}
}
