/*
 * Drives the main menu's settings panel, storing weather, control scheme, day or night and sound
 * choices in PlayerPrefs and showing one check mark per group. Start replays the stored values
 * through the same click handlers the UI buttons call. That both restores the marks and rewrites
 * each key in its normalized form. Opening the panel stops game time and the OK button restarts
 * it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenuSetting : MonoBehaviour
{
    //setting objects
    public GameObject buttonschecked, steeringchecked, tiltchecked;
    //selections
    public GameObject setting, mainmenu;
    //daynight
    public GameObject chkday, chknight;
    //weather
    public GameObject chkrain, chksnow, chksunny;
    //sound
    public GameObject soundON, soundOFF, sound;

     void Start()
    {
        //weather checking
        int weather = PlayerPrefs.GetInt("weather", 0);

        // A missing weather key reads 0 and, like any value other than 1 or 2, ends in Sunnyclick,
        // which stores 3.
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

        // Controls defaults to 1; anything other than 1 or 2 selects tilt and is stored back as 3.
        if (control == 1)
        {//Buttons Clicked
            ButtonsOptionClicked();

        }
        else if (control == 2)
        {//Wheel Steering Clicked
            SteeringOptionClicked();

        }
        else
        {//tilt steering Clicked = 3
            TiltOptionClicked();
        }

        //day close
        int day = PlayerPrefs.GetInt("daynight", 1);

        // Only 1 counts as day; 2 or any other value selects night and stores 2.
        if (day == 1)
        {//day clicked
            dayclick();

        }
        else
        {//night Clicked
            nightclick();
        }

        int Sound = PlayerPrefs.GetInt("sound", 1);
        // Sound uses 1 for on and 2 for off; any other value becomes off.
        if (Sound == 1)
        {//soundON clicked
            soundOnclick();

        }
        else
        {//soundOFF Clicked
            soundoffclick();
        }
    }

  
    public void settingbttn()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        mainmenu.SetActive(false);
        setting.SetActive(true);
        // Time.timeScale 0 halts scaled time while the panel is open, so okbttn has to run to set
        // it back to 1.
        Time.timeScale = 0;
       
    }

    public void okbttn()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        Time.timeScale = 1;
        setting.SetActive(false);
        mainmenu.SetActive(true);
    }

    public void soundOnclick()
    {
        // Every handler plays the button click, so Start plays it once for each setting it
        // restores.
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        PlayerPrefs.SetInt("sound", 1);
        soundON.SetActive(true);
        soundOFF.SetActive(false);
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

    public void dayclick() //day click
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        PlayerPrefs.SetInt("daynight", 1); 
        chkday.SetActive(true);
        chknight.SetActive(false);
        // Unlike nightclick, this also plays whichever AudioSource FindObjectOfType returns first,
        // which need not be the one on buttonclick.
        FindObjectOfType<AudioSource>().Play();
    }

    public void nightclick()  //night click
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        PlayerPrefs.SetInt("daynight", 2);
        chknight.SetActive(true);
        chkday.SetActive(false);

    }

    /// <summary>
    /// Each weather handler activates its own mark and clears the other two, so exactly one stays
    /// visible.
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
        // tiltEnabled mirrors Controls as a yes/no flag: it is 1 only for tilt (3), and 0 for
        // buttons and steering.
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
