/*
 * While a collider tagged Player is inside this trigger, the dialog is shown. Entering also shows
 * TreasureChest, which stays shown after the player leaves, because only the dialog is hidden on
 * exit.
 */
using UnityEngine;

public class EnterDialog : MonoBehaviour 
{
    public GameObject enterDialog;
    public GameObject TreasureChest;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            enterDialog.SetActive(true);
            TreasureChest.SetActive(true);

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
