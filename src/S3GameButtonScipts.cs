/*
 * Steps through four picture pages. Each Next handler shows the next button and image and hides
 * the current pair, so one page stays visible at a time if the scene starts with only NextButton1
 * and Image1 active. The fourth Next and Skip both fade to SampleScene1.
 */
using UnityEngine;

public class S3GameButtonScipts : MonoBehaviour
{
    public GameObject NextButton1;
    public GameObject NextButton2;
    public GameObject NextButton3;
    public GameObject NextButton4;
    public GameObject SkipButton;


    public GameObject Image1;
    public GameObject Image2;
    public GameObject Image3;
    public GameObject Image4;
    public void SetNextButton1On()
    {
        NextButton2.SetActive(true);
        NextButton1.SetActive(false);

        Image2.SetActive(true);
        Image1.SetActive(false);
    }
    public void SetNextButton2On()
    {
        NextButton3.SetActive(true);
        NextButton2.SetActive(false);

        Image3.SetActive(true);
        Image2.SetActive(false);
    }
    public void SetNextButton3On()
    {
        NextButton4.SetActive(true);
        NextButton3.SetActive(false);

        Image4.SetActive(true);
        Image3.SetActive(false);
    }
    public void SetNextButton4On()
    {
        FadeInOut.instance.SceneFadeInOut("SampleScene1");
    }
    
    /// <summary>
    /// Skip reaches the same scene as finishing page four, without hiding the current page first.
    /// </summary>
    public void SetSkipButtonOn()
    {
        FadeInOut.instance.SceneFadeInOut("SampleScene1");
    }
}
