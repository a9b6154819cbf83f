/*
 * Drives meteorite spawning and the meteor-shower countdown once the first mouse press arrives.
 * Spawn runs every 1.5 s but only instantiates while spawn is true. In normal mode StartSpawning
 * fires at 10 s and then every 15 s, opening a 5 s shower. Delay then closes the shower and resets
 * time to 10. Setting PlayerPrefs "RAPID" to 1 keeps spawn true every frame, so meteorites arrive
 * every 1.5 s without pause. Once PlayerController.endGame is set, the UI is hidden and no more
 * meteorites spawn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MeteoriteSpawner : MonoBehaviour
{
    public GameObject meteorite;
    private float random;
    private int time = 10;
    public Text meteorTime;
    public Text timer;
    public GameObject beQuick;
    private bool spawn;

    private bool rapidDeathMode;

    private bool clicked;

    // Start is called before the first frame update
    void Start()
    {
        if (PlayerPrefs.GetInt("RAPID") == 1)
            rapidDeathMode = true;

        clicked = false;
    }

    void ReduceTime()
    {
        // Ticks land at about 1 s through 10 s, so time hits 0 when the shower starts. It stays at
        // 0 for the 5 s window, then counts down again from 10 to reach 0 as the next
        // StartSpawning fires.
        if (time > 0 && !PlayerController.endGame)
        {
            time--;

            if (beQuick.activeInHierarchy)
                beQuick.SetActive(false);

            // The sound plays on 3, 2 and 1, but not on 0.
            if (time <= 3 && time != 0)
                GetComponent<AudioSource>().Play();
     
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(PlayerController.endGame)
        {
            timer.gameObject.SetActive(false);
            beQuick.SetActive(false);
            meteorTime.gameObject.SetActive(false);
            return;
        }

        // GetMouseButton is true on every frame the button is held, so clicked stops the loops
        // from being registered more than once.
        if(Input.GetMouseButton(0) && !clicked)
        {
            InvokeRepeating("Spawn", 1.5f, 1.5f);

            if (!rapidDeathMode)
            {
                InvokeRepeating("StartSpawning", 10, 15);
                InvokeRepeating("ReduceTime", 1, 1);
            }

            clicked = true;

        }


        if (rapidDeathMode)
        {
            spawn = true;
            Color temp = meteorTime.color;
            temp.a = 0.4f;
            meteorTime.color = temp;
        }
        else
        {

            // For example, 10 shows "0:10" and 7 shows "0:07".
            if (time == 10)
                meteorTime.text = "Meteor Shower in 0:" + time.ToString();
            else
            if (time < 10)
                meteorTime.text = "Meteor Shower in 0:0" + time.ToString();

            timer.text = time.ToString();

            if (time == 0)
                beQuick.SetActive(true);

            // At 2 and 1 neither branch runs, so the animation and the visible timer carry over
            // from 3.
            if (time == 3)
            {
                meteorTime.gameObject.GetComponent<Animator>().Play("MeteorTime", -1, 0f);
                timer.gameObject.SetActive(true);


            }
            else
            if (time > 3 || time == 0)
            {
                meteorTime.gameObject.GetComponent<Animator>().Play("Static", -1, 0f);
                timer.gameObject.SetActive(false);
            }
        }
    }

    void StartSpawning()
    {
        spawn = true;

        Color temp = meteorTime.color;
        temp.a = 0.4f;
        meteorTime.color = temp;

        StartCoroutine(Delay());
    }

    void Spawn()
    {
        if (spawn && !PlayerController.endGame)
            Instantiate(meteorite, transform.position, Quaternion.identity);
    }

    /// <summary>
    /// Ends the 5 s shower window started by StartSpawning and restores full label opacity.
    /// </summary>
    IEnumerator Delay()
    {
        yield return new WaitForSeconds(5f);
        spawn = false;
        time = 10;

        Color temp = meteorTime.color;
        temp.a = 1f;
        meteorTime.color = temp;
    }
}
