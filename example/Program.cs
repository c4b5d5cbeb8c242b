// The start: plays the Unity player's part. It loads Loadingfirst, then reads the player's input
// as typed commands (see README.md) until its input ends or the game quits.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

Scenes.Register ();
UnityPlayer.Load ("Loadingfirst");
string line;
// Stops at end of input, where ReadLine gives null, or once the game has quit.
while (!UnityPlayer.HasQuit && (line = Console.ReadLine ()) != null) {
	var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0)
		continue;
	// GameObject.Find sees only active objects, so a hidden object's name leaves target null.
	var target = words.Length > 1 ? GameObject.Find (words [1]) : null;
	var bike = UnityPlayer.Objects.FirstOrDefault (go => go.CompareTag ("Player") && go.activeInHierarchy);
	switch (words [0]) {
	case "wait" when words.Length == 2 && float.TryParse (words [1], out float seconds):
		UnityPlayer.Run (seconds);
		break;
	case "key" when words.Length == 2 && Enum.TryParse (words [1], true, out KeyCode key):
		UnityPlayer.Press (key);
		break;
	case "gui" when words.Length > 1:
		UnityPlayer.Click (string.Join (' ', words.Skip (1)));
		break;
	// Both tests use Object's bool conversion, so a destroyed bike or target counts as absent.
	case "enter" when target && bike:
		UnityPlayer.Touch (bike, target);
		UnityPlayer.Frame ();
		break;
	case "click" when target && words.Length > 2:
		Click (target, words [2], words.Skip (3).ToArray ());
		UnityPlayer.Frame ();
		break;
	case "show":
		Show ();
		break;
	default:
		// With an active target but no active bike, enter prints the usage line.
		Console.WriteLine (words.Length > 1 && !target && words [0] is "enter" or "click"
			? "No active object " + words [1]
			: "Commands: wait SECONDS | click OBJECT METHOD [ARG] | key KEY | gui LABEL | enter OBJECT | show");
		break;
	}
}

// What a UI button does: a public method of one of the object's components, or of the object itself.
static void Click (GameObject target, string name, string[] args)
{
	// Components are tried in the order added, Transform first, and the object itself last; the
	// first match wins.
	foreach (var owner in target.GetComponents<Component> ().Append<object> (target)) {
		var method = owner.GetType ().GetMethods ().FirstOrDefault (m => m.Name == name && m.GetParameters ().Length == args.Length);
		if (method == null)
			continue;
		try {
			method.Invoke (owner, args.Zip (method.GetParameters (), (arg, p) => Convert.ChangeType (arg, p.ParameterType)).ToArray ());
		} catch (TargetInvocationException e) {
			// Invoke wraps what the method throws; the inner exception is the one logged.
			UnityPlayer.LogException (e.InnerException);
		}
		return;
	}
	Console.WriteLine ($"{target.name} has no method {name}({string.Join (", ", args)})");
}

static void Show ()
{
	var active = UnityPlayer.Objects.Where (go => go.activeInHierarchy).ToArray ();
	Console.WriteLine ("Scene: " + UnityPlayer.Scene);
	foreach (var go in active.Where (go => go.GetComponent<Text> ()))
		Console.WriteLine ($"Text {go.name}: {go.GetComponent<Text> ().text}");
	Console.WriteLine ("Images: " + string.Join (", ", active.Where (go => go.GetComponent<Image> ()).Select (go => go.name)));
	Console.WriteLine ("GUI: " + string.Join (" | ", UnityPlayer.Drawn));
	Console.WriteLine ("Playing: " + string.Join (", ", active.Select (go => go.GetComponent<AudioSource> ()).Where (a => a && a.isPlaying).Select (a => a.clip.name)));
}
