/*
 * Each frame, even in the editor, sets the shared material's _WaveOffset from time, WaveSpeed and
 * _WaveScale. It returns early when there is no renderer or material.
 */
using UnityEngine;

namespace UnityStandardAssets.Water
{
    [ExecuteInEditMode]
    public class WaterBasic : MonoBehaviour
    {
		void Update ()
        {
            Renderer renderer = GetComponent<Renderer> ();
            if (renderer == null)
                return;
            Material mat = renderer.sharedMaterial;
            if (mat == null)
                return;

            Vector4 waveSpeed = mat.GetVector ("WaveSpeed");
            float waveScale = mat.GetFloat ("_WaveScale");
            float t = (Time.time / 20.0f);

            Vector4 offset4 = waveSpeed * (t * waveScale);
            // Repeat wraps each component into the range 0 to 1, so 2.3 becomes 0.3.
            Vector4 offsetClamped = new Vector4(
                Mathf.Repeat(offset4.x, 1.0f),
                Mathf.Repeat(offset4.y, 1.0f),
                Mathf.Repeat(offset4.z, 1.0f),
                Mathf.Repeat(offset4.w, 1.0f));
            mat.SetVector ("_WaveOffset", offsetClamped);
        }
    }
}
