/*
 * Shows one level layout and its UI text when the scene starts: every layout is hidden, then the
 * level is read from the saved "CurrentLevel" preference (default 1), or from TestingLevelNo when
 * TestingMood is set. Its number and objective are then written to the two Text fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneManagetScript : MonoBehaviour
{
    public bool TestingMood;
    public int TestingLevelNo;
    /// <summary>
    /// Index 0 holds level 1, so a level outside 1 to levels.Length throws when it is shown.
    /// </summary>
    public GameObject[] levels;
    public Text LevelNoText;
    public Text ObjectiveText;
    // Use this for initialization
    void Start()
    {
        // Hiding every layout first leaves only the selected one active.
        foreach (GameObject layout in levels)
        {
            layout.SetActive(false);
        }
        int level = PlayerPrefs.GetInt("CurrentLevel", 1);
        if (TestingMood)
            level = TestingLevelNo;
        // For example, level 3 activates levels[2].
        levels[level-1].SetActive(true);
        LevelNoText.text = "Level " + level;

        switch (level)
        {
            case 1:
                ObjectiveText.text = "Time to Wake up!";
                break;
            case 2:
                ObjectiveText.text = "Have a Safe Ride on your Brand new Chevrolet to Bank";
                break;
            case 3:
                ObjectiveText.text = "Go to the Bank for Money";
                break;
            case 4:
                ObjectiveText.text = "Today is your son's birthday";
                break;
            case 5:
                ObjectiveText.text = "Go to Pet Shop";
                break;
            case 6:
                ObjectiveText.text = "Your wife wants to do shopping";
                break;
            case 7:
                ObjectiveText.text = "Go to Jewelry Shop";
                break;
            case 8:
                ObjectiveText.text = "Go to Showroom and buy a new car";
                break;
            case 9:
                ObjectiveText.text = "Go to showroom";
                break;
            case 10:
                ObjectiveText.text = "Meet the property dealer";
                break;
            // Levels above 10 keep ObjectiveText's existing text.
            default:
                break;
        }
    }
}
