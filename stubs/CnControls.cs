// Stand-in for CN Controls' joystick (CnControls). The stick is moved by touches on a device, which
// is not here; this keeps the axes and the stick that SpecialTaskScript puts back when it freezes the
// player.
using UnityEngine;

namespace CnControls
{
    public class VirtualAxis
    {
        public float Value { get; set; }
    }

    public class SimpleJoystick : MonoBehaviour
    {
        public static VirtualAxis HorizintalAxis = new VirtualAxis();
        public static VirtualAxis VerticalAxis = new VirtualAxis();
        public static RectTransform _stickTransform = new RectTransform();
        public static Vector2 _initialStickPosition;
    }
}
