/*
 * Menu scroller with two rows. MoveDown toggles between y 1, labelled "Asteroids", and y -8.4,
 * labelled "Back". A one-finger drag scrolls the row horizontally within clamped limits. Every
 * frame, the entries in text and text2 are hidden when a stored score passes a threshold or a
 * planet's PlayerPrefs flag equals 1. GetInt returns 0 for unset keys, so at first nothing is
 * hidden. The code here only deactivates entries and never turns them back on.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlanetsMenu : MonoBehaviour
{
    public GameObject[] text;
    public GameObject[] text2;
    public Text button;

    private bool moveDown;

    public void MainMenu()
    {
        SceneManager.LoadScene(0);
    }

    public void MoveDown()
    {
        if(!moveDown)
        {
            moveDown = true;

        }
        else
        {
            moveDown = false;

        }
    }

    private void Update()
    {
        if (!moveDown)
            button.text = "Asteroids";
        else
            button.text = "Back";

        if (moveDown)
            transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x, -8.4f, -10), 10 * Time.deltaTime);
        else
            transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x, 1, -10), 10 * Time.deltaTime);

        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                Vector2 touchDeltaPosition = Input.GetTouch(0).deltaPosition;
                // The minus sign scrolls against the finger, at 0.05 units per pixel of drag.
                transform.Translate(-touchDeltaPosition.x * 0.05f, 0, 0);

                Vector3 clampVarriable = transform.position;

                // The lower row allows x from 0 to 20, and the upper row allows x from 0 to 120.
                if(moveDown)
                    clampVarriable.x = Mathf.Clamp(clampVarriable.x, 0, 20);
                else
                    clampVarriable.x = Mathf.Clamp(clampVarriable.x, 0, 120);

                //keep the z axis constant
                clampVarriable.z = -10;

                transform.position = clampVarriable;



            }
        }

        // These comparisons are strict, so a high score of 20 leaves text[0] visible and 21 hides
        // it.
        if(PlayerPrefs.GetInt("HIGHSCORE") > 20)
        {
            text[0].SetActive(false);
            text[8].SetActive(false);
        }

        // The flag keys are planet names with " (Instance)" appended.
        if (PlayerPrefs.GetInt("Mercury (Instance)") == 1)//if already obtained
            text[0].SetActive(false);
        if (PlayerPrefs.GetInt("Candy (Instance)") == 1)//if already obtained
            text[8].SetActive(false);


        if (PlayerPrefs.GetInt("HIGHSCORE") > 30 || PlayerPrefs.GetInt("Helling (Instance)") == 1)
            text[12].SetActive(false);

        if (PlayerPrefs.GetInt("HIGHSCORE") > 50 || PlayerPrefs.GetInt("Venus (Instance)") == 1)
            text[1].SetActive(false);

        if (PlayerPrefs.GetInt("HIGHSCORE") > 70 ||PlayerPrefs.GetInt("Mars (Instance)") == 1)
            text[2].SetActive(false);

        if (PlayerPrefs.GetInt("HIGHSCORE") > 90 ||PlayerPrefs.GetInt("Jupiter (Instance)") == 1)
            text[3].SetActive(false);

        if (PlayerPrefs.GetInt("HIGHSCORE") > 120 || PlayerPrefs.GetInt("Neptune (Instance)") == 1)
            text[4].SetActive(false);

        if (PlayerPrefs.GetInt("HIGHSCORE") > 150 || PlayerPrefs.GetInt("Uranus (Instance)") == 1)
            text[5].SetActive(false);

        if (PlayerPrefs.GetInt("HIGHSCORE") > 150 || PlayerPrefs.GetInt("Ceres (Instance)") == 1)
            text[6].SetActive(false);

        // A high score above 170 hides two entries at once, and each one can also be hidden by its
        // own flag below.
        if (PlayerPrefs.GetInt("HIGHSCORE") > 170)
        {
            text[7].SetActive(false);
            text[9].SetActive(false);
        }

        if (PlayerPrefs.GetInt("Haumea (Instance)") == 1)
            text[7].SetActive(false);
        if (PlayerPrefs.GetInt("Eris (Instance)") == 1)
            text[9].SetActive(false);


       

        if (PlayerPrefs.GetInt("HIGHSCORE") > 175)
        {
            text[10].SetActive(false);
            text[11].SetActive(false);
        }

        if (PlayerPrefs.GetInt("Pluto (Instance)") == 1)
            text[10].SetActive(false);
        if (PlayerPrefs.GetInt("Titan (Instance)") == 1)
            text[11].SetActive(false);

        // text2 is driven by RAPIDHIGH, which is kept apart from HIGHSCORE.
        if (PlayerPrefs.GetInt("RAPIDHIGH") > 50)
            text2[0].SetActive(false);

        if (PlayerPrefs.GetInt("RAPIDHIGH") > 100)
        {
            text2[1].SetActive(false);
            text2[2].SetActive(false);
        }

        // This is the lowest threshold: any high score above 5 hides text[13].
        if (PlayerPrefs.GetInt("HIGHSCORE") > 5)
            text[13].SetActive(false);
    }
}
