/*
 * Each button saves its planet and obstacle names, sets M to 1 and loads scene 4, where LevelType
 * reads them. Earth deletes those keys instead, so GetInt returns 0 and scene 4 uses its Earth
 * layout.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour 
{
	void Start()
	{
		// Restores normal speed, since a previous scene may leave timeScale below 1.
		Time.timeScale = 1;
	}
	void SetPlanet(string planetName, string obstacleName)
	{
		SceneManager.LoadScene (4);
		PlayerPrefs.SetInt ("M", 1);
		PlayerPrefs.SetString ("PLANET_NAME", planetName);
		PlayerPrefs.SetString ("OBSTACLE_NAME", obstacleName);
	}
	public void Mercury()
	{
		SetPlanet ("Mercury", "Obstacles_M");
	}
	public void Candy()
	{
		SetPlanet ("Candy", "Obstacles_C");
	}
	public void Helling()
	{
		SetPlanet ("Helling", "Obstacles_H");
	}
	public void Venus()
	{
		SetPlanet ("Venus", "Obstacles_V");
	}
	public void Mars()
	{
		SetPlanet ("Mars", "Obstacles_Ma");
	}
	public void Earth()
	{
		SceneManager.LoadScene (4);
		PlayerPrefs.DeleteKey ("M");
		PlayerPrefs.DeleteKey ("PLANET_NAME");
		PlayerPrefs.DeleteKey ("OBSTACLE_NAME");
	}
	public void Jupiter()
	{
		SetPlanet ("Jupiter", "Obstacles_J");
	}
	public void Neptune()
	{
		SetPlanet ("Neptune", "Obstacles_N");
	}
	public void Uranus()
	{
		SetPlanet ("Uranus", "Obstacles_U");
	}
	public void Ceres()
	{
		SetPlanet ("Ceres", "Obstacles_Ce");
	}
	public void Haumea()
	{
		SetPlanet ("Haumea", "Obstacles_Ha");
	}
	public void Eris()
	{
		SetPlanet ("Eris", "Obstacles_E");
	}
	public void Pluto()
	{
		SetPlanet ("Pluto", "Obstacles_P");
	}
	public void Titan()
	{
		SetPlanet ("Titan", "Obstacles_T");
	}
}
