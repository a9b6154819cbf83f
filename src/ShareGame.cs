/*
 * Shares a text message carrying the saved high score through Android's share chooser, and opens
 * the game's store page for rating.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShareGame : MonoBehaviour
{
    private string subject;
    string body = "https://play.google.com/store/apps/details?id=com.example.game";
    // Start is called before the first frame update
    void Start()
    {
        // The subject is built once in Start, so a high score saved later in the same scene is not
        // included.
        subject = "Voyager. My high score is " + PlayerPrefs.GetInt("HIGHSCORE");
    }

    public void OnAndroidTextSharingClick()
    {
        StartCoroutine(ShareAndroidText());
    }

    /// <summary>
    /// Builds an ACTION_SEND intent of type text/plain with the subject and body as extras, wraps
    /// it in a chooser titled "Share Via", and starts it from Unity's current Android activity; the
    /// Android Java bridge calls only work on an Android device.
    /// </summary>
    IEnumerator ShareAndroidText()
    {
        yield return new WaitForEndOfFrame();

        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);
        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject chooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, "Share Via");
        currentActivity.Call("startActivity", chooser);
    }

    public void RateUs()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
    }
}
