/*
 * Open shows the Onom object and close hides it again.
 */
using UnityEngine;

public class playerOnom : MonoBehaviour
{
    public GameObject Onom;
    void Open() 
    {
        Onom.SetActive(true);
    }
    void close() 
    { 
        Onom.SetActive(false); 
    }
}
