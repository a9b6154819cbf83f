/*
 * When the saved Scene value is 1, which LevelPlayer writes after a failed level, shows image and
 * hides iamge2.
 */
using UnityEngine;

public class CheckScene : MonoBehaviour
{
	public GameObject image;
	public GameObject iamge2;

    void Start()
    {
		if (PlayerPrefs.GetInt ("Scene") == 1) {
			image.SetActive (true);
			iamge2.SetActive (false);
		}
    }

}
