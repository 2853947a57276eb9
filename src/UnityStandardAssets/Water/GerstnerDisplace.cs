using UnityEngine;

namespace UnityStandardAssets.Water
{
    // the material is switched between displacement mode and
    // no-displacement mode in areas too distant to the ocean surface to 
    // see any surface detail, for better performance

    /// <summary>
    /// Adds no behaviour; keyword switching comes entirely from Displace.
    /// </summary>
    [ExecuteInEditMode]
    [RequireComponent(typeof(WaterBase))]
    public class GerstnerDisplace : Displace
    {
    }
}
