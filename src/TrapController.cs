/*
 * When a collider tagged Player enters, Savage and PlayerTrap are shown and the player object is
 * hidden.
 */
using UnityEngine;

public class TrapController : MonoBehaviour
{
    public GameObject Savage;
    public GameObject PlayerTrap;
    public GameObject player;

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {

            Savage.SetActive(true);
            PlayerTrap.SetActive(true);
            player.SetActive(false);

        }
    }
}
