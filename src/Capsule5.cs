using UnityEngine;

public class Capsule5 : MonoBehaviour
{
    

    // Update is called once per frame
    void Update()
    {
        // There is no distance check, so any E press while this component runs starts the fade.
        if (Input.GetKeyDown(KeyCode.E))
        {
            FadeInOut.instance.SceneFadeInOut("SampleScene6");
        }


    }
}
