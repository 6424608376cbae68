/*
 * Shows a label as a few frames of random symbols, each as long as the final text, and then the
 * real text. AnimateButton3dLabel resets the count and repeats DoTextAnim every animTime seconds.
 * After numOfRandoms frames, DoTextAnim stops the repeat and calls AnimComplete one interval
 * later.
 */
using UnityEngine;
//
public class EigButtonLabelAnimator : MonoBehaviour
{
	//
	private string targetText;
	private UIButton3D targetButton3D;
	//
	//
	private string[] animatorCharsArray = {" ","0","1","2","3","4","5","6","7","8","9","!","@","#","$","%","^","&","*"};
	//
	private int numOfRandoms = 10;
	private int currRandom = 0;	
	//
	private float animTime = 0.1f;
	//
	//
	//
	public void AnimateButton3dLabel(UIButton3D buttonToAnimate, string textToAnimate, int numOfRandomsParam = 10)
	{
		//
		numOfRandoms = numOfRandomsParam;
		//
		targetButton3D = buttonToAnimate;
			//
		targetText = textToAnimate;
			//
		currRandom = 0;
			//
		CancelInvoke();
		//
		InvokeRepeating("DoTextAnim",0,animTime);
		//
	}
	//
	//
	public void DoTextAnim()
	{
		//
		int charsNum = targetText.Length;
		//
		targetButton3D.Text = string.Empty;
		//
		for(int i=0; i<charsNum; i++)
		{
			//
			int tmpCharsArrayIndex = UnityEngine.Random.Range(0,animatorCharsArray.Length);
			//
			targetButton3D.Text += animatorCharsArray[tmpCharsArrayIndex];
			//
		}
		//
		currRandom++;
		//
		if(currRandom==numOfRandoms)
		{
			// Cancelling here ends the repeat. With 3 frames at 0.1 s, the frames show at 0, 0.1
			// and 0.2 s, and the real label lands at about 0.3 s.
			CancelInvoke();
			//
			Invoke("AnimComplete", animTime);
		}
		//
	}
	//
	public void AnimComplete()
	{
		//
		targetButton3D.Text = targetText;
	}
	//
}
