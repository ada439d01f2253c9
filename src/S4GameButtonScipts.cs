/*
 * Advances a three-step button chain, from GameButton to GameButton1 to GameButton2, and then
 * shows ReturnButton, whose handler fades to SampleScene. Each step hides the current button
 * before showing the next.
 */
using UnityEngine;

public class S4GameButtonScipts : MonoBehaviour
{
    public GameObject GameButton;
    public GameObject GameButton1;
    public GameObject GameButton2;
    public GameObject ReturnButton;
    public void SetGameButtonOn()
    {
        GameButton.SetActive(false);
        GameButton1.SetActive(true);
    }
    public void SetGameButton1Off()
    {
        GameButton1.SetActive(false);
        GameButton2.SetActive(true);
    }
    public void SetGameButton2On()
    {
        GameButton2.SetActive(false);
        ReturnButton.SetActive(true);
    }
    public void SetReturnButtonOn()
    {
        FadeInOut.instance.SceneFadeInOut("SampleScene");
    }
}
