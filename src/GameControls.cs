using UnityEngine;

/// <summary>
/// Level stages: Trigger is the level being played, and a pick-up moves the level on to stage
/// ConditionNo, shown from Conditions (stage N at index N-1).
/// </summary>
public class GameControls : MonoBehaviour
{
    public static int Trigger;
    public static int ConditionNo;
    public GameObject[] Conditions;

    void Start()
    {
        Trigger = PlayerPrefs.GetInt("CurrentLevel", 1);
    }

    public void SwitchF()
    {
        Conditions[ConditionNo - 1].SetActive(true);
    }

    public void HideButtons()
    {
        FindObjectOfType<GameplayScript>().HideGameButtons();
    }

    public void showButtons()
    {
        FindObjectOfType<GameplayScript>().ShowGameButtons();
    }
}
