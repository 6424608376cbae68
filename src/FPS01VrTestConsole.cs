/*
 * Debug readout: each frame rebuilds consoleSpriteText from the last left-mouse press or release,
 * the mouse position, four axis readings, and the name and local Euler angles of every target.
 */
using UnityEngine;
//
public class FPS01VrTestConsole : MonoBehaviour
{
	//
	public SpriteText consoleSpriteText;
	//
	public Transform[] targets;
	//
	private string consoleText = string.Empty;
	//
	//
	// Use this for initialization
	void Start()
	{
		//
	}
	
	// Update is called once per frame
	void Update()
	{
		// consoleText keeps the last press or release message across frames until the next one.
		if(Input.GetMouseButtonDown(0))
			consoleText = "Mouse Button Down";
		//
		if(Input.GetMouseButtonUp(0))
			consoleText = "Mouse Button Up";
		//
		consoleSpriteText.Text = consoleText;
		//
		consoleSpriteText.Text += "\nInput.mousePosition="+Input.mousePosition;
		consoleSpriteText.Text += "\nGetAxis Horizontal="+Input.GetAxis("Horizontal");
		consoleSpriteText.Text += "\nGetAxis Mouse X="+Input.GetAxis("Mouse X");
		consoleSpriteText.Text += "\nGetAxis Mouse Y="+Input.GetAxis("Mouse Y");
		//
		consoleSpriteText.Text += "\nGetAxisRaw Mouse X="+Input.GetAxisRaw("Mouse X");
		//
		//
		consoleSpriteText.Text += "\n"+targets[0].name+targets[0].localEulerAngles+"\n";
		//
		for(int i=1; i<targets.Length; i++)
		{
			// Starts at 1 because targets[0] is written just above, which needs at least one
			// entry.
			consoleSpriteText.Text += ""+targets[i].name+targets[i].localEulerAngles+"\n";
		}

	}
	
	
	
	//
}
