/*
 * Drives a ParticleSystem as a grid of resolution × resolution points spaced 0.1 apart in x and z.
 * Each frame every point moves 0.025 further in x and takes its height from a sine of x, so the
 * wave scrolls. The grid is rebuilt whenever resolution changes.
 */
using UnityEngine;

public class WaveGrapher : MonoBehaviour {

	public int resolution = 100;
	int currentResolution;

	ParticleSystem.Particle[] points;
	
	void Start ()	{
		CreatePoints();
	}
	
	private void CreatePoints () {
		if (resolution < 2) {
			resolution = 2;
		}
		currentResolution = resolution;
		points = new ParticleSystem.Particle[resolution * resolution];
		float increment = 0.1f;
		int i = 0;
		for (int x = 0; x < resolution; x++) {
			for (int z = 0; z < resolution; z++) {
				Vector3 p = new Vector3(((float) x) * increment,
				                        0f,
				                        (z) * increment);
				points[i].position = p;
	
				// Blue grows with z: row z = 10 sits at 1.0, full blue.
				points[i].color = new Color(0f, 0f, p.z);
				points[i].size = 1f;
				i++;
			}
		}
	}
	
	private static float Sine (float x) {
		// Height stays within 0.5 ± 0.7, with a period of 1/0.3 ≈ 3.33 in x.
		return 0.5f + 0.7f * Mathf.Sin(0.6f * Mathf.PI * x);
	}
	
	void Update () {
		if (currentResolution != resolution) {
			CreatePoints();
		}
								
		for (int i = 0; i < points.Length; i++) {
			Vector3 p = points[i].position;
			p = new Vector3(p.x + .025f, p.y, p.z);
			p.y = Sine(p.x);
			points[i].position = p;
			
			Color c = points[i].color;
			points[i].color = c;
			
		}
		
		GetComponent<ParticleSystem>().SetParticles(points, points.Length);
	}
}
