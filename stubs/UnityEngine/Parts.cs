// Stand-in for the Unity engine, not Unity: camera, physics, audio, rendering, UI and scene
// loading, written from what the game's scripts call.
using System;
using System.Linq;

#pragma warning disable CS9113 // the attributes' arguments are for the editor
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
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
		public string sortingLayerName = "Default";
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
			Engine.Unload ();
		}
	}
}
