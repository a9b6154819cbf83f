/*
 * Shows the zone's ad only when it is ready. A Finished result adds 5 to the saved TIME count,
 * while skipped or failed ads just log. An unready zone shows nothing and gives nothing.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class ShowAd : MonoBehaviour 
{
	public void Show(string zone = "rewardedVideo")
	{
		ShowOptions options = new ShowOptions ();
		options.resultCallback = AdCallbackhandler;
		if (Advertisement.IsReady (zone))
		{
			Advertisement.Show (zone, options);
		}
	}
	void AdCallbackhandler(ShowResult result)
	{
		switch (result)
		{
			case ShowResult.Finished:
				int count = PlayerPrefs.GetInt ("TIME");
				count = count + 5;
				PlayerPrefs.SetInt ("TIME", count);
				break;
			case ShowResult.Skipped:
				Debug.Log ("Ad Skipped");
				break;
			case ShowResult.Failed:
				Debug.Log ("Ad failed");
				break;
		}
	}
}
