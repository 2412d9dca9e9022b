/*
 * Plays short sound effects from a singleton that persists across scenes and reuses idle
 * AudioSources. Start keeps the first instance across scene loads and destroys any later copy.
 * Both play and CharSound take an idle source from listAudio, and a new child AudioSource is
 * created only when every source is busy.
 */
using UnityEngine;
using System.Collections;

public class Sound : MonoBehaviour {
	public static Sound Instance;
	public enum SoundType { ButtonClicked, WrongAnswer }
	[SerializeField]
	private AudioClip[] clips;
	[SerializeField]
	private AudioClip[] SoundChar;
	private ArrayList listAudio;

	void Start () {
		if (Instance == null) {
			listAudio = new ArrayList ();
			Instance = this;
			DontDestroyOnLoad (this.gameObject);
		} else {
			Destroy (this.gameObject);
		}
	}
	void Update () {
	}

	public void CharSound(int idChar){
		// Each character has two clips: idChar 3 picks SoundChar[6] or SoundChar[7], because
		// integer Random.Range excludes its upper bound 2.
		int id = 2*idChar + Random.Range (0, 2);
		print (id);

		AudioSource audioSource = getAudioSource ();
		audioSource.clip = SoundChar [id];
		audioSource.loop = false;
		audioSource.Play ();
	}

	public void play(SoundType tipe){
		switch (tipe) {
		case SoundType.ButtonClicked:
			{
				AudioSource audioSource = getAudioSource ();
				audioSource.clip = clips [0];
				audioSource.loop = false;
				audioSource.Play ();
			}
			break;
		case SoundType.WrongAnswer:
			{
				AudioSource audioSource = getAudioSource ();
				audioSource.clip = clips [1];
				audioSource.loop = false;
				audioSource.Play ();
			}
			break;
		}
	}

	AudioSource getAudioSource(){
		// The pool only grows; finished sources are reused, never removed.
		foreach (AudioSource x in listAudio) {
			if (!x.isPlaying) {
				return x;
			}
		}

		GameObject go = new GameObject ();
		go.transform.SetParent (transform);

		AudioSource audioSource = go.AddComponent<AudioSource> ();
		audioSource.playOnAwake = false;
		listAudio.Add (audioSource);

		return audioSource;
	}

}
