/*
 * Runs the main menu: it fades a full-screen image out at start, initializes Unity Ads, shows a
 * rate prompt on every third visit and opens an exit dialog on Escape. Opening a dialog sets Close
 * on the buttons Animator, activates the dialog and hides the buttons 0.25 s later. Closing one
 * sets Close on the dialog's Animator and deactivates it after 0.7 s. Invoke delays use scaled
 * time, so they rely on Time.timeScale being 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.Advertisements;

public class MainMenuScriptNew : MonoBehaviour
{

    public GameObject levelSelection, MainMenu, MainMenuButtons, RateUsDialog, ExitDialog;
    public Animator exit, rate, MainButtons;
    public GameObject sound;
    public Image FadeImage;

    private void Awake()
    {
        // Loads a prefab by name from a Resources folder and creates one instance per menu load,
        // in Awake so it exists before Start runs.
        Instantiate(Resources.Load("Sheikh City", typeof(GameObject)));
    }

    void Start()
    {
        StartCoroutine(fadeIn(0, 4.5f, FadeImage));
        Time.timeScale = 1;

        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
        RateUsDialog.SetActive(false);
        ExitDialog.SetActive(false);
        MainMenuButtons.SetActive(true);

        // The counter starts at 1 and is bumped on every visit. Visits read 1, 2, 3, so the dialog
        // first appears on the third visit, then on the sixth and ninth, until AlreadyRated is 1.
        int menuVisits = PlayerPrefs.GetInt("ShowRateDialog", 1);
        int alreadyRated = PlayerPrefs.GetInt("AlreadyRated");
        if (alreadyRated == 0 && menuVisits % 3 == 0)
        {
            ShowRateDialog();
        }

        menuVisits++;
        PlayerPrefs.SetInt("ShowRateDialog", menuVisits);

    }

    public void PlayButtonClicked()
    {
        PlayerPrefs.SetInt("ModeSelection", 1);
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        MainMenu.SetActive(false);
        levelSelection.SetActive(true);
     
    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            //Show Exit Dialog
            ShowExitDialog();
        }
    }

    public void ShowRateDialog()
    {
        MainButtons.SetBool("Close", true);
        RateUsDialog.SetActive(true);
        Invoke("menuButtons", 0.25f);

    }


    public void LikeButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        // Only the like button sets AlreadyRated, so choosing later keeps the every-third-visit
        // prompt.
        PlayerPrefs.SetInt("AlreadyRated", 1);
        rate.SetBool("Close", true);
        Invoke("rateDia", 0.7f);
        MainMenuButtons.SetActive(true);
        Application.OpenURL("market://details?id=" + "com.examplestudio.virtual.millionaire.tycoon.familygames");
    }

    public void LaterButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        rate.SetBool("Close", true);
        Invoke("rateDia", 0.7f);
        MainMenuButtons.SetActive(true);
    }

    public void ShowExitDialog()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        MainButtons.SetBool("Close", true);
        ExitDialog.SetActive(true);
        Invoke("menuButtons", 0.25f);
        // Prefers a ready Unity Ads video and otherwise falls back to the AdsCalling component's
        // ShowInterstialAd.
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        else
        {
            FindObjectOfType<AdsCalling>().ShowInterstialAd();
        }
    }

    public void YesButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        Application.Quit();
    }

    public void NoButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        exit.SetBool("Close", true);
        MainMenuButtons.SetActive(true);
        Invoke("exitDia", 0.7f);
    }

    public void MoreAppsButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        Application.OpenURL("market://search?q=pub:" + "Example Studio");
    }
    void menuButtons()
    {
        MainMenuButtons.SetActive(false);
    }
    void rateDia()
    {
        RateUsDialog.SetActive(false);

    }
    void exitDia()
    {
        ExitDialog.SetActive(false);

    }

    IEnumerator fadeIn(float aValue, float t, Image img)
    {
        float alpha = img.color.a;
        // m advances by deltaTime / t each frame, so the lerp takes about t seconds of scaled
        // time: with t 4.5 at 60 frames per second it runs about 270 frames.
        for (float m = 0.0f; m < 1.0f; m += Time.deltaTime / t)
        {

            Color newColor = new Color(255, 255, 255, Mathf.Lerp(alpha, aValue, m));
            img.color = newColor;
            // fadeIn lerps from the starting alpha toward aValue 0, so this test holds only on the
            // early frames, and each of those frames starts a fadeOut.
            if(img.color.a > 0.9)
            {
                StartCoroutine(fadeOut(0, 5.0f, FadeImage));
            }
            yield return null;
        }

    }

    IEnumerator fadeOut(float aValue, float t, Image img)
    {
        float alpha = img.color.a;
        for (float m = 0.0f; m < 1.0f; m += Time.deltaTime / t)
        {

            Color newColor = new Color(255, 255, 255, Mathf.Lerp(alpha, aValue, m));
            img.color = newColor;
           if(img.color.a <= 0.1)
            {
                // Once alpha drops to 0.1 or below the Image is disabled, so it no longer draws
                // over the menu or takes its clicks.
                FadeImage.enabled = false;
            }
            yield return null;
        }

    }
}
