/*
 * When a collider tagged Player enters this trigger, the scene fades to SampleScene1 through
 * FadeInOut.
 */
using UnityEngine;

public class Dedline : MonoBehaviour
{
    
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            FadeInOut.instance.SceneFadeInOut("SampleScene1");
        }
    }
}
