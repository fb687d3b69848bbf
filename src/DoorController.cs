using UnityEngine;

public class DoorController : MonoBehaviour
{
    public NavMeshObstacle DoorObstacle;

    // Use this for initialization
    void Start()
    {
        // Overwrites any Inspector value, and stays null when no obstacle is found.
        DoorObstacle = gameObject.GetComponentInChildren<NavMeshObstacle>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Door_NavMeshObstacle()
    {
        DoorObstacle.carving = true;
        // The hole is cut only after the obstacle stands still this long.
        DoorObstacle.carvingTimeToStationary = 0.25f;
    }
}
