using UnityEngine;

public class Cam_Follow : MonoBehaviour
{
    public GameObject Player;
    public Vector3 Offset;

    // Sent by Game_Controller.Continue: the camera goes back behind the player.
    public void ReturnMode()
    {
        transform.position = Player.transform.position + Offset;
        transform.rotation = Player.transform.rotation;
    }
}
