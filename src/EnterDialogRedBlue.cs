/*
 * Handlers for a two-way choice. The blue one shows the door and hides Mysteryman; the red one
 * shows Mindpower and hides Player.
 */
using UnityEngine;

public class EnterDialogRedBlue : MonoBehaviour
{
    public GameObject door;
    public GameObject Mindpower;
    public GameObject Player;
    public GameObject Mysteryman;

    public void SetGameBlue1On()
    {
        door.SetActive(true);
        Mysteryman.SetActive(false);

    }
    public void SetGameRed1On()
    {
        Mindpower.SetActive(true);
        Player.SetActive(false);

    }
}
