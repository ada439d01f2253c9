/*
 * Handlers for the same picture pages that open a select panel instead of changing scene: one
 * closes the last page, the other the first, and both hide the skip button. The panel's buttons
 * fade to SampleSceneMenu or quit the application.
 */
using UnityEngine;

public class S3PanelButtonScripts : MonoBehaviour
{
    public GameObject selectPanel;

    public GameObject Image1;
    public GameObject Image4;
    public GameObject MainMenuButton;
    public GameObject NextButton1;
    public GameObject NextButton4;
    public GameObject SkipButton;
    public void SetNextButton4On()
    {
        selectPanel.SetActive(true);
        NextButton4.SetActive(false);
        SkipButton.SetActive(false);

        Image4.SetActive(false);
    }
    public void SetMainMenuButtonOn()
    {
        FadeInOut.instance.SceneFadeInOut("SampleSceneMenu");
    }
    public void QuitGame()
    {
        Application.Quit();
    }

    public void SetSkipButton4On()
    {
        selectPanel.SetActive(true);
        NextButton1.SetActive(false);
        SkipButton.SetActive(false);

        Image1.SetActive(false);
    }

}
