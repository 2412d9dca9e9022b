using UnityEngine;

/// <summary>
/// Game state that every screen reads: the HATI balance and the characters the player owns. Both are
/// kept in PlayerPrefs, so they outlive a run.
/// </summary>
public class Init : MonoBehaviour {
	public static Init init;
	// One sprite a character, set in the scene.
	public Sprite[] charSP;
	public bool[] boughtChar;

	public static int HATI {
		get { return PlayerPrefs.GetInt ("HATI"); }
		set { PlayerPrefs.SetInt ("HATI", value); }
	}

	void Awake () {
		init = this;
		boughtChar = new bool[charSP.Length];
		for (int i = 0; i < boughtChar.Length; i++) {
			boughtChar [i] = PlayerPrefs.GetInt ("char" + i) == 1;
		}
	}

	public void BeliChar (int i) {
		boughtChar [i] = true;
		PlayerPrefs.SetInt ("char" + i, 1);
	}
}
