/*
 * While the PlayerController on this object has boss set, each physics step starts a coroutine.
 * After 0.2 s it deactivates every active PLANET-tagged object except "lowpoly_earth (4)".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ChangeToBossFight : MonoBehaviour
{
    public void FixedUpdate()
    {
        if (GetComponent<PlayerController>().boss == true)
            StartCoroutine(Delay());  
    }

    IEnumerator Delay()
    {
        yield return new WaitForSeconds(0.2f);

        GameObject[] planets = GameObject.FindGameObjectsWithTag("PLANET");
        for (int i = 0; i < planets.Length; i++)
        {
            if (planets[i].name != "lowpoly_earth (4)")
                 planets[i].SetActive(false);
        
        }
    }
}
