using UnityEngine;

/// <summary>
/// Swaps l1 and l2 every 0.5 s without end; lightt and lighttt schedule each other.
/// </summary>
public class light12 : MonoBehaviour {
    public GameObject l1, l2;

	// Use this for initialization
	void Start () {
        Invoke("lightt", 0);
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void lightt()
    {
        l1.SetActive(true);
        l2.SetActive(false);

        Invoke("lighttt", 0.5f);

    }
    public void lighttt()
    {
        l1.SetActive(false);
        l2.SetActive(true);
        Invoke("lightt", 0.5f);
    }
}
