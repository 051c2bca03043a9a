/*
 * Tracks progress along the level's check waypoint chain and sends a Player that touches this
 * trigger back to the last passed point. Start builds the ordered list and sets the first target.
 * Each Update then moves counter and Target on as points are reached, and OnTriggerEnter reads
 * counter to pick the return point.
 */
using System.Collections.Generic;
using UnityEngine;

public class AIcheckpoint : MonoBehaviour
{
    public List<Transform> path;
    public Transform PathGroup;
    public Transform Target;
    public int counter = 0;
    public bool smooth = true;
    public float damping = 6.0f;
    public float DstanceFromPoint = 1.0f;


    // Start is called before the first frame update
    void Start()
    {
        PathGroup = FindObjectOfType<GameManager>().levelDataScript.checkWaypoint;
        GetPathPoints();
        Target = path[counter];
        Debug.Log("start");
    }

    // Update is called once per frame
    public void Update()
    {
        Debug.Log("check");
        NextPoint();

    }

    void GetPathPoints()
    {
        Transform[] waypoints = PathGroup.GetComponentsInChildren<Transform>();
        path = new List<Transform>();
        foreach (Transform waypoint in waypoints)
        {
            // GetComponentsInChildren also returns the group's own transform, so it is left out.
            if (waypoint != this.PathGroup)
            {
                path.Add(waypoint);
            }
        }
    }
    public void NextPoint()
    {
        if(Vector3.Distance(transform.position,Target.position)<=DstanceFromPoint&&counter<path.Count-1)
        {
            counter++;
            Target = path[counter];

        }
    }
    private void OnTriggerEnter(Collider Other)
    {
            if (Other.gameObject.tag == "Player")
            {
                // Moves the other object, not this one, to the point before the target; counter 0
                // gives point 0.
                Other.transform.position = path[Mathf.Max(counter - 1, 0)].position;
            }
    }

    public void LetsStart()
    {

    }
   
}
