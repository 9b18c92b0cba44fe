// Stand-in for the Unity engine: the value types that the game scripts use.
namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero => new Vector2(0, 0);

		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion();
	}

	/// <summary>Keeps the translation and scale of a TRS; the scripts rotate nothing.</summary>
	public struct Matrix4x4
	{
		internal Vector3 position;
		internal Vector3 scale;

		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) => new Matrix4x4 { position = pos, scale = s };
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// Only Moved exists here, while Unity's TouchPhase also has Began, Stationary, Ended and
	/// Canceled.
	/// </summary>
	public enum TouchPhase
	{
		Moved
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 deltaPosition;
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
	}
}
