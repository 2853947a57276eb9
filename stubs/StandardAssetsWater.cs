// Stand-in for Unity's Standard Assets water base (UnityStandardAssets.Water.WaterBase), which sets
// the water's shader quality; Displace only requires it to be on the object.
using UnityEngine;

namespace UnityStandardAssets.Water
{
    public class WaterBase : MonoBehaviour
    {
    }
}
