/*
 * Every frame spins each active PLANET object around z at zRotation degrees per second. Each
 * change in points below 160 speeds this up. Outside boss mode the speed is 200 + 2.5 per change,
 * so four changes give 210. In boss mode each change adds 5 to the current value.
 */
using UnityEngine;

public class PlanetController : MonoBehaviour
{
    private GameObject[] planet;

    private float zRotation = 200;
    private float previousScore;
    private int scoreChanges;

    public PlayerController sphere;

    void Start()
    {
        previousScore = PlayerController.points;
    }

    void Update()
    {
        planet = GameObject.FindGameObjectsWithTag("PLANET");

        for (int i = 0; i < planet.Length; i++)
        {
            planet[i].transform.Rotate(new Vector3(0, 0, zRotation * Time.deltaTime));
        }

        if(previousScore != PlayerController.points && PlayerController.points <160)
        {
            // This counts changes, not points, so a +3 award counts once.
            scoreChanges += 1;

            if (!sphere.boss)
                zRotation = 200 + scoreChanges * 2.5f;
            else
                zRotation += 5;

            previousScore = PlayerController.points;
            
        }
    }
}
