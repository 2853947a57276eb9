/*
 * Drives a settings panel for weather, control scheme, day or night and sound. Each choice is kept
 * in PlayerPrefs and shown with one visible check mark per group. Start reads every stored key and
 * calls the matching click handler, so the same handlers both restore state on load and record new
 * choices from UI buttons. okbttn then closes the other panels and opens the bus selection panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelSelctSetting : MonoBehaviour
{
    //setting objects
    public GameObject buttonschecked, steeringchecked, tiltchecked;
    //selections
    public GameObject BusSelection, setting, LevelSelection, MainMenu;
    //daynight
    public GameObject chkday, chknight;
    //weather
    public GameObject chkrain, chksnow, chksunny;
    //sound
    public GameObject soundON, soundOFF, sound, soundL;

     void Start()
    {
        //weather checking
        int weather = PlayerPrefs.GetInt("weather", 0);

        // A missing key reads as 0 and lands in the else branch, so Sunnyclick runs and rewrites
        // the key as 3. Any value other than 1 or 2 is normalized to 3 the same way.
        if (weather == 1)
        {//Rainy
            Rainclick();
        }
        else if (weather == 2)
        { //Snowy 
            Snowclick();
        }
        else
        { //Sunny = 3
            Sunnyclick();
        }

        //control checking
        int control = PlayerPrefs.GetInt("Controls", 1);

        // Values other than 1 and 2 fall through to tilt, which stores 3. The default of 1 picks
        // buttons on a first run.
        if (control == 1)
        {//Buttons Clicked
            ButtonsOptionClicked();

        } else if (control == 2) 
        {//Wheel Steering Clicked
           SteeringOptionClicked();

        } else
        {//tilt steering Clicked = 3
           TiltOptionClicked();
        }





        //day close
        int day = PlayerPrefs.GetInt("daynight", 1);

        // Only 1 means day; every other value, including 2, selects night.
        if (day == 1)
        {//day clicked
           dayclick();

        }
        else
        {//night Clicked
            nightclick();
        }

        int Sound = PlayerPrefs.GetInt("sound", 1);
        // Sound is stored as 1 for on and 2 for off. Any other value is treated as off and
        // rewritten as 2.
        if (Sound == 1)
        {//soundON clicked
            soundOnclick();

        }
        else
        {//soundOFF Clicked
            soundoffclick();
        }

    }


     void Update()
    {

    }
    public void soundOnclick()
    {
        // Every handler plays the shared click sound, so Start also plays it once for each setting
        // it restores.
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        PlayerPrefs.SetInt("sound", 1);
        soundON.SetActive(true);
        soundOFF.SetActive(false);
        // The sound object follows the setting here, while soundL is only updated by okbttn.
        sound.SetActive(true);

    }

    public void soundoffclick()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        PlayerPrefs.SetInt("sound", 2);
        soundOFF.SetActive(true);
        soundON.SetActive(false);
        sound.SetActive(false);

    }

    public void okbttn()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
 
        // After this only BusSelection stays active; the three other panels are hidden.
        MainMenu.SetActive(false);
        LevelSelection.SetActive(false);
        setting.SetActive(false);
        BusSelection.SetActive(true);

        // Start has always written sound by now, so this read without a default sees 1 or 2. An
        // absent key would read 0 and hide soundL.
        int Sound = PlayerPrefs.GetInt("sound");
        if(Sound == 1)
        {
            soundL.SetActive(true);
        }
        else
        {
            soundL.SetActive(false);
        }
    }

    public void dayclick() //day click
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        PlayerPrefs.SetInt("daynight", 1);
        chkday.SetActive(true);
        chknight.SetActive(false);

    }

    public void nightclick()  //night click
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        PlayerPrefs.SetInt("daynight", 2);
        chknight.SetActive(true);
        chkday.SetActive(false);

    }

    /// <summary>
    /// The three weather handlers keep exactly one of the rain, snow and sunny marks active,
    /// storing the codes 1, 2 and 3.
    /// </summary>
    public void Rainclick()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        PlayerPrefs.SetInt("weather", 1);
        chkrain.SetActive(true);
        chksnow.SetActive(false);
        chksunny.SetActive(false);

    }

    public void Snowclick() 
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        PlayerPrefs.SetInt("weather", 2);
        chksnow.SetActive(true);
        chkrain.SetActive(false);
        chksunny.SetActive(false);
    }

    public void Sunnyclick()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        PlayerPrefs.SetInt("weather", 3);
        chksunny.SetActive(true);
        chkrain.SetActive(false);
        chksnow.SetActive(false);

    }

    public void ButtonsOptionClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        PlayerPrefs.SetInt("Controls", 1);
        // tiltEnabled is a separate flag kept in step with Controls: it is 1 only when tilt
        // (Controls 3) is chosen, and 0 for buttons and steering.
        PlayerPrefs.SetInt("tiltEnabled", 0);
        buttonschecked.SetActive(true);
        steeringchecked.SetActive(false);
        tiltchecked.SetActive(false);

    }

    public void SteeringOptionClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        PlayerPrefs.SetInt("Controls", 2);
        PlayerPrefs.SetInt("tiltEnabled", 0);
        buttonschecked.SetActive(false);
        steeringchecked.SetActive(true);
        tiltchecked.SetActive(false);

    }

    public void TiltOptionClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        PlayerPrefs.SetInt("Controls", 3);
        PlayerPrefs.SetInt("tiltEnabled", 1);
        buttonschecked.SetActive(false);
        steeringchecked.SetActive(false);
        tiltchecked.SetActive(true);

    }

}
