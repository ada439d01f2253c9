/*
 * Open shows the player, lastTragger and blackOcclude objects together in one step. Open2 starts a
 * fade to SampleScene6 through FadeInOut.
 */
using UnityEngine;

public class MysterymanMindpower : MonoBehaviour
{
    public GameObject player;
    public GameObject lastTragger;
    public GameObject blackOcclude;
    private Animator Anim;


    // Start is called before the first frame update
    void Start()
    {
        Anim = GetComponent<Animator>();
    }
    void Open()
    {
        player.SetActive(true);
        lastTragger.SetActive(true);
        blackOcclude.SetActive(true);
    }
    void Open2()
    {
        FadeInOut.instance.SceneFadeInOut("SampleScene6");
    }
}
