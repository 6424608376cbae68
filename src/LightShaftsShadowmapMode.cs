//
public enum LightShaftsShadowmapMode
{
	/// <summary>
	/// Dynamic is 0, so an unset field defaults to Dynamic.
	/// </summary>
	Dynamic = 0,
	Static = 1,
}
