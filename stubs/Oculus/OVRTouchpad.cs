// Stand-in for the Oculus touchpad (a device, not rebuilt here): the host side raises the gestures
// that the headset's touchpad would.
using System;

public static class OVRTouchpad
{
	public enum TouchEvent
	{
		SingleTap,
		Left,
		Right,
		Up,
		Down,
	}

	public class TouchArgs : EventArgs
	{
		public TouchEvent TouchType;
	}

	public static event EventHandler TouchHandler;

	public static void Create()
	{
	}

	/// <summary>
	/// Host side: one gesture on the touchpad.
	/// </summary>
	public static void RaiseTouchEvent(TouchEvent touchType)
	{
		if(TouchHandler != null)
			TouchHandler(null, new TouchArgs { TouchType = touchType });
	}
}
