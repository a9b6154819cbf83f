/*
 * Lays out planets in an endless row to the right, one spawn every 0.2 s. Each Spawn call moves a
 * running x forward by a random gap, picks a height, and rolls one of 15 values that maps to earth
 * or to a planet material. A material whose unlock check fails falls back to the plain earth
 * prefab. Spawn reads PlayerController's static points and endGame and the saved HIGHSCORE, and
 * adds no planets once endGame is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Spawner : MonoBehaviour
{
    public GameObject earth;
    public GameObject planet;

    /// <summary>
    /// Running x of the last spawn. It starts at 12 and only grows, so planets line up left to
    /// right.
    /// </summary>
    float x = 12;
    float y;
    GameObject lastPlanet;
   
    int random;
    int random2;
    public GameObject randomRot;
    public Material mercury;
    public Material venus;
    public Material mars;
    public Material jupiter;
    public Material neptune;
    public Material uranus;
    public Material ceres;
    public Material haumea;
    
    public Material candy;
    public Material eris;
    public Material pluto;
    public Material titan;
    public Material helling;
    public Material rock;
    bool once;
    // Start is called before the first frame update
    void Start()
    {
        // Runs with no stop condition; once endGame is set, each call simply skips its work.
        InvokeRepeating("Spawn", 0.2f, 0.2f);
    }

    void Spawn()
    {
        
        // 0 or 1, because Random.Range with int bounds excludes the upper bound.
        random2 = Random.Range(0, 2);
        if (PlayerController.endGame == false)
        {
            // Gaps widen once the score reaches 5: 9 to 13 units before, 11 to 14 after; the float
            // overload includes both ends.
            if (PlayerController.points < 5)
            {
                x = x + Random.Range(9f, 13f);
            } else
            {
                x = x + Random.Range(11f, 14f);
            }
            
            // Height anywhere from -1.5 to 5.
            y = Random.Range(-1.5f, 5);
            // 1 to 15. A roll of 1 gives earth, and each of the other 14 values names one
            // material.
            random = Random.Range(1, 16);
            // A material is used when HIGHSCORE passes its threshold or its own PlayerPrefs key is
            // 1; rock has only the threshold of 5. For example, a roll of 6 with HIGHSCORE 100 and
            // no Neptune key skips every branch and falls to the final else, spawning earth. With
            // no high score and no keys, every roll gives earth.
            if (random == 1)
            {
                lastPlanet = Instantiate(earth, new Vector3(x, y), Quaternion.identity);
            }
            else if (random == 2 && (PlayerPrefs.GetInt("HIGHSCORE") > 20 || PlayerPrefs.GetInt("Mercury (Instance)") == 1))
            {
                lastPlanet = Instantiate(planet, new Vector3(x, y), Quaternion.identity);
                // Every non-earth option uses the same prefab and differs only in the material set
                // right after Instantiate.
                lastPlanet.GetComponent<MeshRenderer>().material = mercury;
            }
            else if (random == 14 && (PlayerPrefs.GetInt("HIGHSCORE") > 20 || PlayerPrefs.GetInt("Candy (Instance)") == 1))
            {
                lastPlanet = Instantiate(planet, new Vector3(x, y), Quaternion.identity);
                lastPlanet.GetComponent<MeshRenderer>().material = candy;
            }
            else if (random == 3 && (PlayerPrefs.GetInt("HIGHSCORE") > 50 || PlayerPrefs.GetInt("Venus (Instance)") == 1))
            {
                lastPlanet = Instantiate(planet, new Vector3(x, y), Quaternion.identity);
                lastPlanet.GetComponent<MeshRenderer>().material = venus;
            }
            else if (random == 4 && (PlayerPrefs.GetInt("HIGHSCORE") > 70 || PlayerPrefs.GetInt("Mars (Instance)") == 1))
            {
                lastPlanet = Instantiate(planet, new Vector3(x, y), Quaternion.identity);
                lastPlanet.GetComponent<MeshRenderer>().material = mars;
            }
            else if (random == 5 && (PlayerPrefs.GetInt("HIGHSCORE") > 90 || PlayerPrefs.GetInt("Jupiter (Instance)") == 1))
            {
                lastPlanet = Instantiate(planet, new Vector3(x, y), Quaternion.identity);
                lastPlanet.GetComponent<MeshRenderer>().material = jupiter;
            } else if (random == 6 && (PlayerPrefs.GetInt("HIGHSCORE") > 120 || PlayerPrefs.GetInt("Neptune (Instance)") == 1))
            {
                lastPlanet = Instantiate(planet, new Vector3(x, y), Quaternion.identity);
                lastPlanet.GetComponent<MeshRenderer>().material = neptune;
            }
            else if (random == 7 && (PlayerPrefs.GetInt("HIGHSCORE") > 150 || PlayerPrefs.GetInt("Uranus (Instance)") == 1))
            {
                lastPlanet = Instantiate(planet, new Vector3(x, y), Quaternion.identity);
                lastPlanet.GetComponent<MeshRenderer>().material = uranus;
            }
            else if (random == 8 && (PlayerPrefs.GetInt("HIGHSCORE") > 150 || PlayerPrefs.GetInt("Ceres (Instance)") == 1))
            {
                lastPlanet = Instantiate(planet, new Vector3(x, y), Quaternion.identity);
                lastPlanet.GetComponent<MeshRenderer>().material = ceres;
            }
            else if (random == 9 && (PlayerPrefs.GetInt("HIGHSCORE") > 170 || PlayerPrefs.GetInt("Haumea (Instance)") == 1))
            {
                lastPlanet = Instantiate(planet, new Vector3(x, y), Quaternion.identity);
                lastPlanet.GetComponent<MeshRenderer>().material = haumea;
            }
            else if (random == 10 && (PlayerPrefs.GetInt("HIGHSCORE") > 170 || PlayerPrefs.GetInt("Eris (Instance)") == 1))
            {
                lastPlanet = Instantiate(planet, new Vector3(x, y), Quaternion.identity);
                lastPlanet.GetComponent<MeshRenderer>().material = eris;
            }
            else if (random == 11 && (PlayerPrefs.GetInt("HIGHSCORE") > 175 || PlayerPrefs.GetInt("Pluto (Instance)") == 1))
            {
                lastPlanet = Instantiate(planet, new Vector3(x, y), Quaternion.identity);
                lastPlanet.GetComponent<MeshRenderer>().material = pluto;
            }
            else if (random == 12 && (PlayerPrefs.GetInt("HIGHSCORE") > 175 || PlayerPrefs.GetInt("Titan (Instance)") == 1))
            {
                lastPlanet = Instantiate(planet, new Vector3(x, y), Quaternion.identity);
                lastPlanet.GetComponent<MeshRenderer>().material = titan;
            }
            else if (random == 13 && (PlayerPrefs.GetInt("HIGHSCORE") > 30 || PlayerPrefs.GetInt("Helling (Instance)") == 1))
            {
                lastPlanet = Instantiate(planet, new Vector3(x, y), Quaternion.identity);
                lastPlanet.GetComponent<MeshRenderer>().material = helling;
            }
            else if (random == 15 && PlayerPrefs.GetInt("HIGHSCORE") > 5)
            {
                lastPlanet = Instantiate(planet, new Vector3(x, y), Quaternion.identity);
                lastPlanet.GetComponent<MeshRenderer>().material = rock;
            }
            else
            {
                // Fallback for any roll whose unlock check failed.
                lastPlanet = Instantiate(earth, new Vector3(x, y), Quaternion.identity);
            }
        }
        
        // Above 50 points, half the planets are turned 180° about Y, chosen by random2. This acts
        // on lastPlanet, the last spawned planet.
        if (PlayerController.points > 50 && PlayerController.endGame == false)
        {
            if (random2 == 0)
            {

                lastPlanet.transform.rotation = Quaternion.Euler(0f, 0f, 0f);

            }
            else if (random2 == 1)
            {
                
                lastPlanet.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
            }
        }
    }
    IEnumerator Delay()
    {
        yield return new WaitForSeconds(1);
        randomRot.SetActive(false);
    }
}
