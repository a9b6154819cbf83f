/*
 * On start, unlocks each BUTTONS-tagged button whose name is a PlayerPrefs key holding 1 and
 * whitens the Image on its child at index 2; MainMenu loads scene 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class InteractableButtons : MonoBehaviour 
{
	private GameObject[] buttons;

	public void MainMenu()
	{
		SceneManager.LoadScene (0);
	}
	void Start () 
	{
		buttons = GameObject.FindGameObjectsWithTag ("BUTTONS");
		for (int i = 0; i < buttons.Length; i++) 
		{
			if (PlayerPrefs.GetInt (buttons[i].name) == 1)
			{
				buttons [i].GetComponent<Button> ().interactable = true;
				buttons [i].transform.GetChild (2).GetComponent<Image> ().color = new Color (255, 255, 255, 255);
			}
		}

	}
}
