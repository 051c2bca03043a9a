/*
 * Keeps this object on the level's waypoint chain and puts it back on the track when it leaves it.
 * Each Update first checks for a fall below y = 0, then advances the target once the object is
 * close enough. A fall, or a touch with a Border trigger, moves the object to the waypoint before
 * its current target.
 */
using System.Collections.Generic;
using UnityEngine;

public class checkpointa : MonoBehaviour
{
    public List<Transform> path;
    public Transform PathGroup;
    public Transform Target;
    public int counter = 0;
    public GameManager gamemanagerScript;
    public bool smooth = true;
    public float damping = 6.0f;
    public float DstanceFromPoint = 1.0f;
   

    // Start is called before the first frame update
    void Start()
    {
        gamemanagerScript = FindObjectOfType<GameManager>();
        // Only a Player takes the group from the level data; any other object needs PathGroup set
        // in the Inspector before Start.
        if (this.gameObject.tag == "Player")
        {
            PathGroup = FindObjectOfType<GameManager>().levelDataScript.checkWaypoint;
        }
        GetPathPoints();
        Target = path[counter];
        
    }

    // Update is called once per frame
    public void Update()
    {
        CheckFall();
        NextPoint();
        
    }

    void GetPathPoints()
    {
        
        Transform[] waypoints = PathGroup.GetComponentsInChildren<Transform>();
        path = new List<Transform>();
        foreach (Transform waypoint in waypoints)
        {
            if (waypoint != this.PathGroup)
            {
                path.Add(waypoint);
            }
        }
    }
    public void NextPoint()
    {
        if (Vector3.Distance(transform.position, Target.position) <= DstanceFromPoint && counter < path.Count - 1)
        {
            counter++;
            Target = path[counter];
        }
        
    }
    private void OnTriggerEnter(Collider Other)
    {
        if (Other.gameObject.tag == "Border")
        {
            transform.position = path[Mathf.Max(counter - 1, 0)].position;
        }
    }
    public void CheckFall()
    {
        if (transform.position.y < 0)
        {
            // With counter 3 the object goes to point 2; with counter 0 it goes to point 0.
            transform.position = path[Mathf.Max(counter - 1, 0)].position;
        }
    }
}
