// Stand-in for the standard assets' blur image effect: a camera component that is on or off.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class BlurOptimized : MonoBehaviour { }
}
