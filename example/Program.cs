// The host's part, done on the engine's stand-in: loads a scene of the named scripts and runs its frames.
// Usage: SECONDS SCRIPT [SCRIPT ...] [click@T:X,Y ...]   (a click at screen point X,Y, y from the bottom, at time T)
using System;
using System.Linq;
using UnityEngine;

float seconds = float.Parse(args[0]);
var clicks = args.Skip(1).Where(a => a.StartsWith("click@")).Select(a => a[6..].Split(':', ',').Select(float.Parse).ToArray()).ToList();
new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
foreach (var name in args.Skip(1).Where(a => !a.StartsWith("click@")))
{
	var script = Type.GetType(name + ", Assembly-CSharp") ?? throw new ArgumentException("no script named " + name);
	var behaviour = Engine.Add(script, name == "LostLevel" ? "Lost_Level" : name);
	if (name == "tapjump")
	{
		behaviour.gameObject.AddComponent<Animation>().clipLengths["jump"] = 0.5f;
		behaviour.gameObject.AddComponent<Rigidbody>();
	}
}
int printed = 0;
while (Time.time < seconds && Engine.LoadedLevel == null)
{
	var click = clicks.Find(c => c[0] <= Time.time);
	clicks.Remove(click);
	Engine.Frame(1f / 60, click == null ? null : new Vector3(click[1], click[2], 0));
	for (; printed < Engine.Log.Count; printed++)
		Console.WriteLine($"{Engine.Log[printed].time,8:0.00} s  {Engine.Log[printed].what}");
}
foreach (var obj in Engine.Scene)
	Console.WriteLine($"{obj.name} stands at {obj.transform.position}");
Console.WriteLine("Labels drawn in the last frame: " + string.Join(" | ", Engine.Labels));
