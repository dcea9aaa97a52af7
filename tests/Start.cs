using UnityEngine;
using Xunit;

// The stand-in engine keeps one world, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the start's scene with typed commands, as a user would.</summary>
public abstract class Start
{
	protected static string Run(params string[] lines)
	{
		string output = "";
		foreach(string line in lines) output += Host.Run(line);
		return output;
	}

	/// <summary>A fresh scene with that section's question list open and the question clicked.</summary>
	protected static void Open(int section, string question)
	{
		Scene.Build();
		Run("click Start", "click Section" + section, "wait 1", "click " + question);
	}

	protected static GameObject G(string name) { return Scene.Find(name); }
	protected static bool On(string name) { return G(name).activeInHierarchy; }
	protected static bool? Tween(string name) { return G(name).GetComponent<UIPlayTween>().lastForward; }
	protected static string Label { get { return G("ExampleName").GetComponent<UILabel>().text; } }
	protected static Transform Cam { get { return Scene.mainCam.transform; } }
	protected static float Time(string name) { Animation anim = G(name).animation; return anim[anim.clip.name].time; }

	protected static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.True(Vector3.Distance(expected, actual) < 0.01f, "expected " + expected + ", got " + actual);
	}
}
