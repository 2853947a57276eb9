/*
 * Eases the camera each frame toward a mount Transform's position and rotation, and setMount
 * switches the target. Moving a tenth of the remaining gap per frame, a 10-unit gap shrinks to 9,
 * then 8.1.
 */
using UnityEngine;

public class MenuCamControl : MonoBehaviour
{
    public Transform currentMount;
    public float speedFactor = 0.1f;

    // Update is called once per frame
    void Update()
    {
        transform.position = Vector3.Lerp(transform.position, currentMount.position, speedFactor);
        transform.rotation = Quaternion.Slerp(transform.rotation, currentMount.rotation, speedFactor);
    }

    public void setMount(Transform newMount)
    {
        currentMount = newMount;
    }
}
