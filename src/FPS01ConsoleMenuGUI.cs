/*
 * Opens a developer console panel once the chosen key has been released a set number of times, but
 * only while the main engine's devConsole flag is set. Text typed into the console is run as a
 * command against the main engine, and the result is shown in a label.
 */
using UnityEngine;

public class FPS01ConsoleMenuGUI : MonoBehaviour
{
	public MainEngine mainEngine;
	public GameObject consoleGameObject;
	public UITextField consoleTextField;
	public SpriteText lastResultLabel;
	public KeyCode consoleKeyCode;
	public int pressButtonTimes=1;

	private int pressCounter=1;

	void Start()
	{
		pressCounter=pressButtonTimes;
		lastResultLabel.gameObject.SetActive(false);
	}

	void Update()
	{
		if(mainEngine.devConsole==false) return;
		
		if(Input.GetKeyUp(consoleKeyCode))
		{
			// Counts down on each key release. For example, with pressButtonTimes 3 the third
			// release reaches zero, which opens the console and resets the counter to 3.
			pressCounter--;
			if(pressCounter==0)
			{
				pressCounter=pressButtonTimes;
				Debug.Log("show console");
				consoleGameObject.SetActive(true);
				lastResultLabel.gameObject.SetActive(false);
			}
		}
	}

	public void OnCloseClick()
	{
		FPS01Engine.refToFPS01Engine.PlayButtonSound();
		consoleGameObject.SetActive(false);
	}

	public void OnInputTextFieldEnter()
	{
		FPS01Engine.refToFPS01Engine.PlayButtonSound();
		ExecuteAction(consoleTextField.Text);
		consoleTextField.Text=string.Empty;
	}

	public void ExecuteAction(string actionString)
	{
		string showLog="result: ";
		// This stays "wrong command!" unless the text exactly matches one of the two commands
		// below.
		string showLogAction="wrong command!";

		if(actionString=="cda") {
			showLogAction="data cleared";
			FPS01Engine.refToFPS01Engine.GetMainEngine().ClearAllSavedData();
		}

		if(actionString=="un") {
			showLogAction="all levels unlocked";
			FPS01Engine.refToFPS01Engine.GetMainEngine().allLevelsUnlocked=true;
		}

		lastResultLabel.gameObject.SetActive(true);
		lastResultLabel.Text=showLog+showLogAction;
	}
}
