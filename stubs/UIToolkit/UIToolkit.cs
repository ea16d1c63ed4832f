// Stand-in for the UIToolkit GUI library (not its code): sprites and buttons placed in pixels, alpha and
// position animations, and touch-down events. Nothing is drawn; the atlas art is missing, so every frame
// is one plain size, 100x100 pixels.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIToolkit : MonoBehaviour
{
	// The live sprites, for the host to list.
	public readonly List<UIObject> sprites = new List<UIObject>();
	bool wasDown;

	public UISprite addSprite(string filename, int xPos, int yPos, int depth) => Add(new UISprite(), filename, xPos, yPos, depth);

	internal T Add<T>(T sprite, string filename, int xPos, int yPos, int depth) where T : UIObject
	{
		sprite.manager = this;
		sprite.frame = filename;
		sprite.position = new Vector3(xPos, -yPos, depth);
		sprites.Add(sprite);
		return sprite;
	}

	// Runs the animations; a new press raises onTouchDown of the front visible button under it.
	public void Update()
	{
		foreach (UIObject s in sprites.ToList()) s.Animate();
		if (Input.GetMouseButton(0) && !wasDown)
			sprites.OfType<UIButton>().Where(b => !b.hidden && b.Contains(Input.mousePosition)).OrderBy(b => b.position.z).FirstOrDefault()?.TouchDown();
		wasDown = Input.GetMouseButton(0);
	}
}

public class UIObject
{
	internal UIToolkit manager;
	internal float frameWidth = 100, frameHeight = 100;
	readonly List<(float start, float duration, Func<float, float> ease, Action<float> apply)> animations = new List<(float, float, Func<float, float>, Action<float>)>();
	public string frame;
	// x: pixels from the left; y: pixels from the top, as a negative number; z: depth, smaller in front.
	public Vector3 position;
	public Vector2 scale = new Vector2(1, 1);
	public bool hidden;
	public float alpha = 1;

	public float width => frameWidth * scale.x;
	public float height => frameHeight * scale.y;

	public void pixelsFromTopLeft(int top, int left) => position = new Vector3(left, -top, position.z);
	public void pixelsFromBottomLeft(int bottom, int left) => position = new Vector3(left, -(Screen.height - bottom - height), position.z);
	public void positionFromTopLeft(float topPercent, float leftPercent) => position = new Vector3(leftPercent * Screen.width, -topPercent * Screen.height, position.z);
	public void positionCenter() => position = new Vector3((Screen.width - width) / 2, -(Screen.height - height) / 2, position.z);

	public void alphaFromTo(float duration, float from, float to, Func<float, float> ease) => Animate(duration, ease, t => alpha = from + (to - from) * t);

	// Moves in x and y; the depth stays.
	public void positionTo(float duration, Vector3 target, Func<float, float> ease)
	{
		Vector3 start = position;
		Animate(duration, ease, t => position = new Vector3(start.x + (target.x - start.x) * t, start.y + (target.y - start.y) * t, position.z));
	}

	// A destroyed sprite's place is free for another, so it can't be destroyed again.
	public void destroy()
	{
		if (!manager.sprites.Remove(this)) throw new InvalidOperationException("sprite destroyed twice: " + frame);
	}

	void Animate(float duration, Func<float, float> ease, Action<float> apply)
	{
		animations.Add((Time.time, duration, ease, apply));
		apply(ease(0));
	}

	internal void Animate()
	{
		foreach (var a in animations.ToList())
		{
			float t = Mathf.Clamp01((Time.time - a.start) / a.duration);
			a.apply(a.ease(t));
			if (t >= 1) animations.Remove(a);
		}
	}

	// A screen point, in pixels from the bottom left.
	public bool Contains(Vector3 point) =>
		point.x >= position.x && point.x < position.x + width && point.y - Screen.height <= position.y && point.y - Screen.height > position.y - height;
}

public class UISprite : UIObject
{
	public void setSize(float width, float height)
	{
		frameWidth = width;
		frameHeight = height;
	}
}

public class UIButton : UISprite
{
	public int value;
	public event Action<UIButton> onTouchDown;

	public static UIButton create(UIToolkit manager, string filename, string highlightedFilename, int xPos, int yPos, int depth) =>
		manager.Add(new UIButton(), filename, xPos, yPos, depth);

	internal void TouchDown() => onTouchDown?.Invoke(this);
}

public static class Easing
{
	public static class Linear
	{
		public static float easeIn(float t) => t;
	}
}
