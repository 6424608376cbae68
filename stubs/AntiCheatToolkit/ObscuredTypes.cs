// Stand-in for the Anti-Cheat Toolkit's obscured values (outside code, not to be had here): plain value
// holders with the implicit conversions that the callers use; nothing is encrypted.
namespace CodeStage.AntiCheat.ObscuredTypes
{
	public struct ObscuredInt
	{
		private int value;

		public static implicit operator ObscuredInt(int value) { return new ObscuredInt { value = value }; }

		public static implicit operator int(ObscuredInt obscured) { return obscured.value; }

		public override string ToString() { return value.ToString(); }
	}

	public struct ObscuredFloat
	{
		private float value;

		public static implicit operator ObscuredFloat(float value) { return new ObscuredFloat { value = value }; }

		public static implicit operator float(ObscuredFloat obscured) { return obscured.value; }

		public override string ToString() { return value.ToString(); }
	}
}
