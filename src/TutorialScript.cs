/*
 * Runs the tutorial version of the planet hop, where a tap is accepted only at scripted moments.
 * Crossing a trigger listed in cube freezes time and waits for a tap. Landing on a planet listed
 * in tryYourself allows a tap without the freeze. Running out of air time or hitting a BAR shows
 * "Try again." and reloads scene 2 after 3 s, while landing on the object named lowpoly_earth (5)
 * loads scene 1 after 2 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TutorialScript : MonoBehaviour
{
    float x;
    float leapSign = -1;
    public CameraController cam;
    public Vector3 distance;
    bool inAir;
    float airTime = 2;
    /// <summary>
    /// A tap launches only while both acceptInput and move are true; every planet landing first
    /// clears acceptInput.
    /// </summary>
    bool acceptInput;
    public Text tutorial;
    public GameObject[] cube;
    public GameObject[] tryYourself;
    bool move;
    
    // Start is called before the first frame update
    void Start()
    {
        // Same countdown as the main game: two 0.5 s ticks in the air end the attempt.
        InvokeRepeating("ReduceTime", 0.5f, 0.5f);
    }

    void ReduceTime()
    {
        if (inAir == true)
        {
            airTime -= 1;
        }
    }

    

    private void Update()
    {
        transform.Translate(new Vector3(0, 0, x * Time.deltaTime));
        if (transform.parent == null)
        {
            inAir = true;
        }
        else
        {
            inAir = false;
        }
        // Setting -1 makes the end fire only once, because later ticks keep airTime below 0.
        if (airTime == 0)
        {
            EndGame();
            airTime = -1;
        }
        // The hop also restores timeScale to 1 after the freeze set in Delay.
        if (Input.GetMouseButtonDown(0) && acceptInput && move == true)
        {
            x = 20 * leapSign;
            transform.parent = null;
            Time.timeScale = 1;
            move = false;
        }
        Vector3 temp2 = transform.position;
        temp2.z = 0;
        transform.position = temp2;
    }

    void EndGame()
    {
        
        
        tutorial.text = "Try again.";
        StartCoroutine(Delay3());
        
    }

    IEnumerator Delay3()
    {
        yield return new WaitForSeconds(3);
        SceneManager.LoadScene(2);
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.transform.tag == "BAR")
        {
            EndGame();
        }

        if (collision.transform.tag == "PLANET")
        {
            transform.parent = collision.transform;
            x = 0;
            transform.LookAt(transform.parent);
            acceptInput = false;
            inAir = false;
            distance = Camera.main.transform.position - collision.transform.position;
            Vector3 temp = transform.position;
            temp.z = 0;
            transform.position = temp;
            airTime = 2;
            // Every tutorial landing lights child 0; there is no quick-landing scoring here.
            collision.transform.GetChild(0).transform.gameObject.SetActive(true);
            // A listed planet turns input back on right after the landing cleared it.
            for (int i = 0; i < tryYourself.Length; i++)
            {
                if (collision.transform.gameObject == tryYourself[i])
                {
                    acceptInput = true;
                    StartCoroutine(Delay2());
                    tutorial.GetComponent<Animator>().Play("Tutorial", -1, 0f);
                }
            }
            
            if (collision.transform.name == "lowpoly_earth (5)")
            {
                tutorial.text = "Now you are ready.";
                StartCoroutine(Delay5());
            }

        }
    }

    IEnumerator Delay5()
    {
        yield return new WaitForSeconds(2);
        SceneManager.LoadScene(1);
    }
    

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Only objects listed in cube start the guided step.
        for (int i = 0; i < cube.Length; i++)
        {
            if (collision.gameObject == cube[i])
            {
                acceptInput = true;
                tutorial.GetComponent<Animator>().Play("Tutorial", -1, 0f);
            StartCoroutine(Delay());

            }
        }
    }

    IEnumerator Delay()
    {

        yield return new WaitForSeconds(0.15f);
        tutorial.text = "Tap to go to the next Planet.";
        // The freeze comes after the wait because a scaled WaitForSeconds would never finish at
        // timeScale 0; the tap in Update lifts it.
        Time.timeScale = 0;
        move = true;

    }
    IEnumerator Delay2()
    {

        yield return new WaitForSeconds(0.1f);
        tutorial.text = "Now try yourself.";
        // Unlike Delay, time keeps running, so the player chooses when to hop.
        move = true;
    }
}
