/*
 * When a collider tagged "Hand" enters and GameControls.Trigger is 2, 3 or 5, this schedules a
 * method 1.5 s later that deactivates this object, sets ConditionNo to the same number, calls
 * SwitchF and hides PickButton. Other Trigger values do nothing.
 */
using UnityEngine;

public class TargetScript : MonoBehaviour {
    public GameObject PickButton;
    void OnTriggerEnter(Collider hand)
    {
        if (hand.gameObject.tag == "Hand")
        {
            // Trigger is read at contact, not when the delayed method runs.
            if (GameControls.Trigger == 2)
            {
                Invoke("Destoy2", 1.5f);
            }
            else if (GameControls.Trigger == 3)
            {
                Invoke("Destoy3", 1.5f);
            }
            else if (GameControls.Trigger == 5)
            {
                Invoke("Destoy5", 1.5f);
            }
        }
    }
    void Destoy2()
    {
        gameObject.SetActive(false);
        GameControls.ConditionNo = 2;
        FindObjectOfType<GameControls>().SwitchF();
        PickButton.SetActive(false);
    } 
    void Destoy3()
    {
        gameObject.SetActive(false);
        GameControls.ConditionNo = 3;
        FindObjectOfType<GameControls>().SwitchF();
        PickButton.SetActive(false);
    }
      void Destoy5()
    {
        gameObject.SetActive(false);
        GameControls.ConditionNo = 5;
        FindObjectOfType<GameControls>().SwitchF();
        PickButton.SetActive(false);
    }
}
