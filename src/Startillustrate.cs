/*
 * The go button hides the Startill object and leaves GoButton itself as it is.
 */
using UnityEngine;

public class Startillustrate : MonoBehaviour
{
    public GameObject GoButton;
    public GameObject Startill;

    public void SetGoButtonOn()
    {
        Startill.SetActive(false);
    }
}
