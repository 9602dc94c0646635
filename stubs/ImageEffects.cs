// Stand-in for the engine's camera image effects (fisheye, bloom, vignetting): components that only
// hold their settings, which start at zero and are set by the scripts or the start. There is no
// renderer, so nothing is drawn with them.
using UnityEngine;

public class Fisheye : MonoBehaviour
{
	public float strengthX;
}

public class FastBloom : MonoBehaviour
{
}

public class Vignetting : MonoBehaviour
{
	public float chromaticAberration;
}
