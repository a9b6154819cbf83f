/*
 * Rotates every active PLANET object 180 degrees per second about z, searching again each frame so
 * planets enabled later also turn; Back loads scene 5.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelPlanet : MonoBehaviour 
{
	GameObject[] planets;

	public void Back()
	{
		SceneManager.LoadScene (5);
	}

	void Update () 
	{
		planets = GameObject.FindGameObjectsWithTag ("PLANET");
		for (int i = 0; i < planets.Length; i++) 
		{
			planets [i].transform.Rotate (new Vector3 (0, 0, 180) * Time.deltaTime);
		}
	}
}
