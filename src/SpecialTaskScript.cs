/*
 * Runs scripted scene events from trigger contacts. OnTriggerEnter matches the other collider's
 * tag, in most branches only while this object is tagged "ThirdPerson", and switches ListOfAssets
 * entries, animator bools, Questions children and Rigidbody.isKinematic. Longer scenes run as
 * timed chains in which each method schedules the next by name with Invoke, and the last step
 * hands control back to the player. What each ListOfAssets index holds differs between branches,
 * so it depends on the scene. The completion branches and fadeOut call GameCompleteforAdsCalling
 * only while the static GameplayScript.gameCompleteBool is false, and set it right after.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SWS;
using UnityEngine.UI;
public class SpecialTaskScript : MonoBehaviour
{

    /// <summary>
    /// Indices up to 14 are read, so a scene that reaches the Reception1 branch needs at least 15
    /// entries; a shorter array throws IndexOutOfRangeException when that branch runs.
    /// </summary>
    public GameObject[] ListOfAssets;
    public Avatar Female2;
    /// <summary>
    /// Dialogue steps show children 0, 1 and 2 of this object in turn, so it needs at least three
    /// children.
    /// </summary>
    public GameObject Questions;
    void OnTriggerEnter(Collider othr)
    {



        // An "Awake" contact matches here and, since the chain stops at the first match, nothing
        // happens.
        if (othr.gameObject.tag == "Awake" && gameObject.tag == "ThirdPerson")
        {
        }

        else if (othr.gameObject.tag == "CompleteAll" && gameObject.tag == "ThirdPerson")
        {        
            // StartCoroutine runs fadeIn up to its first yield at once, so the Image already has
            // its black starting color before the next line enables it.
            GetComponent<Rigidbody>().isKinematic = true;
            StartCoroutine(fadeIn(1f, 1.5f, ListOfAssets[7].GetComponent<Image>()));
            ListOfAssets[7].GetComponent<Image>().enabled = true;

        }

        else if (othr.gameObject.tag == "Invester" && gameObject.tag == "ThirdPerson")
        {
            ListOfAssets[0].SetActive(false);
            ListOfAssets[1].SetActive(true);
            ListOfAssets[3].SetActive(true);
        }
        else if (othr.gameObject.tag == "Meeting" && gameObject.tag == "ThirdPerson")
        {
            // Freezes the player by hiding its second child and making its Rigidbody kinematic;
            // Investr runs at 3 s, Investr1 at 6 s and Investr2 at 9 s, which lifts the freeze.
            ListOfAssets[6].SetActive(false);
            ListOfAssets[7].SetActive(false);
            
            ListOfAssets[1].SetActive(false);
            ListOfAssets[2].SetActive(true);
            ListOfAssets[4].SetActive(true);
            gameObject.transform.GetChild(1).gameObject.SetActive(false);
            GetComponent<Rigidbody>().isKinematic = true;
            Questions.transform.GetChild(0).gameObject.SetActive(true);
            Invoke("Investr", 3f);
            // Zeroes the SimpleJoystick's static axis values and puts its stick back at its
            // initial position, so the value held at contact is cleared; later branches repeat
            // this reset.
            CnControls.SimpleJoystick.HorizintalAxis.Value = 0;
            CnControls.SimpleJoystick.VerticalAxis.Value = 0;
            CnControls.SimpleJoystick._stickTransform.anchoredPosition = CnControls.SimpleJoystick._initialStickPosition;


        }
        else if (othr.gameObject.tag == "Reception" && gameObject.tag == "ThirdPerson")
        {
            // The buttons hidden here come back in Thnk, at the end of a chain of Reception at 5
            // s, Receptionøff at 8.5 s and Thnk at 12 s.
            FindObjectOfType<GameControls>().HideButtons();
            ListOfAssets[0].GetComponent<Animator>().SetBool("Talk", true);
            ListOfAssets[1].GetComponent<Animator>().SetBool("Talk", true);
            Questions.transform.GetChild(0).gameObject.SetActive(true);
            Invoke("Reception", 5f);
            CnControls.SimpleJoystick.HorizintalAxis.Value = 0;
            CnControls.SimpleJoystick.VerticalAxis.Value = 0;
            CnControls.SimpleJoystick._stickTransform.anchoredPosition = CnControls.SimpleJoystick._initialStickPosition;
        }
        else if (othr.gameObject.tag == "Heli" && gameObject.tag == "ThirdPerson")
        {
            ListOfAssets[5].SetActive(true);
        }
        else if(othr.gameObject.tag == "File" && gameObject.tag == "ThirdPerson")
        {
           ListOfAssets[0].SetActive(false);
            ListOfAssets[1].SetActive(true);
            ListOfAssets[2].SetActive(true);
        }
        else if (othr.gameObject.tag == "Reception1" && gameObject.tag == "ThirdPerson")
        {
            // Same freeze as Meeting, but it starts two splineMove components and lasts until
            // Customer runs 17.8 s later.
            ListOfAssets[14].SetActive(true);
            ListOfAssets[13].SetActive(false);
            gameObject.transform.GetChild(1).gameObject.SetActive(false);
            GetComponent<Rigidbody>().isKinematic = true;
            ListOfAssets[6].SetActive(true);
            ListOfAssets[4].GetComponent<Animator>().SetBool("Walk", true);
            ListOfAssets[5].GetComponent<Animator>().SetBool("Walk", true);
            ListOfAssets[4].GetComponent<splineMove>().enabled = true;
            ListOfAssets[5].GetComponent<splineMove>().enabled = true;
            CnControls.SimpleJoystick.HorizintalAxis.Value = 0;
            CnControls.SimpleJoystick.VerticalAxis.Value = 0;
            CnControls.SimpleJoystick._stickTransform.anchoredPosition = CnControls.SimpleJoystick._initialStickPosition;
            Invoke("Customer", 17.8f);


        }
        else if (othr.gameObject.tag == "RoomComplete" && gameObject.tag == "ThirdPerson")
        {
            GetComponent<Rigidbody>().isKinematic = true;
            // Checking and then setting the static flag means only the first completion, from any
            // branch or from fadeOut, calls GameCompleteforAdsCalling.
            if (GameplayScript.gameCompleteBool == false)
            {
                FindObjectOfType<GameplayScript>().GameCompleteforAdsCalling();
                GameplayScript.gameCompleteBool = true;
            }

        }
        else if (othr.gameObject.tag == "Room" && gameObject.tag == "ThirdPerson")
        {
            // Chain: question at 3 s shows child 1, question1 at 6 s leaves only child 2, and
            // questio2 at 9 s hides it and releases the player.
            ListOfAssets[13].SetActive(false);
            gameObject.transform.GetChild(1).gameObject.SetActive(false);
            GetComponent<Rigidbody>().isKinematic = true;
            ListOfAssets[8].SetActive(true);
            ListOfAssets[7].SetActive(true);
            ListOfAssets[11].SetActive(false);
            ListOfAssets[12].SetActive(false);
            ListOfAssets[9].SetActive(true);
            ListOfAssets[10].SetActive(true);
            ListOfAssets[8].GetComponent<Animator>().SetBool("Talk", true);
            ListOfAssets[10].GetComponent<Animator>().SetBool("Talk", true);
            Questions.transform.GetChild(0).gameObject.SetActive(true);
            Invoke("question", 3f);
            CnControls.SimpleJoystick.HorizintalAxis.Value = 0;
            CnControls.SimpleJoystick.VerticalAxis.Value = 0;
            CnControls.SimpleJoystick._stickTransform.anchoredPosition = CnControls.SimpleJoystick._initialStickPosition;
        }
        else if(othr.gameObject.tag == "Kitchen" && gameObject.tag == "ThirdPerson")
        {
            ListOfAssets[1].GetComponent<Animator>().SetBool("Foodidle", true);
            ListOfAssets[2].SetActive(true);
        }
        else if(othr.gameObject.tag == "Table" && gameObject.tag == "ThirdPerson")
        {
            // Here ListOfAssets[0], not this object, is the body that gets frozen;
            // ThirdpersonActive reverses these three steps 5.8 s later.
            ListOfAssets[0].transform.GetChild(0).gameObject.SetActive(false);
            ListOfAssets[0].GetComponent<Rigidbody>().isKinematic = true;
            ListOfAssets[1].SetActive(true);
            Invoke("ThirdpersonActive", 5.8f);
            CnControls.SimpleJoystick.HorizintalAxis.Value = 0;
            CnControls.SimpleJoystick.VerticalAxis.Value = 0;
            CnControls.SimpleJoystick._stickTransform.anchoredPosition = CnControls.SimpleJoystick._initialStickPosition;
        }
        else if (othr.gameObject.tag == "Complete" && (gameObject.tag == "ThirdPerson" || gameObject.tag == "Heli"))
        {
            // This branch also fires when this object is tagged "Heli", and it freezes
            // ListOfAssets[0]'s Rigidbody rather than this object's.
            ListOfAssets[0].GetComponent<Rigidbody>().isKinematic = true;
            if (GameplayScript.gameCompleteBool == false)
            {
                FindObjectOfType<GameplayScript>().GameCompleteforAdsCalling();
                GameplayScript.gameCompleteBool = true;
            }

        }
        else if(othr.gameObject.tag == "Complete1" && gameObject.tag == "ThirdPerson")
        {
            ListOfAssets[1].SetActive(false);
            ListOfAssets[6].SetActive(true);
            if (GameplayScript.gameCompleteBool == false)
            {
                FindObjectOfType<GameplayScript>().GameCompleteforAdsCalling();
                GameplayScript.gameCompleteBool = true;
            }

        }
    }


    void ThirdpersonActive()
    {
        ListOfAssets[0].transform.GetChild(0).gameObject.SetActive(true);
        ListOfAssets[0].GetComponent<Rigidbody>().isKinematic = false;
        ListOfAssets[1].SetActive(false);
    }
    void Reception()
    {
        Questions.transform.GetChild(0).gameObject.SetActive(false);
        Questions.transform.GetChild(1).gameObject.SetActive(true);
        // Invoke finds the method by this string, including the ø, so renaming Receptionøff
        // without changing the string stops the chain here.
        Invoke("Receptionøff", 3.5f);
    }
    void Receptionøff()
    {
        Questions.transform.GetChild(0).gameObject.SetActive(false);
        Questions.transform.GetChild(1).gameObject.SetActive(false);
        Questions.transform.GetChild(2).gameObject.SetActive(true);
        ListOfAssets[2].SetActive(false);
        Invoke("Thnk", 3.5f);
    }
    /// <summary>
    /// Ends the Reception chain: clears the talk bools set on contact and shows the buttons again.
    /// </summary>
    void Thnk()
    {
        Questions.transform.GetChild(2).gameObject.SetActive(false);
        ListOfAssets[2].SetActive(false);
        ListOfAssets[3].SetActive(true);
        ListOfAssets[0].GetComponent<Animator>().SetBool("Talk", false);
        ListOfAssets[1].GetComponent<Animator>().SetBool("Talk", false);
        FindObjectOfType<GameControls>().showButtons();
    }
    /// <summary>
    /// Undoes the Reception1 freeze and hides ListOfAssets[6], which that branch showed.
    /// </summary>
    void Customer()
    {
        gameObject.transform.GetChild(1).gameObject.SetActive(true);
        GetComponent<Rigidbody>().isKinematic = false;
        ListOfAssets[3].SetActive(true);
        ListOfAssets[6].SetActive(false);
    }
    void question()
    {
        Questions.transform.GetChild(1).gameObject.SetActive(true);
        Invoke("question1", 3f);
    }
    void question1()
    {
        Questions.transform.GetChild(0).gameObject.SetActive(false);
        Questions.transform.GetChild(1).gameObject.SetActive(false);
        Questions.transform.GetChild(2).gameObject.SetActive(true);
        Invoke("questio2", 3f);

    }
    /// <summary>
    /// Ends the Room chain; it restores the player's child and physics but leaves ListOfAssets[9]
    /// and [10] active.
    /// </summary>
    void questio2()
    {
        Questions.transform.GetChild(2).gameObject.SetActive(false);
        ListOfAssets[13].SetActive(true);
        gameObject.transform.GetChild(1).gameObject.SetActive(true);
        GetComponent<Rigidbody>().isKinematic = false;
        ListOfAssets[8].SetActive(false);
        ListOfAssets[10].GetComponent<Animator>().SetBool("Idle", true);

    }
    void Investr()
    {
        Questions.transform.GetChild(1).gameObject.SetActive(true);
        Invoke("Investr1", 3f);
    }
    void Investr1()
    {

        Questions.transform.GetChild(0).gameObject.SetActive(false);
        Questions.transform.GetChild(1).gameObject.SetActive(false);
        Questions.transform.GetChild(2).gameObject.SetActive(true);
        Invoke("Investr2", 3f);
    }
    /// <summary>
    /// Ends the Meeting chain and reactivates ListOfAssets[6] and [7], which the Meeting branch
    /// hid.
    /// </summary>
    void Investr2()
    {
        Questions.transform.GetChild(2).gameObject.SetActive(false);
        gameObject.transform.GetChild(1).gameObject.SetActive(true);
        GetComponent<Rigidbody>().isKinematic = false;
        ListOfAssets[4].SetActive(false);
        ListOfAssets[2].GetComponent<Animator>().SetBool("Idle", true);
        ListOfAssets[5].SetActive(true);
        ListOfAssets[7].SetActive(true);
        ListOfAssets[6].SetActive(true);
    }
    /// <summary>
    /// i runs from 0 to 1 over t seconds. With t = 1.5 and a start alpha of 0, alpha passes 0.9
    /// after about 1.35 s; the fade-in then ends and one fadeOut takes over.
    /// </summary>
    private IEnumerator fadeIn(float aValue, float t, Image img)
    {
        float alpha = img.color.a;
        // i grows by frame time divided by t, so the loop lasts about t seconds; ListOfAssets[8]
        // is set active on every pass.
        for (float i = 0.0f; i < 1.0f; i += Time.deltaTime / t)
        {
            ListOfAssets[8].SetActive(true);
            // Only alpha changes and RGB stays black; the lerp starts from the alpha the Image had
            // when the coroutine began.
            Color newColor = new Color(0, 0, 0, Mathf.Lerp(alpha, aValue, i));
            img.color = newColor;
            if (img.color.a > 0.9)
            {
                // fadeOut starts from the alpha reached here, just over 0.9, and gets a duration
                // of 10 s.
                StartCoroutine(fadeOut(0f, 10f, ListOfAssets[7].GetComponent<Image>()));
                yield break;
            }
            yield return null;
        }
    }
    /// <summary>
    /// With start alpha a, the lerp to 0 drops below 0.1 once i exceeds 1 - 0.1/a; with a = 0.92
    /// and t = 10 that is i ≈ 0.891, about 8.9 s in.
    /// </summary>
    private IEnumerator fadeOut(float aValue, float t, Image img)
    {
        float alpha = img.color.a;
        for (float i = 0.0f; i < 1.0f; i += Time.deltaTime / t)
        {
            Color newColor = new Color(0, 0, 0, Mathf.Lerp(alpha, aValue, i));
            img.color = newColor;
            // The loop goes on after this, so these lines repeat each frame until i reaches 1; the
            // static flag keeps the completion call to one.
            if (img.color.a < 0.1)
            {
                ListOfAssets[8].SetActive(false);
                ListOfAssets[7].GetComponent<Image>().enabled = false;
                if (GameplayScript.gameCompleteBool == false)
                {
                    FindObjectOfType<GameplayScript>().GameCompleteforAdsCalling();
                    GameplayScript.gameCompleteBool = true;
                }

            }
            yield return null;
        }
    }
    /// <summary>
    /// Hides assets 0, 1 and 4 and shows 2 and 3, leaving higher indices unchanged.
    /// </summary>
    public void HeliButton()
    {
        ListOfAssets[1].SetActive(false);
        ListOfAssets[0].SetActive(false);
        ListOfAssets[4].SetActive(false);
        ListOfAssets[2].SetActive(true);
        ListOfAssets[3].SetActive(true);
    }
}
