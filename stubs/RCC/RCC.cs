// Stand-in for the car-controller asset: LevelData holds arrays of these, and nothing calls a member.
using UnityEngine;

public class RCC_AIWaypointsContainer : MonoBehaviour
{
}

public class RCC_CarControllerV3 : MonoBehaviour
{
}
