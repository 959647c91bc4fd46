// Stand-in for the gesture package's swipe event. The host raises a swipe with RaiseSwipe.
using UnityEngine;

public static class FingerGestures
{
	public enum SwipeDirection
	{
		Right,
		Left,
		Up,
		Down,
	}

	public delegate void SwipeEventHandler(Vector2 startPos, SwipeDirection direction, float velocity);

	public static event SwipeEventHandler OnSwipe;

	public static void RaiseSwipe(Vector2 startPos, SwipeDirection direction, float velocity)
	{
		if (OnSwipe != null) OnSwipe(startPos, direction, velocity);
	}
}
