/*
 * Handles a scrolling level list. A level press stores the chosen level as the 1-based
 * CurrentLevel, shows the loading image and loads the environment selection scene, while back
 * returns to the main menu.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelSelectionScriptScroll : MonoBehaviour
{
   


    void Start()
    {
        Time.timeScale = 1;//timescale
  

     

    }

    public void LevelButtonClicked(int level)
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        PlayerPrefs.SetInt("CurrentLevel", (level +1));

        GameObject.Find("Loading").GetComponent<Image>().enabled = true;
        Application.LoadLevel("Environment Selection");

    }
    

    

    // Update is called once per frame
    void Update()
    {

    }

    public void BackButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        Application.LoadLevel("MainMenu");
    }    
   
}
