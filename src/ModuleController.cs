using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Joins the scene's modules into one path. modules is in running order; a scene that gives none
/// gets every object tagged "Module", in the order found. At Start the player runs the joined path.
/// </summary>
public class ModuleController : MonoBehaviour
{
	public ModuleClass[] modules;

	void Start()
	{
		GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>().controlsPath = getPath();
	}

	/// <summary>
	/// The modules' pathLists one after the other.
	/// </summary>
	public List<Transform> getPath()
	{
		if(modules == null || modules.Length == 0)
		{
			GameObject[] found = GameObject.FindGameObjectsWithTag("Module");
			modules = new ModuleClass[found.Length];
			for(int i = 0; i < found.Length; i++)
			{
				modules[i] = found[i].GetComponent<ModuleClass>();
			}
		}
		List<Transform> path = new List<Transform>();
		foreach(ModuleClass module in modules)
		{
			path.AddRange(module.pathList);
		}
		return path;
	}
}
