/*
 * Connects touchpad gestures to the game. It creates the touchpad handler, subscribes to its
 * static touch event, and forwards left and right swipes to the engine while echoing the gesture
 * in a sprite label. Taps and up or down swipes are only logged.
 */
using UnityEngine;

public class FPS01VrTouchpad : MonoBehaviour
{
    public SpriteText consoleSpriteText;
	public FPS01Engine fpsEngine;

    void Start()
    {
        OVRTouchpad.Create();
        // Subscribes to a static event; OnDestroy unsubscribes.
        OVRTouchpad.TouchHandler += TouchEventCallback;
    }

    void OnDestroy()
    {
        OVRTouchpad.TouchHandler -= TouchEventCallback;
    }

    void TouchEventCallback(object sender, System.EventArgs args)
    {
        OVRTouchpad.TouchArgs touchArgs = (OVRTouchpad.TouchArgs)args;
        switch (touchArgs.TouchType)
        {
            case OVRTouchpad.TouchEvent.SingleTap:
                Debug.Log("SINGLE CLICK\n");
                break;
            case OVRTouchpad.TouchEvent.Left:
				Debug.Log("LEFT SWIPE\n");
				// The two flags tell the engine the swipe direction: left is (true, false) and
				// right is (false, true).
				fpsEngine.InputFromVrTouchpad(true , false);
                consoleSpriteText.Text = "LEFT SWIPE\n";
                break;
            case OVRTouchpad.TouchEvent.Right:
				Debug.Log("RIGHT SWIPE\n");
				fpsEngine.InputFromVrTouchpad(false , true);
                consoleSpriteText.Text = "RIGHT SWIPE\n";
                break;
            case OVRTouchpad.TouchEvent.Up:
                Debug.Log("UP SWIPE\n");
                break;
            case OVRTouchpad.TouchEvent.Down:
                Debug.Log("DOWN SWIPE\n");
                break;
            default:
                break;
        }
    }

}
