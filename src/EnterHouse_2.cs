/*
 * Each frame, a press of E starts a fade to SampleScene3 through FadeInOut.
 */
using UnityEngine;

public class EnterHouse_2 : MonoBehaviour
{
    

    void Update()
    {

        if (Input.GetKeyDown(KeyCode.E))
        {
            FadeInOut.instance.SceneFadeInOut("SampleScene3");
        }
    }
 
}
