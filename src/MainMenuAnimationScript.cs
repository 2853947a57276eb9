using UnityEngine;

/// <summary>
/// Cycles img1..img4, one every 6 s, wrapping to 1 after 4.
/// </summary>
public class MainMenuAnimationScript : MonoBehaviour
{
    public GameObject img1, img2, img3, img4; // All images
    private int currentImg; 
    // Start is called before the first frame update
    void Start()
    {
        Time.timeScale = 1;

        currentImg = 1;
        // Starts at once, then every 6 s; InvokeRepeating runs on scaled time, hence timeScale is
        // reset first.
        InvokeRepeating("playAnimation", 0, 6);
    }

    private void playAnimation()
    {
        // Hides every image, so only the next one is shown.
        HideAll();
        if (currentImg == 1)
        {
            img1.SetActive(true);
        } else if (currentImg == 2)
        {
            img2.SetActive(true);
        } else if (currentImg == 3)
        {
            img3.SetActive(true);
        } else if (currentImg == 4)
        {
            img4.SetActive(true);
        }

        currentImg += 1;
        if (currentImg > 4)
        {
            currentImg = 1;
        }

    }

    private void HideAll()
    {
        img1.SetActive(false);
        img2.SetActive(false);
        img3.SetActive(false);
        img4.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
