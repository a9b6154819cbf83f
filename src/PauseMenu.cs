/*
 * Shows the pause menu at once and freezes Time.timeScale 0.25 s later. WaitForSeconds runs on
 * scaled time, so that wait still passes before the freeze.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseMenu : MonoBehaviour
{
    public GameObject pauseMenu;
    public PlayerController player;

    public void PauseGame()
    {
        StartCoroutine(Delay());
        pauseMenu.SetActive(true);
        player.pauseMenuOpened = true;
    }

    public void RateGame()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.voyager");
    }

    IEnumerator Delay()
    {
        yield return new WaitForSeconds(0.25f);
        Time.timeScale = 0f;
    }

    public void Resume()
    {
        // A Delay still waiting would freeze the game again once the menu is gone.
        StopAllCoroutines();
        Time.timeScale = 1f;
        pauseMenu.SetActive(false);
        player.pauseMenuOpened = false;
    }

    public void MainMenu()
    {
        // timeScale is global and survives LoadScene, so scene 0 would otherwise start frozen.
        Time.timeScale = 1f;
        SceneManager.LoadScene(0);
    }

}
