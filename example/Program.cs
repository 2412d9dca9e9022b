// The host's part: loads the shop scene as the engine would, runs frames, and takes a player's actions from standard input.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// ShopScene.Load only builds objects, and their Awake and Start run inside frames. Settle runs
// frames until nothing is pending (a hundred at most), so the first screen already shows what
// Start set up.
ShopScene.Load ();
PlayerLoop.Settle ();
ShowScreen ();
string line;
while ((line = Console.ReadLine ()) != null) {
	// RemoveEmptyEntries makes a blank or all-space line give no words, so it is skipped without
	// an echo.
	string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0) {
		continue;
	}
	Console.WriteLine ("> " + line);
	try {
		Act (words);
	} catch (Exception e) {
		// Invoked methods throw wrapped in a TargetInvocationException, so the inner message is
		// shown. A failed command neither settles nor redraws the screen.
		Console.WriteLine ("Cannot follow \"" + line + "\": " + (e.InnerException ?? e).Message);
		continue;
	}
	PlayerLoop.Settle ();
	ShowScreen ();
}

static void Act (string[] words) {
	string arg = words.Length > 2 ? words [2] : null;
	switch (words [0]) {
	case "click":
		// The optional third word is a zero-based index among the active objects of that name that
		// have a Button, in scene order. For example, "click Buy 2" presses the third, and an
		// index out of range gives null.
		Button button = PlayerLoop.Scene.Where (o => o.name == words [1] && o.activeInHierarchy).Select (o => o.GetComponent<Button> ()).Where (b => b != null).ElementAtOrDefault (arg == null ? 0 : int.Parse (arg));
		if (button == null) {
			throw new Exception ("no such button");
		}
		button.onClick.Invoke ();
		break;
	case "send":
		MonoBehaviour target = PlayerLoop.Scene.Where (o => o.name == words [1]).Select (o => o.GetComponent<MonoBehaviour> ()).FirstOrDefault (b => b != null);
		if (target == null) {
			throw new Exception ("no such object");
		}
		MethodInfo method = target.GetType ().GetMethod (arg) ?? throw new Exception ("no such method");
		// Every parameter is parsed from the same fourth word: enums by member name, the rest
		// through Convert.ChangeType. For example, "send Shop Change 1" calls Change(1).
		object[] args = method.GetParameters ().Select (p => p.ParameterType.IsEnum ? Enum.Parse (p.ParameterType, words [3]) : Convert.ChangeType (words [3], p.ParameterType)).ToArray ();
		method.Invoke (target, args);
		break;
	case "key":
		// The key is down for this one frame only; the Settle after Act runs any frames still
		// pending.
		PlayerLoop.Frame (Enum.Parse<KeyCode> (words [1]));
		break;
	case "mouse":
		PlayerLoop.Frame (KeyCode.Mouse0);
		break;
	default:
		throw new Exception ("unknown word");
	}
}

static void ShowScreen () {
	Console.WriteLine ("== screen ==");
	foreach (GameObject root in PlayerLoop.Scene.Where (o => o.transform.parent == null).ToList ()) {
		Show (root.transform, 0);
	}
}

static void Show (Transform t, int depth) {
	// Returning here hides the whole subtree, since an inactive parent's children are never
	// visited.
	if (!t.gameObject.activeSelf) {
		return;
	}
	// Text is shown before TextMesh and Image before SpriteRenderer; each level of depth indents
	// two spaces.
	string text = t.GetComponent<Text> ()?.text ?? t.GetComponent<TextMesh> ()?.text;
	Sprite sprite = t.GetComponent<Image> ()?.sprite ?? t.GetComponent<SpriteRenderer> ()?.sprite;
	Console.WriteLine (new string (' ', 2 * depth) + t.gameObject.name + (text != null ? ": " + text : "") + (sprite != null ? " [" + sprite.name + "]" : ""));
	for (int i = 0; i < t.childCount; i++) {
		Show (t.GetChild (i), depth + 1);
	}
}
