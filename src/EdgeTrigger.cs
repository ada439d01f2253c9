/*
 * Hides the TreasureChest object when a collider tagged Player enters this trigger.
 */
using UnityEngine;

public class EdgeTrigger : MonoBehaviour
{
    public GameObject TreasureChest;
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            TreasureChest.SetActive(false);
        }
    }
}
