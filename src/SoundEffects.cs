using UnityEngine;

/// <summary>
/// The scene's sound player; the game's modes reach it through instance.
/// </summary>
public class SoundEffects : MonoBehaviour {

	public static SoundEffects instance;

	public AudioClip checkPointSound;
	public AudioClip winSound;
	public AudioClip deathSound;

	void Awake () {
		instance = this;
	}

	public void playSound (AudioClip clip){
		GetComponent<AudioSource>().PlayOneShot(clip);
	}
}
