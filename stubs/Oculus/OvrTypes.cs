// Stand-in for the Oculus SDK's value structs that src/Ovr/OvrCapi.cs lays out (a device's library,
// not to be had here), sized for EyeRenderDesc's field offsets.
namespace Ovr
{
	public struct Vector2f
	{
		public float x;
		public float y;
	}

	public struct Vector3f
	{
		public float x;
		public float y;
		public float z;
	}

	public struct Recti
	{
		public int x;
		public int y;
		public int w;
		public int h;
	}
}
