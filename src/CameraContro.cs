using UnityEngine;

public class CameraContro : MonoBehaviour
{
   
    public Transform player;

    

    // Update is called once per frame
    void Update()
    {
        // Z stays fixed at -10 so the camera sits in front of the sprites at every position.
        transform.position = new Vector3(player.position.x, player.position.y, -10);
    }
}
