/*
 * Sets up scene 4 for the chosen level. With M at 1, only planets under a parent named PLANET_NAME
 * and obstacles under OBSTACLE_NAME get renderer and collider turned on. It deactivates other
 * planets, lowpoly_earth and obstacles under Obstacles. Otherwise only planets named lowpoly_earth
 * stay active.
 */
using UnityEngine;

public class LevelType : MonoBehaviour 
{
	GameObject[] planets;
	GameObject[] obstacles;

	void Start () 
	{
		planets = GameObject.FindGameObjectsWithTag ("PLANET");
		obstacles = GameObject.FindGameObjectsWithTag ("ENEMY");
		if (PlayerPrefs.GetInt ("M") == 1) 
		{
			for (int i = 0; i < planets.Length; i++) 
			{
				if (planets [i].name == "lowpoly_earth") 
				{
					planets [i].SetActive (false);
				}
				// Each planet needs a parent, whose name picks the level it belongs to.
				if (planets [i].transform.parent.name == PlayerPrefs.GetString ("PLANET_NAME")) 
				{
					planets [i].GetComponent<MeshRenderer> ().enabled = true;
					planets [i].GetComponent<CircleCollider2D> ().enabled = true;
				}
				else
				{
					planets [i].SetActive (false);
				}
			}
			for (int i = 0; i < obstacles.Length; i++) 
			{
				if (obstacles [i].transform.parent.name == "Obstacles") 
				{
					obstacles [i].SetActive (false);
				}
				if (obstacles [i].transform.parent.name == PlayerPrefs.GetString ("OBSTACLE_NAME")) 
				{
					obstacles [i].GetComponent<MeshRenderer> ().enabled = true;
					obstacles [i].GetComponent<CircleCollider2D> ().enabled = true;

				}
			}
		}
		else
		{
			for (int i = 0; i < planets.Length; i++) 
			{
				if (planets [i].name != "lowpoly_earth") 
				{
					planets [i].SetActive (false);
				}
			}
		}
	}
}
