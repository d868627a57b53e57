using UnityEngine;

/// <summary>
/// A node of a module's path. Obstacle.previousNode and nextNode name the nodes on either side of
/// an obstacle place.
/// </summary>
public class PathPoint : MonoBehaviour {
}
