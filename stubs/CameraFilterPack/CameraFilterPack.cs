// Stand-in for the CameraFilterPack image effects (a renderer, not rebuilt here): each effect is a
// component that is only switched on and off; nothing is drawn.
using UnityEngine;

public class CameraFilterPack_Distortion_Dream : MonoBehaviour
{
}

public class CameraFilterPack_TV_EigChromatical1 : MonoBehaviour
{
}

public class CameraFilterPack_FX_Glitch1 : MonoBehaviour
{
}

public class CameraFilterPack_TV_Vintage : MonoBehaviour
{
}

public class CameraFilterPack_TV_CompressionFX : MonoBehaviour
{
}

public class CameraFilterPack_TV_BrokenGlass : MonoBehaviour
{
	public float Broken_Small;
	public float Broken_Medium;
	public float Broken_High;
	public float Broken_Big;
}
