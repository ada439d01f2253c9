/*
 * Clouse hides the Saver object when it is invoked.
 */
using UnityEngine;

public class Save : MonoBehaviour
{
    public GameObject Saver;
    

    void Clouse()
    {
        Saver.SetActive(false);
    }
}
