/*
 * Picks which overlay to show from the device orientation every frame. LandscapeLeft shows
 * portraitCanvas, and LandscapeRight shows portraitUpsideDown. Both of these hide every entry in
 * objectsToDisable.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeOrientation : MonoBehaviour
{
    public GameObject portraitCanvas;
    public GameObject portraitUpsideDown;
    public Text score;

    public GameObject[] objectsToDisable;

    public GameObject beQuickText;

    // Update is called once per frame
    void Update()
    {
        if (Input.deviceOrientation == DeviceOrientation.LandscapeLeft)
        {
            portraitCanvas.SetActive(true);
            portraitUpsideDown.SetActive(false);

            for (int i = 0; i < objectsToDisable.Length; i++)
                objectsToDisable[i].SetActive(false);

        }
        else if (Input.deviceOrientation == DeviceOrientation.LandscapeRight)
        {
            portraitUpsideDown.SetActive(true);
            portraitCanvas.SetActive(false);

            for (int i = 0; i < objectsToDisable.Length; i++)
                objectsToDisable[i].SetActive(false);

        }
        else
        {
            portraitUpsideDown.SetActive(false);
            portraitCanvas.SetActive(false);

            for (int i = 0; i < objectsToDisable.Length; i++)
                objectsToDisable[i].SetActive(true);

        }

    }
}
