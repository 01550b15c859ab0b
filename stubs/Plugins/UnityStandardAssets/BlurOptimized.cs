// Stand-in for the standard assets' blur image effect: nothing is drawn, it is only switched on and
// off.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class BlurOptimized : MonoBehaviour { }
}
