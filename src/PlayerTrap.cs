using UnityEngine;

public class PlayerTrap : MonoBehaviour
{
    private Animator Anim;
    // Start is called before the first frame update
    void Start()
    {
        Anim = GetComponent<Animator>();
    }
    /// <summary>
    /// This is reachable only by name, such as from an animation event.
    /// </summary>
    void Open()
    {
        FadeInOut.instance.SceneFadeInOut("SampleScene3"); 
    }

}
