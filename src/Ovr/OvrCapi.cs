/*
 * Declares managed mirrors of native types: a callback delegate, flag enums, and structs whose
 * field layout must match the native side byte for byte.
 */
using System;
using System.Runtime.InteropServices;
//
namespace Ovr
{
	/// <summary>
	/// Cdecl makes the delegate's function pointer use that calling convention when it is passed to
	/// native code.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate void CAPICallback(int level, string message);

	public enum DistortionCaps
	{
		Chromatic = 1,
		TimeWarp = 2,
		Vignette = 8,
		NoRestore = 16,
		FlipInput = 32,
		SRGB = 64,
		Overdrive = 128,
		HqDistortion = 256,
		LinuxDevFullscreen = 512,
		ComputeShader = 1024,
		ProfileNoTimewarpSpinWaits = 65536,
	}

	/// <summary>
	/// Pack = 1 removes padding, so on 64-bit the layout is 8+8+4+4 = 24 bytes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct DistortionMesh_Raw
	{
		public IntPtr pVertexData;
		public IntPtr pIndexData;
		public uint VertexCount;
		public uint IndexCount;
	}

	public enum Eye
	{
		Left = 0,
		Right = 1,
		Count = 2,
	}

	[StructLayout(LayoutKind.Explicit)]
	public struct EyeRenderDesc
	{
		[FieldOffset(0)]
		public uint Eye;
		[FieldOffset(4)]
		public FovPort Fov;
		/// <summary>
		/// Fov is four 4-byte floats starting at 4, so DistortedViewport starts at 20.
		/// </summary>
		[FieldOffset(20)]
		public Recti DistortedViewport;
		[FieldOffset(36)]
		public Vector2f PixelsPerTanAngleAtCenter;
		[FieldOffset(44)]
		public Vector3f HmdToEyeViewOffset;
	}

	[StructLayout(LayoutKind.Explicit)]
	public struct FovPort
	{
		[FieldOffset(0)]
		public float UpTan;
		[FieldOffset(4)]
		public float DownTan;
		[FieldOffset(8)]
		public float LeftTan;
		[FieldOffset(12)]
		public float RightTan;
	}

	[StructLayout(LayoutKind.Explicit)]
	public struct HSWDisplayState
	{
		[FieldOffset(0)]
		public byte Displayed;
		/// <summary>
		/// Starts at 8, leaving 7 bytes after Displayed so the double is aligned.
		/// </summary>
		[FieldOffset(8)]
		public double StartTime;
		[FieldOffset(16)]
		public double DismissibleTime;
	}

	public enum HmdCaps
	{
		Present = 1,
		Available = 2,
		Captured = 4,
		ExtendDesktop = 8,
		DebugDevice = 16,
		NoMirrorToWindow = 8192,
		DisplayOff = 64,
		LowPersistence = 128,
		DynamicPrediction = 512,
		NoVSync = 4096,
		/// <summary>
		/// Both masks combine flags above: 12992 is 8192+4096+512+128+64.
		/// </summary>
		WritableMask = 12992,
		ServiceMask = 8896,
	}
}
