/*
 * Abstract base for a mini-game loop: Update moves from WAITING_FOR_START to PLAYING once
 * shouldStartGame allows, then each PLAYING frame polls inputHandlers and calls handleGameEngine,
 * with subclasses reacting through the virtual hooks. The result is either play time or a point
 * count, chosen by isTimeResult and returned by getResult. init must run first, since deaths are
 * forwarded to mainEngine and the restart, menu and pause buttons are read only once mainEngine is
 * set.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
public abstract class SimpleGameEngine : MonoBehaviour
{
	public static int OBSTACLE_LAYER = 8;
	
	public InputHandler[] inputHandlers;
#region variables
	protected MainEngine mainEngine;
    protected MiniGameState currentState;
	
	public bool lowerBetter=true;
	public bool isTimeResult=true;
	/// <summary>
	/// When false, time counts down and stops at 0 instead of counting up.
	/// </summary>
	public bool timeIncrease=true;
		
	protected ObscuredFloat timePlay;
	public bool endless=false;
	protected ObscuredInt currentPointResult;
	
	public SpriteText timeLabel;
	public SpriteText pointsLabel;
	
	/// <summary>
	/// changePoints fires handleDestPointsAchieved only on an exact match: with destPoints 10,
	/// going from 9 to 11 in one change never fires it.
	/// </summary>
	public ObscuredInt destPoints;
	public ObscuredInt initialPoints;
	
	public AudioClip pointClip;
	public AudioClip dieClip;
	
	public Camera customCamera;
#endregion variables

#region GETTERS
	
	/// <summary>gets the result for ui</summary>
	public float getResult()
	{
		return isTimeResult?(float)timePlay:(int)currentPointResult;
	}
	
	protected abstract string getResultTitle();
	
	protected abstract string getResultString();
#endregion GETTERS
	
#region UTILITIES	
	/// <summary>
	/// With count false only the label is refreshed, which resetTime uses after zeroing timePlay;
	/// point-based games skip all of this.
	/// </summary>
	protected void updateTime(bool count)
	{
		if(isTimeResult)
		{
			if(count)
			{
				if(timeIncrease)
				{
					timePlay+=Time.deltaTime;
				}
				else
				{
					timePlay-=Time.deltaTime;
					if(timePlay<=0)
					{
						timePlay=0;
					}
				}
			}
					
			if(timeLabel!=null)
				timeLabel.Text=string.Empty+formatTime(timePlay);
		}
	}
	
	/// <summary>
	/// Assigning the clip replaces whatever this source is playing, so a point sound cuts off a die
	/// sound.
	/// </summary>
	protected void playClip(AudioClip clp)
	{
		if (GetComponent<AudioSource>() != null && clp!=null)
		{
			GetComponent<AudioSource>().clip = clp;
			GetComponent<AudioSource>().Play();
        }
	}
	
	protected void playPoint()
	{
		playClip(pointClip);
	}
	
	protected void playDie()
	{
		playClip(dieClip);
	}
	
	protected virtual void updatePoints ()
	{
	}
			
	protected virtual string formatTime(float val)
	{
		float time=val*100f;
		int total=(int)(time/100.0f);
		int minuti=total/60;
		int secondi=total%60;
		
		int rest=(int)(time-total*100);
		
		string divisore=rest<10?":0":":";
		
		string minuteText=minuti>0?string.Empty+minuti+":":string.Empty;
		return minuteText+secondi+divisore+rest;
	}
	
	protected void resetTime()
	{
		timePlay=0;
		updateTime(false);
	}
	
	protected void ResetLevelPointResult ()
	{
		currentPointResult=initialPoints;
	}
#endregion UTILITIES

#region MINIGAME GENERAL INTERFACE

	public virtual void init (MainEngine main)
	{
		mainEngine = main;
		currentPointResult=initialPoints;
		this.updatePoints();
	}
	
	public void changePoints (int val)
	{
		currentPointResult+=val;
		updatePoints();
		if(currentPointResult==destPoints)
		{
			handleDestPointsAchieved();
		}
		
		playPoint();
	}
	
	protected virtual void handleDestPointsAchieved ()
	{
		
	}
	
	public virtual void onLevelFinished ()
	{
		
	}
	
	/// <summary>
	/// The DIED state is set before the main engine shows its panels, so from the next frame Update
	/// stops game input and reads the restart and menu buttons instead.
	/// </summary>
	public virtual void onPlayerDied (GamePlayer player)
	{
		currentState = MiniGameState.DIED;
		mainEngine.handlePlayerDied();
		playDie();
	}
#endregion MINIGAME GENERAL INTERFACE
	
#region UPDATE
	protected bool waitingForStart ()
	{
		return (currentState == MiniGameState.WAITING_FOR_START);
	}
	
	protected void startPlaying()
	{
		currentState = MiniGameState.PLAYING;
		this.resetTime();
	}
	
	protected virtual bool shouldStartGame ()
	{
		return true;
	}
	
	// Update is called once per frame
	void Update ()
	{
        if (this.waitingForStart())
		{
            // Playing starts in the same frame the check passes, so input is handled in that frame
            // too.
            if (this.shouldStartGame())
			{
                this.startPlaying();
            }
        }
		
		if(shouldHandleGameInput())
		{
			this.handleInput();
			this.handleGameEngine();
		}
		
		if (mainEngine != null)
		{
			if(mainEngine.IsInVrMode())
			{
				HandleUpdateForVr ();
			}
			
			if (currentState == MiniGameState.DIED)
			{
			    if (Input.GetButton("restart"))
				{
			        mainEngine.playAgain();
			    }
			    if (Input.GetButton("menu"))
				{
			        mainEngine.nextLevel();
			    }
			}
			else
			{
				// Outside the DIED state, restart works only while the FPS engine reports game
				// over, the player cannot play and the cursor is visible.
				if (Input.GetButton("restart") && !FPS01Engine.refToFPS01Engine.CanPlayerPlayTheGame() && Cursor.visible && FPS01Engine.refToFPS01Engine.isOnGameOver)
				{
			        mainEngine.playAgain();
			    }
				
				if(Input.GetButton("pause"))
				{
					FPS01Engine.refToFPS01Engine.ShowPausePanel();
				}
			}
		}
	}
	
	protected bool shouldHandleGameInput ()
	{
		return (currentState == MiniGameState.PLAYING);
	}

	
	protected virtual void handleGameEngine ()
	{
		// this is creator of obstacles
	}

#endregion UPDATE
	
#region INPUT	
	protected virtual void handleInput()
	{
		if(this.inputHandlers!=null)
		{
			bool left = false, right = false, leftPressed=false,rightPressed=false,leftUp=false, rightUp=false,jump=false;
			// Results from all handlers are ORed, so a direction counts when any handler reports
			// it.
			for (int i = 0; i < inputHandlers.Length; i++)
			{
			    left |= inputHandlers[i].directionHold(Direction.LEFT);
			    right |= inputHandlers[i].directionHold(Direction.RIGHT);
				leftPressed|= inputHandlers[i].directionPressed(Direction.LEFT);
			    rightPressed |= inputHandlers[i].directionPressed(Direction.RIGHT);
			    leftUp |= inputHandlers[i].directionReleased(Direction.LEFT);
			    rightUp |= inputHandlers[i].directionReleased(Direction.RIGHT);
				jump|=inputHandlers[i].shootHold();
			}
			handleActionsFromInput(leftPressed, rightPressed, left, right,leftUp, rightUp,jump);
		}
	}

	protected virtual void HandleUpdateForVr ()
	{
	}

	/// <summary>
	/// Subclasses receive pressed flags first, then hold, then release, then jump, matching the
	/// call in handleInput.
	/// </summary>
	protected virtual void handleActionsFromInput(bool leftPressed, bool rightPressed, bool leftHold, bool rightHold
	                                              ,bool leftUp, bool rightUp, bool jump)
	{
		
	}
#endregion INPUT
}
