// Stand-in for the Unity engine, not Unity: values, maths, input, time and the log, written from
// what the game's scripts call.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y) => (this.x, this.y) = (x, y);
		public static implicit operator Vector3 (Vector2 v) => new (v.x, v.y);
		public static implicit operator Vector2 (Vector3 v) => new (v.x, v.y);
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z = 0) => (this.x, this.y, this.z) = (x, y, z);
		public static Vector3 zero => default;
		public static Vector3 operator + (Vector3 a, Vector3 b) => new (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new (a.x * d, a.y * d, a.z * d);
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) => (this.x, this.y, this.z, this.w) = (x, y, z, w);
		public static Quaternion identity => new (0, 0, 0, 1);
		internal Quaternion Inverse () => new (-x, -y, -z, w);

		// Degrees, turned about z, then x, then y.
		public static Quaternion Euler (float x, float y, float z) => Axis (y, 0, 1, 0) * Axis (x, 1, 0, 0) * Axis (z, 0, 0, 1);

		static Quaternion Axis (float degrees, float ax, float ay, float az)
		{
			float s = MathF.Sin (degrees * MathF.PI / 360);
			return new (ax * s, ay * s, az * s, MathF.Cos (degrees * MathF.PI / 360));
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) => new (
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
	}

	public static class Mathf
	{
		public static float Clamp (float value, float min, float max) => value < min ? min : value > max ? max : value;
		public static int RoundToInt (float f) => (int)Math.Round (f);
	}

	public static class Random
	{
		public static int Range (int minInclusive, int maxExclusive) => Engine.random.Next (minInclusive, maxExclusive);
		public static float Range (float minInclusive, float maxInclusive) => minInclusive + (maxInclusive - minInclusive) * Engine.random.Next (16777217) / 16777216f;
	}

	public enum KeyCode { A, D, S, W }

	public static class Input
	{
		public static bool GetKey (KeyCode key) => Engine.held.Contains (key.ToString ());
		public static bool GetButton (string buttonName) => Engine.held.Contains (buttonName);
	}

	public static class Time
	{
		public static float time => (float)Engine.time;
		public static float deltaTime => Engine.delta;
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);
	}
}
