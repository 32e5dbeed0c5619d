using UnityEngine;

/// <summary>
/// Scales a GUITexture inset laid out for 1280 x 800 to the current screen.
/// </summary>
public static class ScaleController {

	public static Rect scaledRect(float x, float y, float width, float height)
	{
		return MouseLooking.ScaleRect(new Rect(x, y, width, height));
	}
}
