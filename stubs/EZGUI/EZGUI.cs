// Stand-in for the EZ GUI menu framework (outside code, not to be had here): panels, sprite texts,
// packed sprites, a text field, 3D buttons with their pointer events, and the Euler rotation animation.
// The host side drives the pointer through Hover, Tap and Commit.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public void BringIn()
	{
		gameObject.SetActive(true);
	}

	public void Dismiss()
	{
		gameObject.SetActive(false);
	}
}

public class SpriteText : MonoBehaviour
{
	public string Text = string.Empty;
}

public class PackedSprite : MonoBehaviour
{
	public Color Color;
}

public class UITextField : MonoBehaviour
{
	public string Text = string.Empty;
	public MonoBehaviour scriptWithMethodToInvoke;
	public string methodToInvoke;

	/// <summary>
	/// Host side: the typed text is committed, as with the return key.
	/// </summary>
	public void Commit(string text)
	{
		Text = text;
		scriptWithMethodToInvoke.Invoke(methodToInvoke, 0);
	}
}

public struct POINTER_INFO
{
	public enum INPUT_EVENT
	{
		MOVE,
		TAP,
	}

	public INPUT_EVENT evt;
	public UIButton3D targetObj;
}

public delegate void EZInputDelegate(ref POINTER_INFO ptr);

public class UIButton3D : MonoBehaviour
{
	public string Text = string.Empty;
	public MonoBehaviour scriptWithMethodToInvoke;
	public string methodToInvoke = string.Empty;
	private EZInputDelegate inputDelegates;

	public void AddInputDelegate(EZInputDelegate del)
	{
		inputDelegates += del;
	}

	/// <summary>
	/// Host side: the pointer moves onto the button.
	/// </summary>
	public void Hover()
	{
		Point(POINTER_INFO.INPUT_EVENT.MOVE);
	}

	/// <summary>
	/// Host side: a tap on the button, which also runs its method on its script.
	/// </summary>
	public void Tap()
	{
		if(Point(POINTER_INFO.INPUT_EVENT.TAP) && scriptWithMethodToInvoke != null && methodToInvoke != string.Empty)
			scriptWithMethodToInvoke.Invoke(methodToInvoke, 0);
	}

	private bool Point(POINTER_INFO.INPUT_EVENT evt)
	{
		if(!gameObject.activeInHierarchy)
			return false;
		// A point of this button's own, in the top band of the screen.
		Input.mousePosition = new Vector3(Host.components.IndexOf(this) % Screen.width, Screen.height - 1, 0);
		POINTER_INFO ptr = new POINTER_INFO { evt = evt, targetObj = this };
		if(inputDelegates != null)
			inputDelegates(ref ptr);
		return true;
	}
}

public class EZAnimation : MonoBehaviour
{
	public enum ANIM_MODE
	{
		By,
	}

	public delegate float Interpolator(float time, float start, float delta, float duration);

	public delegate void CompletionDelegate(EZAnimation anim);

	public static float sinusInOut(float time, float start, float delta, float duration)
	{
		return -delta / 2 * ((float)System.Math.Cos(System.Math.PI * time / duration) - 1) + start;
	}
}

/// <summary>
/// Turns its object by the given Euler angles over the duration, in scaled time, then calls the
/// completion delegate and removes itself.
/// </summary>
public class AnimateRotationEuler : EZAnimation
{
	private Vector3 start;
	private Vector3 delta;
	private Interpolator interpolator;
	private float duration;
	private float elapsed;
	private CompletionDelegate completion;

	public static AnimateRotationEuler Do(GameObject sub, ANIM_MODE mode, Vector3 rotation, Interpolator interp, float dur, float delay, CompletionDelegate startDel, CompletionDelegate del)
	{
		AnimateRotationEuler anim = sub.AddComponent<AnimateRotationEuler>();
		anim.start = sub.transform.localEulerAngles;
		anim.delta = rotation;
		anim.interpolator = interp;
		anim.duration = dur;
		anim.elapsed = -delay;
		anim.completion = del;
		if(startDel != null)
			startDel(anim);
		return anim;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if(elapsed < 0)
			return;
		float t = System.Math.Min(elapsed, duration);
		transform.localEulerAngles = start + delta * interpolator(t, 0, 1, duration);
		if(elapsed >= duration)
		{
			Destroy(this);
			if(completion != null)
				completion(this);
		}
	}
}
