/*
 * Holds the game's sound clips and one added AudioSource that plays them as one-shots, reached
 * through a lazily found singleton. On Awake it adds that source and then applies the saved sound
 * and music settings by muting or unmuting every AudioSource in the scene. Sources on
 * MainCamera-tagged objects are treated as music, and all others as sound effects.
 */
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Audio;

//Audio Manager is used to store All audio clips.
public class AudioManager:MonoBehaviour {
	public AudioClip InAppSuccessfullClip;
	public AudioClip ButtonClickClip;
	public AudioClip LevelFailClip;
	public AudioClip LevelWinClip;
	public AudioClip TrainHornClip;
	public AudioClip TrainBreakClip;
	public AudioClip TrainStopOnStationClip;
	public AudioClip ExplosionClip;

	public AudioSource[] audioSourcesArr;
	public AudioSource MyAudioSource;

	private static AudioManager instance;

	/// <summary>
	/// Looks the manager up once with FindObjectOfType and caches it, and returns null if no
	/// AudioManager exists in the scene.
	/// </summary>
	public static AudioManager Instance {
		get {
			if (instance == null) {
				instance = FindObjectOfType (typeof(AudioManager)) as AudioManager;
			}

			return instance;
		}
	}

	//whenever you load the new scene you have to check if sound option is set?
	public void FindAllAudioSouceandMuteThem(){
		// Only the exact string "true" mutes and any other stored value unmutes, so each call
		// resets every source to the saved settings.
		audioSourcesArr = FindObjectsOfType (typeof(AudioSource)) as AudioSource[];
		if (PlayerPrefs.GetString (GameDataBase.SoundOFF) == "true") {
			foreach (AudioSource i in audioSourcesArr) {
				if (!i.gameObject.CompareTag ("MainCamera"))
					i.mute = true;
			}
		} else if (PlayerPrefs.GetString (GameDataBase.SoundOFF) != "true") {
			foreach (AudioSource i in audioSourcesArr) {
				if (!i.gameObject.CompareTag ("MainCamera"))
					i.mute = false;
			}
		}
		if (PlayerPrefs.GetString (GameDataBase.MusicOFF) == "true") {
			foreach (AudioSource i in audioSourcesArr) {
				if (i.gameObject.CompareTag ("MainCamera"))
					i.mute = true;
			}
		} else if (PlayerPrefs.GetString (GameDataBase.MusicOFF) != "true") {
			foreach (AudioSource i in audioSourcesArr) {
				if (i.gameObject.CompareTag ("MainCamera"))
					i.mute = false;
			}
		}
	}

	void Awake(){
		
		// Added before the scan so the new source is muted or unmuted along with the rest.
		MyAudioSource = gameObject.AddComponent<AudioSource> ();
		FindAllAudioSouceandMuteThem ();
	}

	//it will play the audio clip automatically for one time when the clip is assigned.
	public void PlayOneShotSound(AudioClip SoundToPlay){
		if (SoundToPlay) {
			MyAudioSource.PlayOneShot(SoundToPlay);
		}
	}
		
	public void OnClickSound(){
		MyAudioSource.PlayOneShot (ButtonClickClip);
	}
		
	public void OnLevelWinPlaySound(){
		MyAudioSource.PlayOneShot (LevelWinClip);
	}
		
	public void OnLevelFailPlaySound(){
		MyAudioSource.PlayOneShot (LevelFailClip);
	}
}
