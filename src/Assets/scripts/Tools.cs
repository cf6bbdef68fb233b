/*
 * Maps rects laid out for a 480 x 320 design onto the screen with one factor, the smaller of the
 * width and height ratios, so shapes keep their proportions. The flags anchor a rect to the right
 * or bottom edge, or stretch its width over the spare screen width.
 */
using System;
using UnityEngine;

public static class Tools
{
	// The resolution the menus are laid out for
	public const float DesignWidth = 480;
	public const float DesignHeight = 320;

	public static float ScaleScalar(float value)
	{
		return value * Math.Min(Screen.width / DesignWidth, Screen.height / DesignHeight);
	}

	public static Rect ScaledRect(float x, float y, float width, float height, bool stretchWidth = false)
	{
		Rect rect = ScaleRect(new Rect(x, y, width, height));
		if(stretchWidth)
		{
			rect.width += Screen.width - ScaleScalar(DesignWidth);
		}
		return rect;
	}

	public static Rect ScaleRect(Rect rect, bool alignRight = false, bool alignBottom = false)
	{
		float x = (alignRight) ? Screen.width - ScaleScalar(DesignWidth - rect.x) : ScaleScalar(rect.x);
		float y = (alignBottom) ? Screen.height - ScaleScalar(DesignHeight - rect.y) : ScaleScalar(rect.y);
		return new Rect(x, y, ScaleScalar(rect.width), ScaleScalar(rect.height));
	}
}
