// Stand-in for Unity's Standard Assets image effects (UnityStandardAssets.ImageEffects and .CinematicEffects): the
// effect components, of which the game only turns `enabled` on and off; nothing is rendered. Not Unity's code.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	public class BloomOptimized : MonoBehaviour { }
	public class BloomAndFlares : MonoBehaviour { }
}

namespace UnityStandardAssets.CinematicEffects
{
	public class Bloom : MonoBehaviour { }
	public class TonemappingColorGrading : MonoBehaviour { }
}
