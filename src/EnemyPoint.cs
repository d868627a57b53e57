/*
 * Draws an editor-only wire sphere of radius 0.25 at this object's position, colored by its tag
 * (Pig, Rat, Chameleon or Bird); any other tag draws nothing.
 */
using UnityEngine;

public class EnemyPoint : MonoBehaviour {
	void OnDrawGizmos(){
		if (tag == "Pig") {
			Gizmos.color = Color.magenta;
			Gizmos.DrawWireSphere (transform.position, 0.25f);
		}
		if (tag == "Rat") {
			Gizmos.color = Color.Lerp (Color.blue, Color.white, 0.5f);
			Gizmos.DrawWireSphere (transform.position, 0.25f);
		}
		if (tag == "Chameleon") {
			Gizmos.color = Color.green;
			Gizmos.DrawWireSphere (transform.position, 0.25f);
		}

		if (tag == "Bird") {
			Gizmos.color = Color.Lerp (Color.red, Color.yellow, 0.5f);
			Gizmos.DrawWireSphere (transform.position, 0.25f);
		}
	}
}
