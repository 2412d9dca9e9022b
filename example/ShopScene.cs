using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The shop scene, built as the engine's loader would build it from the scene file: objects,
/// components, and [SerializeField] fields set by reflection. Art and sounds are blank placeholders.
/// </summary>
public static class ShopScene {
	public static void Load () {
		// Five sprites, char0 to char4, are the characters Init counts.
		Make ("Init").AddComponent<Init> ().charSP = Placeholders<Sprite> ("char", 5);
		Sound sound = Make ("Sound").AddComponent<Sound> ();
		Set (sound, "clips", new[] { new AudioClip { name = "click" }, new AudioClip { name = "wrong" } });
		Set (sound, "SoundChar", Placeholders<AudioClip> ("voice", 10));
		Make ("IAP").AddComponent<IAPController> ();
		Make ("Tests").AddComponent<Tests> ();

		GameObject shop = Make ("Shop");
		ShopControl control = shop.AddComponent<ShopControl> ();
		GameObject[] grids = { Grid (Make ("Page0", shop)), Grid (Make ("Page1", shop)) };
		// Page1 starts hidden, so only Page0's grid is shown at first.
		grids [1].transform.parent.gameObject.SetActive (false);
		Box (Make ("label", grids [0].transform.parent.gameObject), 600, 50);
		// Entry goes to ShopControl as its prefabs field. Its children come in the order Char then
		// Buy, which the tests reach through GetChild(0) and GetChild(1).
		GameObject entry = Make ("Entry", grids [0]);
		Make ("Char", entry).AddComponent<Image> ().gameObject.AddComponent<Button> ();
		Make ("Buy", entry).AddComponent<Button> ();

		Sprite[] on = Placeholders<Sprite> ("on", 2), off = Placeholders<Sprite> ("off", 2);
		SpriteRenderer[] indicator = { Make ("Male", shop).AddComponent<SpriteRenderer> (), Make ("Female", shop).AddComponent<SpriteRenderer> () };
		indicator [0].sprite = on [0];
		// Male shows on0 and Female off1, which matches tab 0 being the one shown.
		indicator [1].sprite = off [1];

		GameObject popup = Make ("Popup", shop);
		GameObject panel = Make ("Panel", popup);
		Make ("OK", panel).AddComponent<Button> ();
		Make ("Frame", panel);
		Make ("Message", panel).AddComponent<Text> ();
		popup.SetActive (false);

		Set (control, "prefabs", entry);
		Set (control, "cwGroup", grids);
		Set (control, "genderOn", on);
		Set (control, "genderOff", off);
		Set (control, "genderIndicator", indicator);
		Set (control, "textHati", Make ("Hati", shop).AddComponent<TextMesh> ());
		Set (control, "popup", popup);
	}

	static GameObject Make (string name, GameObject parent = null) {
		GameObject go = new GameObject { name = name };
		if (parent != null) {
			go.transform.SetParent (parent.transform);
		}
		return go;
	}

	static GameObject Grid (GameObject page) {
		GameObject grid = Box (Make ("Grid", page), 600, 0);
		grid.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (0, -100);
		grid.AddComponent<GridLayoutGroup> ().cellSize = new Vector2 (300, 200);
		return grid;
	}

	static GameObject Box (GameObject go, float width, float height) {
		go.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
		return go;
	}

	/// <summary>
	/// For example, Placeholders&lt;Sprite&gt;("on", 2) gives sprites named on0 and on1.
	/// </summary>
	static T[] Placeholders<T> (string name, int count) where T : Object, new() {
		return Enumerable.Range (0, count).Select (n => new T { name = name + n }).ToArray ();
	}

	static void Set (Component component, string field, object value) {
		// Only fields declared on the component's own type are found this way; a private field of
		// a base class is not.
		component.GetType ().GetField (field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue (component, value);
	}
}
