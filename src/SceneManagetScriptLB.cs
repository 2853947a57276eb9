using UnityEngine;

/// <summary>
/// Opens the main menu with level selection hidden on scene start.
/// </summary>
public class SceneManagetScriptLB : MonoBehaviour
{
    public GameObject levelSelection, MainMenu;
    // Start is called before the first frame update
    void Start()
    {
        levelSelection.SetActive(false);
        MainMenu.SetActive(true);
    }
}
