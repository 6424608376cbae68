using UnityEngine;
//
public class FPS01VrControlTrigger : MonoBehaviour
{
	//
	public GameObject pointerGameObject;
	//
	public FPS01Engine fpsEngine;
	//
	public int turnDirection; // 0=left, 1=right
	//
	// Use this for initialization
	void Start()
	{
		//
	}
	
	// Update is called once per frame
	void Update()
	{
		//
	}
	//
	void OnTriggerEnter(Collider other)
	{
		//
		if(other.gameObject==pointerGameObject)
		{
			//
			if(turnDirection==0)
				fpsEngine.InputFromVrTouchpad(true, false);
			//
			if(turnDirection==1)
				fpsEngine.InputFromVrTouchpad(false, true);
			//
		}
		//
	}
}
