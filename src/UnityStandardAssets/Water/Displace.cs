using UnityEngine;

namespace UnityStandardAssets.Water
{
    // the material is switched between displacement mode and
    // no-displacement mode in areas too distant to the ocean surface to 
    // see any surface detail, for better performance

    [ExecuteInEditMode]
    [RequireComponent(typeof(WaterBase))]
    public class Displace : MonoBehaviour
    {
        /// <summary>
        /// Sets the keywords to match the starting state. A component that is never enabled gets no
        /// OnDisable call, so OFF would otherwise never be set.
        /// </summary>
        public void Awake()
        {
            if (enabled)
            {
                OnEnable();
            }
            else
            {
                OnDisable();
            }
        }

        public void OnEnable()
        {
            // Keywords are global and affect every shader. One is enabled and the other disabled
            // so exactly one stays active.
            UnityEngine.Shader.EnableKeyword("WATER_VERTEX_DISPLACEMENT_ON");
            UnityEngine.Shader.DisableKeyword("WATER_VERTEX_DISPLACEMENT_OFF");
        }

        public void OnDisable()
        {
            UnityEngine.Shader.EnableKeyword("WATER_VERTEX_DISPLACEMENT_OFF");
            UnityEngine.Shader.DisableKeyword("WATER_VERTEX_DISPLACEMENT_ON");
        }
    }
}
