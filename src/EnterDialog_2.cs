/*
 * Shows enterDialog while a collider tagged Player is inside this trigger, and hides it again when
 * that collider leaves.
 */
using UnityEngine;

public class EnterDialog_2 : MonoBehaviour
{
    public GameObject enterDialog;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            enterDialog.SetActive(true);
        }
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            enterDialog.SetActive(false);
        }
    }
}
