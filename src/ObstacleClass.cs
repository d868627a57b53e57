using UnityEngine;

/// <summary>
/// An obstacle on a path: the ones a module sets on its Obstacle places, or a boss scene's own.
/// </summary>
public class ObstacleClass : MonoBehaviour {
}
