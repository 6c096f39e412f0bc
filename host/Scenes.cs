/*
 * The scenes of the build, in build order, and what each holds: the host's stand-in for the scene
 * files. Each builder creates the scene's root objects with the scripts, tags and names the code
 * looks up there; the engine then gives the fields left unset their blank placeholders.
 */
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		Engine.RegisterScene("boot", Boot);
	}

	static void Boot()
	{
		new GameObject("AdLoader").AddComponent<AdloadPlistJsonData>();
	}
}
