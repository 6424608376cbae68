//
public enum RenderEventType
{
	BeginFrame = 0,
	EndFrame = 1,
	Initialize = 2,
	Destroy = 3,
	/// <summary>
	/// Values restart here, so these names alias earlier ones: InitRenderThread equals BeginFrame.
	/// </summary>
	InitRenderThread = 0,
	Pause = 1,
	Resume = 2,
	LeftEyeEndFrame = 3,
	RightEyeEndFrame = 4,
	TimeWarp = 5,
	PlatformUI = 6,
	PlatformUIConfirmQuit = 7,
	ResetVrModeParms = 8,
	PlatformUITutorial = 9,
	ShutdownRenderThread = 10,
}
