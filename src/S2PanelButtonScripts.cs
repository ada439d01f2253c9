using UnityEngine;
using UnityEngine.Audio;

public class S2PanelButtonScripts : MonoBehaviour
{
    public GameObject selectPanel;
    public GameObject StopButton;
    public GameObject MainMenuButton;
    public AudioMixer audioMixer;
    /// <summary>
    /// Pause: freezes time and mutes MainVolume at -80 dB.
    /// </summary>
    public void SetSelectPanelOn()
    {
        selectPanel.SetActive(true);
        StopButton.SetActive(false);
        Time.timeScale = 0;
        audioMixer.SetFloat("MainVolume", -80);
    }
    /// <summary>
    /// timeScale is not reset here; FadeInOut sets it back to 1 when it loads the menu.
    /// </summary>
    public void SetMainMenuButtonOn()
    {
        FadeInOut.instance.SceneFadeInOut("SampleSceneMenu");
    }
    public void QuitGame()
    {
        Application.Quit();
    }
    /// <summary>
    /// Resume sets the volume back to -10 dB, as Escape does in ESCScripts.
    /// </summary>
    public void setSelectPanelOff()
    {
        selectPanel.SetActive(false);
        StopButton.SetActive(true);
        Time.timeScale = 1;
        audioMixer.SetFloat("MainVolume", -10);
    }
}
