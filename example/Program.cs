using System;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

// Starts in MenuScene and takes one command a line; after each it prints the scene, the texts shown
// and the names of the sprites shown. Application.Quit or the end of input ends the run.
Scenes.Start("MenuScene");
Print();
for (string line; !Engine.Quit && (line = Console.ReadLine()) != null; ) {
	string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (w.Length == 3 && w[0] == "tap") Scenes.Tap(float.Parse(w[1]), float.Parse(w[2]));
	else if (w.Length == 2 && w[0] == "tap" && GameObject.Find(w[1])) Scenes.Tap(w[1]);
	else if (w.Length == 2 && w[0] == "key" && Enum.TryParse(w[1], out KeyCode key)) Scenes.Key(key);
	else if (w.Length == 2 && w[0] == "wait") Scenes.Wait(float.Parse(w[1]));
	else {
		Console.WriteLine("commands: tap NAME | tap X Y | key Escape | wait SECONDS");
		continue;
	}
	Print();
}

static void Print() {
	var texts = Object.FindObjectsOfType<GUIText>().Where(t => t.enabled && t.text != "").Select(t => t.text.Replace("\n", " "));
	var sprites = Object.FindObjectsOfType<SpriteRenderer>().Where(s => s.enabled).Select(s => s.gameObject.name);
	Console.WriteLine("[" + Engine.Scene + "] " + string.Join(" | ", texts));
	Console.WriteLine("  shown: " + string.Join(", ", sprites));
}
