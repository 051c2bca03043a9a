/*
 * Holds a reference to a crowd object, set in the Inspector; it has no behaviour of its own.
 */
using UnityEngine;

public class CrowdData : MonoBehaviour
{
    public GameObject Crowd;
    
    
}
