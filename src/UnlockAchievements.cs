/*
 * Each frame, requests achievements for scores above 10, 50 and 70, repeating the call on every
 * frame above each threshold.
 */
using UnityEngine;
public class UnlockAchievements : MonoBehaviour 
{
	void Update () 
	{
		if (PlayerController.points > 10) 
		{
			GooglePlayScript.instance.UnlockCandyAchiement ("ACHIEVEMENT_CANDY_ID");
		}
		if (PlayerController.points > 50) 
		{
			GooglePlayScript.instance.UnlockAstronautAchievement ("ACHIEVEMENT_ASTRONAUT_ID");
		}
		if (PlayerController.points > 70) 
		{
			GooglePlayScript.instance.UnlockMars ("ACHIEVEMENT_MARS_ID");
		}
	}
}
