/*
 * Fades music in every 0.1 s. In rapid mode music2 gains 0.1 per tick until its volume exceeds
 * 0.9, then stops rising. Otherwise music1 gains 0.1 on every tick.
 */
using UnityEngine;

public class RapidMusic : MonoBehaviour
{
    public AudioSource music1;
    public AudioSource music2;
    private bool stopIncreasing;
    // Start is called before the first frame update
    void Start()
    {
        InvokeRepeating("IncreaseVolume", 0.1f, 0.1f);

    }

    void IncreaseVolume()
    {
        if (PlayerPrefs.GetInt("RAPID") == 1)
        {
            if (stopIncreasing == false)
                music2.GetComponent<AudioSource>().volume += 0.1f;

            if (music2.GetComponent<AudioSource>().volume > 0.9f)
                stopIncreasing = true;
        }
        else
            music1.GetComponent<AudioSource>().volume += 0.1f;
    }
}
