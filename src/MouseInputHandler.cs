/*
 * Turns touches or the left mouse button into left and right press, hold and release signals,
 * splitting the screen at its horizontal midpoint. With multitouch enabled, handleMultitouch runs
 * every frame, tracks one finger in currentFingerId and stores a State that directionPressed and
 * directionHold report; otherwise those methods read the mouse directly. Presses in the band above
 * inputYPercentScreen of the screen height are ignored, and shootHold always returns false.
 */
using UnityEngine;
public class MouseInputHandler : InputHandler
{
	protected int widthHalf;
    protected bool multitouch;
    protected int centerPress = 20;
    /// <summary>
    /// Starts at -1 so the first touch seen is treated as a new finger.
    /// </summary>
    protected int currentFingerId = -1;
    protected State currentState;

	/// <summary>
	/// Fraction of Screen.height measured from the bottom; with 0.8 on a 1000-pixel-tall screen,
	/// touches and clicks above y 800 are ignored.
	/// </summary>
	public float inputYPercentScreen=.8f;
	
	protected enum State{LEFT_PRESSED,RIGHT_PRESSED,LEFT_HOLD,RIGHT_HOLD,NONE}

	void Start()
	{
		widthHalf = Screen.width / 2;
	}
	
	// Update is called once per frame
	void Update ()
	{
       handleMultitouch();
	}

	/// <summary>
	/// Strictly left of the midpoint: on a 1080-pixel-wide screen x 539 is left and x 540 is right.
	/// </summary>
	protected bool onLeft(float pos)
	{
        return (pos < Screen.width / 2) ;
	}
	
	public override bool shootHold()
	{
		return false;
	}
    #region input

    protected void handleMultitouch()
    {
        if (Input.multiTouchEnabled)
        {
            multitouch = true;
            // With no touches the state clears each frame, so a press or hold ends as soon as the
            // finger lifts.
            if (Input.touchCount == 0)
            {
                currentState = State.NONE;
                return;
            }
			// Only the first touch is tested against the top band, and a hit there ignores all
			// touches this frame.
			if(Input.touches[0].position.y>(inputYPercentScreen*Screen.height))
			{
				currentState = State.NONE;
				return;
			}
			else
			{
	            if (Input.touchCount == 1)
	            {
	                if (this.onLeft(Input.touches[0].position.x))
	                {
						// A new touch or a finger other than the tracked one gives PRESSED for
						// this frame; the same finger moving or resting gives HOLD from the next
						// frame on, and an Ended phase leaves the state unchanged.
						if(Input.touches[0].phase==TouchPhase.Began || currentFingerId!=Input.touches[0].fingerId)
						{
							currentFingerId=Input.touches[0].fingerId;
							currentState=State.LEFT_PRESSED;
						}
						// dragging or holding still
						else if(Input.touches[0].phase==TouchPhase.Moved || Input.touches[0].phase==TouchPhase.Stationary)
						{
							currentState=State.LEFT_HOLD;
						}
					}
	                else
	                {
						if(Input.touches[0].phase==TouchPhase.Began || currentFingerId!=Input.touches[0].fingerId)
						{
							currentFingerId=Input.touches[0].fingerId;
							currentState=State.RIGHT_PRESSED;
						}
						// dragging or holding still
						else if(Input.touches[0].phase==TouchPhase.Moved || Input.touches[0].phase==TouchPhase.Stationary)
						{
							currentState=State.RIGHT_HOLD;
						}
	                }
					
	            }
	            else
	            {
	                for (int i = 0; i < Input.touchCount; i++)
	                {
	                    // A touch other than the tracked finger takes over tracking, and ends processing
	                    // for this frame, only in the frame it begins.
	                    if (Input.touches[i].fingerId != currentFingerId)
	                    {
	                        if (Input.touches[i].phase == TouchPhase.Began)
	                        {
	                            currentFingerId = Input.touches[i].fingerId;
	                            if (this.onLeft(Input.touches[i].position.x))
	                            {
	                                currentState = State.LEFT_PRESSED;
	                            }
	                            else
	                            {
	                                currentState = State.RIGHT_PRESSED;
	                            }
								
	                            return;
	                        }
	                    }
	                }

	                for (int i = 0; i < Input.touchCount; i++)
	                {
	                    // The tracked finger's side is rechecked each frame, so dragging across
	                    // the midpoint turns LEFT_HOLD into RIGHT_HOLD without a new press.
	                    if (Input.touches[i].fingerId == currentFingerId)
	                    {
	                        if (Input.touches[i].phase == TouchPhase.Moved || Input.touches[i].phase == TouchPhase.Stationary)
	                        {
	                            if (this.onLeft(Input.touches[i].position.x))
	                            {
	                                currentState = State.LEFT_HOLD;
	                            }
	                            else
	                            {
	                                currentState = State.RIGHT_HOLD;
	                            }
								
	                        }
	                    }
	                }

	            }
			}
        }
    }
    public override bool directionHold(Direction dir)
    {
        if (multitouch)
        {
            return (dir == Direction.LEFT && currentState == State.LEFT_HOLD
             || dir == Direction.RIGHT && currentState == State.RIGHT_HOLD);
        }
        else
        {
            // Mouse path: true while the button is held below the top band, on the side under the
            // cursor.
            if (Input.GetMouseButton(0))
            {
				// Holds in the top band are ignored, the same as presses.
				if(Input.mousePosition.y>(inputYPercentScreen*Screen.height))
				{
					return false;
				}
				
                if (dir == Direction.LEFT)
                {
                    return this.onLeft(Input.mousePosition.x);
                }
                else if (dir == Direction.RIGHT)
                {
                    return !this.onLeft(Input.mousePosition.x);
                }
            }
        }
        return false;
    }
	
    public override bool directionPressed(Direction dir)
    {
        if (multitouch)
        {
            return (dir == Direction.LEFT && currentState == State.LEFT_PRESSED
                || dir == Direction.RIGHT && currentState == State.RIGHT_PRESSED);
        }
        else
        {
            if (Input.GetMouseButtonDown(0))
            {
				if(Input.mousePosition.y>(inputYPercentScreen*Screen.height))
				{
					// A mouse press in the top band also clears currentState.
					currentState = State.NONE;
					return false;
				}
				
                if (dir == Direction.LEFT)
                {
                    return this.onLeft(Input.mousePosition.x);
                }
                else if (dir == Direction.RIGHT)
                {
                    return !this.onLeft(Input.mousePosition.x);
                }
            }
        }
        return false;
    }

    public override bool directionReleased(Direction dir)
    {
        // Reads the mouse only, in both modes, and without the top-band check.
        if (Input.GetMouseButtonUp(0))
        {
            if (dir == Direction.LEFT)
            {
                return this.onLeft(Input.mousePosition.x);
            }
            else if (dir == Direction.RIGHT)
            {
                return !this.onLeft(Input.mousePosition.x);
            }
        }
        return false;
    }
    #endregion input
	
}
