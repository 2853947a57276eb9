/*
 * Pauses and resumes gameplay through Time.timeScale and the static isGamePaused, which other
 * scripts read so they leave the time scale alone while paused. Pausing also hides the gameplay
 * buttons and shows the pause dialog and an ad. Restart and home reset the pause state before
 * loading a scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseMenuScript : MonoBehaviour
{

    public GameObject PauseDialog;
    public Animator pause;
    public static bool isGamePaused;
    private int busNo;

    public static bool ok;
    public void ShowPauseDailog()
    { 
        PauseDialog.SetActive(true);
    }

    public void HidePauseDialog()
    {

        // The time scale has to be 1 before the Invoke, because Invoke waits in scaled time and at
        // 0 dia would never run.
        Time.timeScale = 1;
        pause.SetBool("Close", true);
        Invoke("dia", 0.7f);
    
    }

    public void dia()
    {
        PauseDialog.SetActive(false);
    }


    public void PauseButtonClicked()
    {
        Time.timeScale = 0;
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        FindObjectOfType<GameplayScript>().HideGameButtons();
        isGamePaused = true;
        print("PauseButtonClicked");
        ShowPauseDailog();
        print(Time.timeScale);
        if (UnityEngine.Advertisements.Advertisement.IsReady())
        {
            UnityEngine.Advertisements.Advertisement.Show();
        }
        else
        {
            FindObjectOfType<AdsCalling>().ShowInterstialAd();
        }
    }



    public void ResumeButtonClicked()
    {
        HidePauseDialog();
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        FindObjectOfType<GameplayScript>().ShowGameButtons();
        GameplayScript.isGameStarted = true;
        isGamePaused = false;
    }

    public void RestartButtonClicked()
    {
        GameObject.Find("Loading").GetComponent<Image>().enabled = true;
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play(); 
        isGamePaused = false;
        Time.timeScale = 1f;
        // Reloads the current scene by its build index.
        Application.LoadLevel(Application.loadedLevel);
 
    }

    public void HomeButtonClicked()
    {
        GameObject.Find("Loading").GetComponent<Image>().enabled = true;
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        // The static flag and the time scale carry over across scene loads, so they are reset here
        // before leaving.
        isGamePaused = false;
        Time.timeScale = 1f;
        Application.LoadLevel("Selection MLB");
    }
}
