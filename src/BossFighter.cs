/*
 * A thrown object for the boss fight. A mouse click launches it along its local x axis at speed 20
 * and detaches it from its parent. Hitting the object tagged BOSS reverses its direction, adds 3
 * points and shows feedback for 1.5 s. Touching the planet named "lowpoly_earth (4)" parents it to
 * that planet and stops it. While inAir is set, ReduceTime takes one from airTime every 0.5 s, and
 * only a BOSS hit clears inAir and restores airTime to 2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BossFighter : MonoBehaviour
{
    private float x;
    /// <summary>
    /// With ticks every 0.5 s, the value 2 reaches 0 about 1 s after a launch, and at 0 Update ends
    /// the game.
    /// </summary>
    private int airTime = 2;
    private bool inAir;

    public GameObject player;
    public GameObject plus3;

    private GameObject hitEffect;

    void Start()
    {
        InvokeRepeating("ReduceTime", 0.5f, 0.5f);
    }

    void ReduceTime()
    {
        if(inAir)
        {
            airTime--;
        }
    }

    public void Update()
    {
        // x is the speed along local x: 20 in flight, -20 after a boss hit, 0 once attached to the
        // planet.
        transform.Translate(new Vector3(1,0,0)* x*Time.deltaTime);

        if(Input.GetMouseButtonDown(0) && inAir == false)
        {
            x = 20;
            transform.parent = null;
            // Delay turns the collider back on 0.4 s later, so no collisions register during the
            // first 0.4 s of flight.
            GetComponent<CircleCollider2D>().enabled = false;
            StartCoroutine(Delay());
            inAir = true;

        }

        if(airTime == 0)
        {
            player.GetComponent<PlayerController>().EndGame();
            PlayerController.bossOut = true;
        }

    }

    IEnumerator Delay2()
    {
        yield return new WaitForSeconds(1.5f);
        plus3.SetActive(false);
        if (hitEffect)
            hitEffect.SetActive(false);
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.transform.tag  == "PLANET" && collision.transform.name == "lowpoly_earth (4)")
        {
            this.transform.parent = collision.transform;
            x = 0;
        }

        if (collision.transform.tag == "BOSS")
        {
            hitEffect = collision.transform.GetChild(0).gameObject;
            collision.transform.GetChild(0).gameObject.SetActive(true);

            // For example, 20 becomes -20, sending it back the way it came.
            x *= -1;
            plus3.SetActive(true);
            StartCoroutine(Delay2());
            PlayerController.points += 3;
            inAir = false;
            airTime = 2;

            player.GetComponent<PlayerController>().scoreText.text = PlayerController.points.ToString();

        }

    }

    IEnumerator Delay()
    {
        yield return new WaitForSeconds(.4f);
        transform.GetComponent<CircleCollider2D>().enabled = true;
    }
}
