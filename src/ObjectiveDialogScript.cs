/*
 * Shows an objective dialog at level start with the gameplay buttons hidden. OK marks the game as
 * started and plays the close animation; 0.7 s later the dialog is removed and the buttons return.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObjectiveDialogScript : MonoBehaviour
{

    public GameObject ObjectiveDialog;
    public Animator obj;

    // Start is called before the first frame update
    void Start()
    {
        FindObjectOfType<GameplayScript>().HideGameButtons();
    }

    public void HideObjectiveDialog()
    {

        ObjectiveDialog.SetActive(false);    
        FindObjectOfType<GameplayScript>().ShowGameButtons();

    }

    public void OkButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        GameplayScript.isGameStarted = true;
        obj.SetBool("Close", true);
        Invoke("HideObjectiveDialog", 0.7f);
    }
}
