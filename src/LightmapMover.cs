/*
 * Holds a source directory, a target directory and a scene name as plain fields with no behaviour.
 */
using UnityEngine;

public class LightmapMover {

	public string source_dir;
	public string target_dir;
	public string scene_name;


}
