using UnityEngine;

/// <summary>
/// Game buttons and level completion of a level scene.
/// </summary>
public class GameplayScript : MonoBehaviour
{
    public static bool isGameStarted;
    public static bool gameCompleteBool;
    public GameObject GameButtons, LevelCompletePanel;

    // Static state survives a scene load, so each level starts neither started nor complete.
    void Start()
    {
        isGameStarted = false;
        gameCompleteBool = false;
    }

    public void HideGameButtons()
    {
        GameButtons.SetActive(false);
    }

    public void ShowGameButtons()
    {
        GameButtons.SetActive(true);
    }

    /// <summary>
    /// Shows the level-complete panel, unlocks the next level and shows an ad. totalLevels is the
    /// count of unlocked levels and stays within the ten levels of the grid.
    /// </summary>
    public void GameCompleteforAdsCalling()
    {
        HideGameButtons();
        LevelCompletePanel.SetActive(true);
        int next = Mathf.Min(PlayerPrefs.GetInt("CurrentLevel", 1) + 1, 10);
        if (next > PlayerPrefs.GetInt("totalLevels", 1))
        {
            PlayerPrefs.SetInt("totalLevels", next);
        }
        FindObjectOfType<AdsCalling>().ShowInterstialAd();
    }
}
