using UnityEngine;

public class GameManager : MonoBehaviour
{
    public LevelData levelDataScript;
    public GameObject RingPrefab;

    /// <summary>
    /// Places a ring on each checkpoint of the route, read as AIcheckpoint reads it: every
    /// Transform under checkWaypoint in hierarchy order, the parent left out.
    /// </summary>
    public void AiRingsgenerator()
    {
        Transform checkWaypoint = levelDataScript.checkWaypoint;
        foreach (Transform checkpoint in checkWaypoint.GetComponentsInChildren<Transform>())
        {
            if (checkpoint != checkWaypoint)
            {
                Instantiate(RingPrefab, checkpoint.position, checkpoint.rotation);
            }
        }
    }
}
