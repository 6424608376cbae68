//
public enum OVREye
{
	Center = -1,
	/// <summary>
	/// Left and Right are 0 and 1, usable as array indices.
	/// </summary>
	Left = 0,
	Right = 1,
	Count = 2,
}
