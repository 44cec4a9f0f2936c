// Stand-in for the Unity engine, not Unity: values, input, time, camera, physics, audio, UI, scenes.
using System;
using System.Linq;

#pragma warning disable CS9113 // the attributes' arguments are for the editor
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
		public static float timeSinceLevelLoad => (float)(Engine.time - Engine.levelStart);
		public static float deltaTime => Engine.delta;
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);
	}

	public class Camera : Behaviour
	{
		public float orthographicSize;
		public int pixelWidth, pixelHeight;

		public static Camera main => Engine.objects.FirstOrDefault (g => g.tag == "MainCamera" && g.activeInHierarchy)?.GetComponent<Camera> ();

		public Vector3 ViewportToWorldPoint (Vector3 v)
		{
			var p = transform.position;
			return new (p.x + (2 * v.x - 1) * orthographicSize * pixelWidth / pixelHeight, p.y + (2 * v.y - 1) * orthographicSize, v.z);
		}

		public Vector3 ScreenToWorldPoint (Vector3 v) => ViewportToWorldPoint (new (v.x / pixelWidth, v.y / pixelHeight, v.z));
	}

	public enum ForceMode2D { Impulse }

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;

		public void AddForce (Vector2 force, ForceMode2D mode) => velocity = (Vector3)velocity + force;
	}

	public class Collider2D : Component
	{
		public float radius = 0.5f;
	}

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public AudioClip clip;
		public float pitch = 1;
		public bool isPlaying;

		public void Play () => isPlaying = true;
	}

	public class Renderer : Component
	{
		public string sortingLayerName;
		public int sortingOrder;
	}

	public enum FilterMode { Point, Bilinear }

	public class RenderTexture : Object
	{
		public int width, height;
		public FilterMode filterMode = FilterMode.Bilinear;
		public int[] pixels;

		public RenderTexture (int width, int height, int depth) => (this.width, this.height, pixels) = (width, height, new int[width * height]);
		public static RenderTexture GetTemporary (int width, int height, int depthBuffer) => new (width, height, depthBuffer);
		public static void ReleaseTemporary (RenderTexture temp) { }
	}

	public static class Graphics
	{
		// Each destination pixel takes the nearest source pixel.
		public static void Blit (RenderTexture source, RenderTexture dest)
		{
			for (int y = 0; y < dest.height; y++)
				for (int x = 0; x < dest.width; x++)
					dest.pixels[y * dest.width + x] = source.pixels[y * source.height / dest.height * source.width + x * source.width / dest.width];
		}
	}

	public static class SystemInfo
	{
		public static bool supportsImageEffects => true;
	}

	public class ExecuteInEditMode : Attribute { }
	public class HideInInspector : Attribute { }
	public class AddComponentMenu (string menuName) : Attribute { }
	public class RequireComponent (Type requiredComponent) : Attribute { }
	public class TooltipAttribute (string tooltip) : Attribute { }
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Slider : Component
	{
		public float value;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// Every object of the running scene is unloaded; the host reads which scene was asked for.
		public static void LoadScene (int sceneBuildIndex)
		{
			Engine.loadedScene = sceneBuildIndex;
			Engine.levelStart = Engine.time;
			Engine.Unload ();
		}
	}
}
