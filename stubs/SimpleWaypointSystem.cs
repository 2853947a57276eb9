// Stand-in for Simple Waypoint System's splineMove (SWS), which walks an object along a path set in
// the editor; no paths are here, and SpecialTaskScript only enables it.
using UnityEngine;

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
    }
}
