/*
 * Pressing E fires the Animator's open trigger. The private methods then act as scene steps:
 * fading to SampleScene2, swapping the player for AmTentacle, or revealing the shield and signpost
 * while removing the tentacle and the treasure.
 */
using UnityEngine;

public class EnterHouse : MonoBehaviour
{
    private Animator Anim;
    public GameObject AmTentacle;
    public GameObject Player;
    public GameObject Shield;
    public GameObject StTentacle;
    

    public GameObject StTreasure1;
    public GameObject SignpostChset;


    // Start is called before the first frame update
    void Start()
    {
        Anim = GetComponent<Animator>();
    }
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.E))
        {
            Anim.SetTrigger("open");
        }
    }

    void Open()
    {
        FadeInOut.instance.SceneFadeInOut("SampleScene2");
    }
    void Tied()
    {
        AmTentacle.SetActive(true);
        Player.SetActive(false);
    }
    void shield()
    {
        Shield.SetActive(true);
        SignpostChset.SetActive(true);
        StTentacle.SetActive(false);
        // StTreasure1 is destroyed rather than hidden, so it cannot be shown again later.
        Destroy(StTreasure1.gameObject);
    }

}
