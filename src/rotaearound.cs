using UnityEngine;

/// <summary>
/// Holds a bus reference.
/// </summary>
public class rotaearound : MonoBehaviour
{
    public GameObject bus;
    // Start is called before the first frame update
    void Start()
    {
        
    }
}
