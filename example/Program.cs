// The start: plays the engine's part for the scripts. It loads a scene, steps frames and sends the
// mouse, reading one command a line from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using pumpkin.events;
using UnityEngine;

// Invariant culture makes float.Parse and the "0.##" output use a dot on any machine, so "1.5"
// reads as 1.5.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
var scripts = new List<MonoBehaviour>();
CameraTopFollow cam = null;
FollowAngle follower = null;
var mouseTypes = new Dictionary<string, string> { ["down"] = MouseEvent.MOUSE_DOWN, ["enter"] = MouseEvent.MOUSE_ENTER, ["leave"] = MouseEvent.MOUSE_LEAVE };

// The first argument picks the starting scene. LoadLevel only sets the name and the flag;
// LoadScene then builds the scene.
Application.LoadLevel(args.Length > 0 ? args[0] : "MenuScene");
LoadScene();
string line;
while ((line = Console.ReadLine()) != null) {
	// Repeated spaces give no empty words. A blank line gives an empty array, so command becomes
	// "" and the usage text is printed.
	var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	string command = w.FirstOrDefault() ?? "";
	// Each branch checks the word count, so Vec never reads past the end. move and turn also need
	// cam, which only Level1 sets.
	if (mouseTypes.ContainsKey(command) && w.Length == 2)
		Mouse(mouseTypes[command], w[1]);
	else if (command == "move" && w.Length == 4 && cam != null)
		cam.myTarget.position = Vec(w);
	else if (command == "turn" && w.Length == 4 && cam != null)
		cam.myTarget.rotation = Quaternion.Euler(Vec(w));
	else if (command == "frame")
		Frame();
	else
		Console.WriteLine("commands: down NAME | enter NAME | leave NAME | move X Y Z | turn X Y Z (Level1) | frame");
	// A click or a frame may call Application.LoadLevel, so the new scene is built before the next
	// line is read.
	LoadScene();
}

// Builds the scene that Application.LoadLevel asked for, as the engine would.
void LoadScene() {
	// While rather than if: a Start that asks for another level gets that level built too.
	// Clearing the flag ends the loop.
	while (Application.isLoadingLevel) {
		Application.isLoadingLevel = false;
		Console.WriteLine("loaded " + Application.loadedLevelName);
		scripts.Clear();
		cam = null;
		// A new overlay replaces the static instance with an empty stage, so Mouse finds only the
		// new scene's clips.
		new MovieClipOverlayCameraBehaviour();
		if (Application.loadedLevelName == "MenuScene")
			scripts.Add(new MainMenuUIJS());
		else if (Application.loadedLevelName == "Level1") {
			// The camera and the follower share one target, so move and turn affect both.
			var player = new Transform();
			cam = new CameraTopFollow { myTarget = player };
			cam.transform.position = new Vector3(0, 10, -10);
			follower = new FollowAngle { myTarget = player };
			scripts.AddRange(new MonoBehaviour[] { new GameUIJS(), cam, follower });
		}
		foreach (var script in scripts)
			script.SendMessage("Start");
	}
}

// Hit-tests the clip NAME among the children of the stage's clips, as the Flash runtime does.
void Mouse(string type, string name) {
	var stage = MovieClipOverlayCameraBehaviour.instance.stage;
	// Only the children of the stage's clips are searched, and the first match by name is taken.
	var clip = stage.children.SelectMany(c => c.children).FirstOrDefault(c => c.name == name);
	if (clip == null || !clip.visible || !clip.mouseEnabled) {
		Console.WriteLine("not hit: " + name);
		return;
	}
	clip.dispatchEvent(new MouseEvent(type));
	// scaleX is printed only when it isn't 1, for example "lv15(1.2)".
	foreach (var c in stage.children)
		Console.WriteLine($"{c.name} x={c.x}: " + string.Join(" ", c.children.Where(k => k.visible).Select(k => k.scaleX == 1 ? k.name : $"{k.name}({k.scaleX})")));
}

void Frame() {
	// Every script gets Update before any script gets FixedUpdate.
	foreach (var script in scripts)
		script.SendMessage("Update");
	foreach (var script in scripts)
		script.SendMessage("FixedUpdate");
	Console.WriteLine("timeScale=" + Time.timeScale);
	// cam is set only in Level1, where follower is set as well.
	if (cam != null)
		Console.WriteLine($"camera={Show(cam.transform.position)} looking={Show(cam.transform.rotation.eulerAngles)} follower={Show(follower.transform.rotation.eulerAngles)}");
}

// A word that isn't a number makes float.Parse throw, and nothing here catches it.
static Vector3 Vec(string[] w) => new Vector3(float.Parse(w[1]), float.Parse(w[2]), float.Parse(w[3]));

// Up to two decimals, with trailing zeros dropped: 38.6598 prints as 38.66 and 8.0 prints as 8.
static string Show(Vector3 v) => $"({v.x:0.##}, {v.y:0.##}, {v.z:0.##})";
