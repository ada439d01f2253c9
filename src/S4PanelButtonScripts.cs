/*
 * Lowers the mixer's MainVolume to -30 dB and restores it to -10 dB, the level that resuming from
 * pause also uses.
 */
using UnityEngine;
using UnityEngine.Audio;

public class S4PanelButtonScripts : MonoBehaviour
{
    public AudioMixer audioMixer;
    
    public void SetNextBotton3AudioOn()
    {
        audioMixer.SetFloat("MainVolume", -30);
    }
    public void SetNextBotton3AudioOff()
    {
        audioMixer.SetFloat("MainVolume", -10);
    }

}
