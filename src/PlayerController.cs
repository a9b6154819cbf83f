/*
 * Drives the player's hop from planet to planet, scores each landing and runs the game-over
 * sequence. A landing in OnCollisionEnter2D parents the player to the planet and starts the Delay
 * → Delay2 chain that adds points. Move sets a flag that the next FixedUpdate turns into a push
 * away from the planet. FixedUpdate counts steps spent on a planet (releaseTime), and ReduceTime
 * counts down time in the air; running out of air time, or hitting a BAR, calls EndGame. The
 * static points and endGame outlive a scene reload and are read by Spawner, while PlayerPrefs keys
 * carry high scores and the ad continue across the reload.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;


public class PlayerController : MonoBehaviour
{
    float x;
    /// <summary>
    /// Multiplies the fixed hop speed of 20. With -1 the push runs along the player's local -Z,
    /// which points away from the planet it faced with LookAt.
    /// </summary>
    float leapSign = -1;
    public Vector3 distance;
    public GameObject blur;
    bool inAir;
    /// <summary>
    /// Half-second ticks left in flight. ReduceTime lowers it by 1 every 0.5 s while inAir, so
    /// starting from 2 it reaches 0 after about one second without a landing.
    /// </summary>
    float airTime = 2;
    /// <summary>
    /// Static, so it survives a scene reload; Start clears it only when SHOWAD is 0, which keeps
    /// the score after a finished rewarded ad.
    /// </summary>
    public static int points;
    public Text scoreText;
    public Text retryMenuScore;
    public GameObject plus2Text;
    public GameObject retryMenu;
    public bool pauseMenuOpened;
    public static bool endGame;
    public AudioSource collisionSound;
    bool move;
    /// <summary>
    /// Counts FixedUpdate steps spent on a planet since Delay2 last reset it; a value under 60 at
    /// the next landing marks that hop as quick.
    /// </summary>
    float releaseTime;
    public GameObject cameraHolder;
    /// <summary>
    /// Length of the current streak of quick landings; Delay2 awards twice this value.
    /// </summary>
    int quickMove;
    public Text plusText;
    public GameObject effect;
    /// <summary>
    /// Lets Delay4 move the camera holder only once per scene.
    /// </summary>
    bool once;
    public Text planetName;
    bool rapidFire;
    bool reduceVolume;
    public GameObject music;
    bool showAd;
    public GameObject adButton;
    public GameObject cam;
    public bool boss;
    public Transform bossFighter;
    public GameObject bossField;
    public static bool bossOut;
    public Button button1;
    public Button button2;
    public GameObject bonus;
    public GameObject image;
    bool bonusShown;

    void Start()
    {
        if (PlayerPrefs.GetInt("RAPID") == 1)
        {
            rapidFire = true;
        }
        boss = false;
        bonusShown = false;
        GetComponent<CircleCollider2D>().enabled = true;
        // Both timers tick every half-second for as long as this object lives.
        InvokeRepeating("ReduceTime", 0.5f, 0.5f);
        InvokeRepeating("ReduceVolume", 0.5f, 0.5f);
        effect.SetActive(false);
        planetName.gameObject.SetActive(true);
        scoreText.text = points.ToString();
        // SHOWAD is set to 1 only by a finished rewarded ad, and then the score carries into the
        // reloaded scene.
        if (PlayerPrefs.GetInt("SHOWAD") == 0)
        {
            points = 0;
        }
        
        Time.timeScale = 1;
        endGame = false;
        Camera.main.GetComponent<Animator>().Play("Static", -1, 0f);
        once = false;
        bossOut = false;
        
        
    }

    void ReduceTime()
    {
        if (inAir == true)
        {
            airTime -= 1;
        }
    }

    void ReduceVolume()
    {
        if (reduceVolume == true)
        {
            music.GetComponent<AudioSource>().volume -= 0.1f;
        }
    }
    /// <summary>
    /// Only queues the hop, and only while on a planet; a request made in flight is dropped rather
    /// than stored.
    /// </summary>
    public void Move()
    {
        if (inAir == false)
        {
            move = true;
        }
        
    }
    
    void FixedUpdate()
    {   
        // x is 0 while on a planet, so this moves the player only during a hop; inside
        // FixedUpdate, Time.deltaTime gives the fixed step.
        transform.Translate(new Vector3(0, 0, x * Time.deltaTime));
        if (endGame == true)
        {
            GetComponent<CircleCollider2D>().enabled = false;
            planetName.gameObject.SetActive(false);
        }
        // Clearing the parent is what makes inAir true further down; a queued hop waits while the
        // pause menu is open.
        if (move == true && pauseMenuOpened == false)
        {   
                x = 20 * leapSign;
                transform.parent = null;
                move = false;
        }
        // A streak that reaches four is cleared here on a step after the landing, before Delay2
        // runs 0.22 s later, so that landing scores as a plain +1; streaks of 1, 2 and 3 give +2,
        // +4 and +6.
        if (quickMove == 4)
        {
            quickMove = 0;
            scoreText.GetComponent<Animator>().Play("Plus", -1, 0f);
        }
        // Keeps the player on z = 0, the plane the planets are spawned in, after LookAt and
        // Translate have moved it.
        Vector3 temp3 = transform.position;
        temp3.z = 0;
        transform.position = temp3;
        if (inAir == false)
        {
            releaseTime += 1;
        }
        if (transform.parent == null)
        {
            inAir = true;
        } else
        {
            inAir = false;
        }
        // airTime moves in whole steps from 2, so the exact float compare does reach 0; the
        // endGame check stops repeat calls while it keeps falling below 0.
        if (airTime == 0 && endGame == false)
        {
            EndGame();
        }
        // While boss is set, a new Delay9 starts every step. The bonus object is shown only once
        // per scene, for 3 seconds, guarded by bonusShown.
        if (boss == true)
        {
            StartCoroutine(Delay9());
            image.SetActive(true);
            if (bonus.activeInHierarchy == false && bonusShown == false)
            {
                bonus.SetActive(true);
                bonusShown = true;
                StartCoroutine(Delay8());
            }
            
        }
        // Keeps the retry menu showing the same text as the live score.
        retryMenuScore.text = scoreText.text;
    }

    IEnumerator Delay8()
    {
        yield return new WaitForSeconds(3f);
        bonus.SetActive(false);
    }
    IEnumerator Delay9()
    {
        yield return new WaitForSeconds(1.2f);
        bossField.SetActive(true);
    }
    /// <summary>
    /// Reloads scene 1 with a fresh run: points go to 0 and SHOWAD to 0, so the next run can again
    /// offer the ad continue.
    /// </summary>
    public void RestartGame()
    {
        SceneManager.LoadScene(1);
        Time.timeScale = 1;
        endGame = false;
        points = 0;
        PlayerPrefs.SetInt("SHOWAD", 0);
        if (PlayerPrefs.GetInt("RAPID") == 0)
        {
            
            PlayerPrefs.SetInt("RAPID", 0);
        }
    }

    

    /// <summary>
    /// In rapid-fire mode only RAPIDHIGH is updated before the retry sequence starts. Otherwise a
    /// score above 30 with bossOut false toggles boss instead of opening the retry menu. Every path
    /// ends by setting endGame, which FixedUpdate uses to disable the collider.
    /// </summary>
    public void EndGame()
    {
        if (rapidFire == true)
        {
            if (points > PlayerPrefs.GetInt("RAPIDHIGH"))
            {
                PlayerPrefs.SetInt("RAPIDHIGH", points);
            }
            StartCoroutine(Delay3());
            retryMenu.SetActive(true);
            scoreText.gameObject.SetActive(false);
        }
        else
        {
            if (points > 30 && bossOut == false)
            {
                if (boss == false)
                {
                    boss = true;
                }
                else
                    boss = false;
            }
            else
            {
                // The ad continue is offered only above 20 points and while SHOWAD is 0; then both
                // buttons move to x = 64, otherwise they sit at x = 0.
                if (points > 20 && PlayerPrefs.GetInt("SHOWAD") == 0)
                {
                    StartCoroutine(ShowButton());
                    Vector3 temp = button1.GetComponent<RectTransform>().anchoredPosition;
                    Vector3 temp2 = button1.GetComponent<RectTransform>().anchoredPosition;
                    temp.x = 64;
                    temp2.x = 64;
                    temp.y = 36;
                    temp2.y = -48;
                    button1.GetComponent<RectTransform>().anchoredPosition = temp;
                    button2.GetComponent<RectTransform>().anchoredPosition = temp2;
                } else
                {
                    Vector3 temp = button1.GetComponent<RectTransform>().anchoredPosition;
                    Vector3 temp2 = button1.GetComponent<RectTransform>().anchoredPosition;
                    temp.x = 0;
                    temp2.x = 0;
                    temp.y = 36;
                    temp2.y = -48;
                    button1.GetComponent<RectTransform>().anchoredPosition = temp;
                    button2.GetComponent<RectTransform>().anchoredPosition = temp2;
                }

                // HIGHSCORE also feeds the unlock checks in Spawner and the share text in
                // ShareGame.
                if (points > PlayerPrefs.GetInt("HIGHSCORE"))
                {
                    PlayerPrefs.SetInt("HIGHSCORE", points);
                }
                StartCoroutine(Delay3());
                retryMenu.SetActive(true);
                scoreText.gameObject.SetActive(false);
               
            }
        
            
        }
        
        endGame = true;

    }

    /// <summary>
    /// Show runs only if the zone is already ready; otherwise the call does nothing and
    /// AdCallbackhandler is never reached.
    /// </summary>
    public void ShowAd(string zone = "rewardedVideo")
    {
        Advertisement.Initialize("YOUR_GAME_ID");
        ShowOptions options = new ShowOptions();
        options.resultCallback = AdCallbackhandler;
        
        if (Advertisement.IsReady(zone))
        {
            Advertisement.Show(zone, options);
        } 
    }

    void AdCallbackhandler(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("Ad Finished. Rewarding player...");
                // With SHOWAD at 1 the reloaded scene's Start keeps points, and EndGame stops
                // offering the ad.
                PlayerPrefs.SetInt("SHOWAD", 1);
                SceneManager.LoadScene(1);
                break;
            case ShowResult.Skipped:
                Debug.Log("Ad Skipped");
                break;
            case ShowResult.Failed:
                Debug.Log("Ad failed");
                break;
        }
    }

    /// <summary>
    /// The first readiness check runs inside EndGame's call. If the ad is ready at once, the button
    /// appears and EndGame's x = 64 layout stays; otherwise every frame puts both buttons back at x
    /// = 0 until it is ready.
    /// </summary>
    IEnumerator ShowButton()
    {
        while (!Advertisement.IsReady())
        {
            yield return null;
            Vector3 temp = button1.GetComponent<RectTransform>().anchoredPosition;
            Vector3 temp2 = button1.GetComponent<RectTransform>().anchoredPosition;
            temp.x = 0;
            temp2.x = 0;
            temp.y = 36;
            temp2.y = -48;
            button1.GetComponent<RectTransform>().anchoredPosition = temp;
            button2.GetComponent<RectTransform>().anchoredPosition = temp2;
        }
            adButton.SetActive(true);
    }
    /// <summary>
    /// First link of the game-over chain Delay3 → Delay4 → Delay5 → Delay6. WaitForSeconds uses
    /// scaled time, so once timeScale drops to 0.1, the 0.05 s wait in Delay4 lasts about 0.5 real
    /// seconds and the 0.3 s in Delay5 about 3.
    /// </summary>
    IEnumerator Delay3()
    {
        yield return new WaitForSeconds(0.25f);
        Time.timeScale = 0.1f;
        effect.SetActive(true);
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(Delay4());
        }
        
    }

    IEnumerator Delay4()
    {
       
            yield return new WaitForSeconds(0.05f);
        if (once == false)
        {
            cameraHolder.transform.position = transform.position;
            once = true;
            StartCoroutine(Delay5());
        }
        

    }

    IEnumerator Delay5()
    {
        yield return new WaitForSeconds(0.3f);
        effect.GetComponent<Animator>().Play("Effect", -1, 0f);
        StartCoroutine(Delay6());
    }

    IEnumerator Delay6()
    {
        yield return new WaitForSeconds(0.07f);
        Camera.main.GetComponent<Animator>().Play("CameraEffect", -1, 0f);
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.transform.tag == "BAR")
        {
            EndGame();
        }

        // Parenting to the planet makes the player ride its motion and turns inAir false from the
        // next step; x = 0 ends the hop.
        if (collision.transform.tag == "PLANET")
        {
           
            transform.parent = collision.transform;            
            x = 0;
            // Turns local +Z toward the planet centre, which the negative hop speed later
            // reverses.
            transform.LookAt(transform.parent);
            inAir = false;
            // The planet's label is taken from its material name.
            planetName.text = collision.transform.GetComponent<MeshRenderer>().material.name;            
            distance = Camera.main.transform.position - collision.transform.position;
            Vector3 temp = transform.position;
            temp.z = 0;
            transform.position = temp;
            // Refills the flight budget for the next hop.
            airTime = 2;
            // A landing on the object with exactly this name scores nothing and leaves the streak
            // unchanged.
            if (collision.transform.name != "lowpoly_earth (3)")
            {
                scoreText.GetComponent<Animator>().Play("FadeOut", -1, 0f);
                collisionSound.Play();
                // A quick landing lights child 1 and extends the streak; a slow one lights child 0
                // and resets the streak. On Mercury and donut clones the lit child also replays
                // Ring2.
                if (releaseTime < 60 && collision.transform.tag == "PLANET")
                {

                    collision.transform.GetChild(1).transform.gameObject.SetActive(true);
                    if (collision.transform.name == "Mercury(Clone)" || collision.transform.name == "DonutHolder(Clone)")
                    {
                        collision.transform.GetChild(1).GetComponent<Animator>().Play("Ring2", -1, 0f);
                    }
                    quickMove += 1;
                }
                else
                {
                    collision.transform.GetChild(0).transform.gameObject.SetActive(true);
                    if (collision.transform.name == "Mercury(Clone)" || collision.transform.name == "DonutHolder(Clone)")
                    {
                        collision.transform.GetChild(0).GetComponent<Animator>().Play("Ring2", -1, 0f);
                    }
                    quickMove = 0;
                }
                StartCoroutine(Delay());
            }
            
            
        }
       
    }

    IEnumerator Delay7()
    {
        yield return new WaitForSeconds(0.3f);
        blur.SetActive(false);
    }
    /// <summary>
    /// The score update finishes 0.22 s after landing: 0.15 s here before the fade-in, then 0.07 s
    /// in Delay2.
    /// </summary>
    IEnumerator Delay()
    {
        yield return new WaitForSeconds(0.15f);
        scoreText.GetComponent<Animator>().Play("FadeInShowScore", -1, 0f);
        StartCoroutine(Delay2());
    }
    IEnumerator Delay2()
    {
        yield return new WaitForSeconds(0.07f);
        // A streak of n quick landings adds 2n, so n = 3 adds 6 and shows "+6"; with no streak the
        // landing adds 1. Resetting releaseTime starts the quickness count for the next hop.
        if (quickMove != 0)
        {
            points += quickMove * 2;
            plusText.text = "+" + (quickMove * 2).ToString();
            plus2Text.GetComponent<Animator>().Play("plus2", -1, 0f);
        }
        else
        {
            points += 1;
        }
        scoreText.text = points.ToString();
        releaseTime = 0;
    }
}
