/*
 * Builds the level-select screen from two PlayerPrefs keys: totalLevels, the count of unlocked
 * levels, and CurrentLevel, the 1-based chosen level. Start refreshes the lock icons, the
 * highlighted level entry with its backdrop, and the play button, and each level button press
 * refreshes them again. Playclick then loads the gameplay scene after a short loading overlay.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelSelectionScript : MonoBehaviour
{
    public GameObject  levelSelection, MainMenu;
    public GameObject[] locks;
    public GameObject playbtn;
    public GameObject[] LVL;
    public GameObject[] BackLvls;


    // Start is called before the first frame update
    void Start()
    {
        Time.timeScale = 1;//timescale
        int totalLevels = PlayerPrefs.GetInt("totalLevels", 1);
        print("TotalLevels" + totalLevels);
        // The locks, LVL and BackLvls arrays are indexed 0 to 9, so each needs at least ten
        // entries. With totalLevels 3, locks 0 to 2 are hidden and 3 to 9 stay shown.
        for (int i = 0; i < 10; i++)
        {
            locks[i].SetActive(true);
        }
        for (int i = 0; i < totalLevels; i++)
        {
            locks[i].SetActive(false);
        }

        int currentLevel = PlayerPrefs.GetInt("CurrentLevel", 1);
        // Play is offered only for an unlocked level: CurrentLevel 4 with totalLevels 3 hides it.
        if (currentLevel <= totalLevels)
        {
            playbtn.SetActive(true);

         
            }
        else
        {
            playbtn.SetActive(false);

        }

        for (int i = 0; i < 10; i++)
        {
            BackLvls[i].SetActive(false);
        }
        for (int i = 0; i < 10; i++)
        {
            LVL[i].SetActive(false);

        }
        
       
        int levelIndex = currentLevel - 1;
        print("lvl" + levelIndex);
        LVL[levelIndex].gameObject.SetActive(true);
        BackLvls[levelIndex].gameObject.SetActive(true);



    }

    public void LevelButtonClicked(int level)
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        // Buttons pass a 0-based index while the key is 1-based: level 2 stores 3, which maps back
        // to LVL[2].
        PlayerPrefs.SetInt("CurrentLevel", (level + 1));
        int totalLevels = PlayerPrefs.GetInt("totalLevels", 1);
        int currentLevel = PlayerPrefs.GetInt("CurrentLevel", 1);
        if (currentLevel <= totalLevels)
        {
            playbtn.SetActive(true);

        }
        else
        {
            playbtn.SetActive(false);

        }

        for (int i = 0; i < 10; i++)
        {
            BackLvls[i].SetActive(false);
        }
        for (int i = 0; i < 10; i++)
        {
            LVL[i].SetActive(false);
        }

        int levelIndex = currentLevel - 1;
        print("lvl1" + "   " + levelIndex);   
        LVL[levelIndex].gameObject.SetActive(true);
        BackLvls[levelIndex].gameObject.SetActive(true);

    }

    public void BackButtonClicked()
    {
        FindObjectOfType<AdsCalling>().ShowInterstialAd();
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        Application.LoadLevel("Selection MLB");
    }
  
  

    public void Playclick()
    {

        FindObjectOfType<AdsCalling>().ShowInterstialAd();
        Invoke("Loading", 0);


    }
    void Loading()
    {
        GameObject.Find("Loading").GetComponent<Image>().enabled = true;
        // Invoke waits in scaled time, so the Time.timeScale of 1 set in Start is what lets this
        // 0.7 s wait finish.
        Invoke("nextLevelCalling", 0.7f);
    }

    void nextLevelCalling()
    {
        Application.LoadLevel("Virtual Levels");

    }
}
