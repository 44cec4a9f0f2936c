/*
 * Pixelates the camera image by drawing it into a small texture h pixels tall and stretching that
 * back, with w set each frame to keep the screen's aspect.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("Image Effects/PixelBoy")]
public class PixelBoy : MonoBehaviour {

	int w;
	public int h = 64;

	protected void Start ()
	{
		// Disable if we don't support image effects
		if (!SystemInfo.supportsImageEffects) {
			enabled = false;
			return;
		}
	}

	void Update ()
	{
		float aspectRatio = (float)Camera.main.pixelWidth / Camera.main.pixelHeight;
		// For example, h 64 on a 1920x1080 screen gives w 114.
		w = Mathf.RoundToInt (h * aspectRatio);
	}

	void OnRenderImage ( RenderTexture source, RenderTexture destination )
	{
		source.filterMode = FilterMode.Point;
		RenderTexture buffer = RenderTexture.GetTemporary ( w, h, -1 );
		buffer.filterMode = FilterMode.Point;
		Graphics.Blit ( source, buffer );
		Graphics.Blit ( buffer, destination );
		RenderTexture.ReleaseTemporary ( buffer );
	}
}
