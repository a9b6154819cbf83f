using UnityEngine;

/// <summary>
/// Meteor that flies toward the player's current planet and ends the game on hitting a planet.
/// </summary>
public class Meteorites : MonoBehaviour
{

    public GameObject explosion;
    private PlayerController player;

    private void Start()
    {
        // Aims at the player's parent, the planet it sits on, at spawn time only.
        transform.LookAt(GameObject.FindGameObjectWithTag("Player").transform.parent);
        gameObject.SetActive(true);
    }
    // Update is called once per frame
    void Update()
    {
        player = GameObject.Find("Sphere").GetComponent<PlayerController>();

        // Moves along local z, the direction LookAt pointed it.
        transform.Translate(0, 0, 7 * Time.deltaTime);

        if(PlayerController.endGame)
        {
            gameObject.SetActive(false);
        }
    }

    //If the meteorite hits a planet
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.transform.tag == "PLANET")
        {
            //make the explosion appear in the middle of the planet eg collision and destroy the object

            Vector3 explosionPos = new Vector3(collision.transform.position.x, collision.transform.position.y, -4);
            Instantiate(explosion, explosionPos, Quaternion.identity);
            gameObject.SetActive(false);

            collision.gameObject.GetComponent<MeshRenderer>().enabled = false;
            // Child index 2 is assumed to carry a MeshRenderer and TrailRenderer; it is hidden
            // with the planet.
            collision.transform.GetChild(2).gameObject.GetComponent<MeshRenderer>().enabled = false;
            collision.transform.GetChild(2).gameObject.GetComponent<TrailRenderer>().enabled = false;

            player.EndGame();
        }

    }
}
