// The start: plays the Unity host for the scene of Scene.cs. It runs the frame loop and takes the
// user's input as typed commands, one a line, printing what the screen would show.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// Printed once at start and again after any unknown command.
	/// </summary>
	public const string Help =
		"commands: click NAME | press NAME | release NAME | slide NAME VALUE | hover NAME | leave NAME\n" +
		"          drag X Y DX DY | pinch X Y DELTA | tap X Y | wait SECONDS | show NAME\n" +
		"screen points are pixels from the bottom left of a 1024x768 screen; start with: click Start\n";

	public static void Main()
	{
		// Build has to come first: it resets the engine, creates every object and runs one frame,
		// so the scene has had its first frame before any command is read.
		Scene.Build();
		Console.Write(Help);
		string line;
		// The loop ends when input ends, when ReadLine returns null.
		while((line = Console.ReadLine()) != null)
		{
			// A missing argument or a bad number throws inside Run. The error is printed as one
			// line, no frame runs for that command, and the loop goes on with the next line.
			try
			{
				Console.Write(Run(line));
			}
			catch(Exception e)
			{
				Console.WriteLine("error: " + e.Message);
			}
		}
	}

	/// <summary>Runs one command and then at least one frame; returns what it prints.</summary>
	public static string Run(string line)
	{
		// Runs of spaces and tabs count as one separator, so "  click   Start " gives ["click",
		// "Start"]. A blank line gives no words and returns without running a frame.
		string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if(words.Length == 0) return "";
		string output = "";
		GameObject target;
		switch(words[0])
		{
			case "click": output = Send(words[1], "OnClick"); break;
			// press and release send the same OnPress message, with true or false as its only
			// argument.
			case "press": output = Send(words[1], "OnPress", true); break;
			case "release": output = Send(words[1], "OnPress", false); break;
			case "hover": output = Send(words[1], "OnMouseEnter"); break;
			case "leave": output = Send(words[1], "OnMouseExit"); break;
			case "slide":
				output = Active(words[1], out target);
				// Only an active object is changed, because Active leaves target null otherwise
				// and returns the reason as output.
				if(target != null) target.GetComponent<UIProgressBar>().value = Number(words[2]);
				break;
			// "drag 600 400 10 0" takes words 1-2 as the start point and words 3-4 as the
			// movement, here (10, 0).
			case "drag": FingerGestures.Drag(Point(words, 1), Point(words, 3)); break;
			case "pinch": FingerGestures.Pinch(Point(words, 1), Number(words[3])); break;
			case "tap": FingerGestures.Tap(Point(words, 1)); break;
			// wait hands its seconds to Engine.Run and returns early, so no extra frame follows
			// it.
			case "wait": Engine.Run(Number(words[1])); return "";
			case "show": output = Show(words[1]); break;
			default: return "unknown command: " + words[0] + "\n" + Help;
		}
		// Every other command, even one that found no object, is followed by exactly one frame, so
		// a later show sees what the message did.
		Engine.Frame();
		return output;
	}

	/// <summary>
	/// With the invariant culture, "0.5" parses the same on every machine, and "0,5" is rejected.
	/// </summary>
	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	static Vector2 Point(string[] words, int at) { return new Vector2(Number(words[at]), Number(words[at + 1])); }

	static string Active(string name, out GameObject target)
	{
		// Scene.Find prefers an active object when several share the name.
		target = Scene.Find(name);
		if(target == null) return "no object " + name + "\n";
		if(target.activeInHierarchy) return "";
		target = null;
		return name + " is not active\n";
	}

	/// <summary>Sends a message to an active object, as NGUI's camera or Unity's mouse would.</summary>
	static string Send(string name, string message, params object[] args)
	{
		GameObject target;
		string output = Active(name, out target);
		if(target != null) target.SendMessage(message, args);
		return output;
	}

	static string Show(string name)
	{
		GameObject go = Scene.Find(name);
		if(go == null) return "no object " + name + "\n";
		StringBuilder text = new StringBuilder();
		text.AppendLine(name + ": " + (go.activeInHierarchy ? "active" : "inactive") + ", position " + go.transform.position + ", rotation " + go.transform.eulerAngles);
		UILabel label = go.GetComponent<UILabel>();
		if(label != null) text.AppendLine("  label: " + label.text);
		UIPlayTween tween = go.GetComponent<UIPlayTween>();
		// A null lastForward means the tween was never played; otherwise it reports the direction
		// of the last play.
		if(tween != null) text.AppendLine("  tween: " + (tween.lastForward == null ? "not played" : tween.lastForward.Value ? "forward" : "back"));
		UIProgressBar bar = go.GetComponent<UIProgressBar>();
		if(bar != null) text.AppendLine("  value: " + bar.value.ToString("F2", CultureInfo.InvariantCulture));
		if(go.renderer != null) text.AppendLine("  material: " + go.renderer.material.name + " " + go.renderer.material.color);
		if(go.light != null) text.AppendLine("  shadows: " + go.light.shadows);
		Camera cam = go.camera;
		if(cam != null) text.AppendLine("  camera: rect " + cam.rect + ", rendering path " + cam.renderingPath + ", depth texture " + cam.depthTextureMode);
		Animation anim = go.animation;
		if(anim != null && anim.clip != null)
			text.AppendLine("  animation: clip " + anim.clip.name + ", time " + anim[anim.clip.name].time.ToString("F2", CultureInfo.InvariantCulture) + (anim.isPlaying ? ", playing" : ", stopped"));
		// Only objects with a BoxCollider get a screen point. Widgets on the NGUI layer are
		// projected through the UI camera and all others through the main camera, which gives the
		// point to pass to tap or drag.
		if(go.GetComponent<BoxCollider>() != null)
		{
			Camera sees = (go.layer == Scene.NGUILayer ? Scene.uiCam : Scene.mainCam).camera;
			Vector3 point = sees.WorldToScreenPoint(go.transform.position);
			text.AppendLine("  on screen: " + new Vector2(point.x, point.y));
		}
		return text.ToString();
	}
}
