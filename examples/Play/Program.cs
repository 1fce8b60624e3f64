// The engine's part: builds the debug panel's scene, runs frames in real time and turns typed lines into the player's hand.
using System.Collections.Concurrent;
using System.Diagnostics;
using UnityEngine;

using var api = new ToyWebApi();
VelvetorHelper.apiBaseUrl = api.BaseUrl;
var mainLogic = new GameObject("MainLogic").AddComponent<MainLogic>();
new GameObject("Debugger").AddComponent<Debugger>().main = mainLogic;

var lines = new BlockingCollection<string>();
new Thread(() =>
{
	for (string line; (line = Console.ReadLine()) != null;)
		lines.Add(line);
	lines.CompleteAdding();
}) { IsBackground = true }.Start();

var clock = Stopwatch.StartNew();
while (!lines.IsCompleted)
{
	if (lines.TryTake(out string line))
	{
		string[] words = line.Trim().Split(' ', 2);
		if (line == "quit")
			break;
		if (words[0] == "Get" && words.Length == 2)
			(GUILayout.typed, GUILayout.pressed) = (words[1], "Get");
		else if (line == "NFC Scan" || line == "QR Scan")
			GUILayout.pressed = line;
		else if (words[0] == "tag" && words.Length == 2)
			NFCPlugin.Instance.PresentTag(words[1]);
		else
			Console.WriteLine("Type: Get <text>, NFC Scan, QR Scan, tag <text> or quit");
	}
	Engine.Frame((float)clock.Elapsed.TotalSeconds);
	clock.Restart();
	Thread.Sleep(20);
}
