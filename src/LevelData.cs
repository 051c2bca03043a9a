using UnityEngine;

public class LevelData : MonoBehaviour
{
    public int TotalAiShips;
    public RCC_AIWaypointsContainer[] waypoints;
    public Transform[] SpawnPoint;
    /// <summary>
    /// Parent whose children, in hierarchy order, form the checkpoint route read by AIcheckpoint
    /// and checkpointa.
    /// </summary>
    public Transform checkWaypoint;
    public RCC_CarControllerV3[] Shipscontrol;
    
   

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
