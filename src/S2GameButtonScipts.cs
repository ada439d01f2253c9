/*
 * Handlers for a short button sequence. GameButton is hidden and GameButton1 shown; hiding
 * GameButton1 then shows ReturnButton, whose handler fades to SampleScene1.
 */
using UnityEngine;

public class S2GameButtonScipts : MonoBehaviour
{
    public GameObject GameButton;
    public GameObject GameButton1;
    public GameObject ReturnButton;
    public void SetGameButtonOff()
    {
        GameButton.SetActive(false);
    }
    public void SetGameButton1On()
    {
        GameButton1.SetActive(true);
    }
    public void SetGameButton1Off()
    {
        GameButton1.SetActive(false);
        ReturnButton.SetActive(true);
    }
    public void SetReturnButtonOn()
    {
        FadeInOut.instance.SceneFadeInOut("SampleScene1");
    }
}
