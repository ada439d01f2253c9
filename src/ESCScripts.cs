/*
 * Toggles a pause menu with Escape. The first press hides the stop button, shows the select panel,
 * freezes time and silences audio, and the next press undoes all four. menuKeys records which of
 * the two presses comes next.
 */
using UnityEngine;
using UnityEngine.Audio;

public class ESCScripts : MonoBehaviour
{
    /// <summary>
    /// True means the next Escape opens the panel; false means it closes it.
    /// </summary>
    [SerializeField]
    private bool menuKeys = true;
    public GameObject selectPanel;
    public GameObject StopButton;


    public AudioMixer audioMixer;

    
    private void Update()
    {
        if (menuKeys)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                StopButton.SetActive(false);
                selectPanel.SetActive(true);
                menuKeys=false;
                Time.timeScale = 0;
                // -80 dB mutes the exposed MainVolume parameter; resuming sets it back to -10.
                audioMixer.SetFloat("MainVolume", -80);
            }
        }
        else if (Input.GetKeyDown(KeyCode.Escape))
        {
            StopButton.SetActive(true);
            selectPanel.SetActive(false);
            menuKeys = true;
            Time.timeScale = 1;
            audioMixer.SetFloat("MainVolume", -10);
        }
        
    }
    /// <summary>
    /// Marks the panel as open without showing it, so the next Escape takes the resume branch.
    /// </summary>
    public void SetSelectPanel2On()
    {
        menuKeys = false;
    }
}
