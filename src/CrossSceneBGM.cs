/*
 * Keeps one background music player alive across scene loads and decides, per scene, whether the
 * menu loop plays, keeps going or stops. The static instance property finds the object named
 * cross-sceneBGM on first use. Every read of instance sets isNewScene, and InitBGM runs only when
 * that flag is set. InitBGM clears the flag, but InitSelf then calls SwitchMute, which reads
 * instance and sets it again. The static helpers all go through instance and do nothing when no
 * such object exists.
 */
using UnityEngine;

public class CrossSceneBGM : MonoBehaviour {

	public AudioClip bgmMenu;
	private AudioSource audioSource;

	private static bool isNewScene = false;

	private static CrossSceneBGM _instance;

	void Start () {
	}
	
	void InitSelf(){
		DontDestroyOnLoad(gameObject);


		audioSource = GetComponent<AudioSource>();

		// Volume is reset to 0.8 on each InitSelf. Muting is handled apart, through SwitchMute,
		// from the stored music setting.
		audioSource.volume = 0.8f;

		SwitchMute();

	}
	public void InitBGM(){
		if(!isNewScene)	return;
		isNewScene = false;

		InitSelf();

		if(Camera.main != null){
			transform.position = Camera.main.transform.position;
		}

		if(Application.loadedLevelName == "mainMenu"){
			audioSource.clip = bgmMenu;
			audioSource.loop = true;

			if(GameDate.nowLevel == "main" && GameDate.NextLevelName() == "mainMenu" && Application.loadedLevelName == "main"){
				//继续播放背景音乐
				
			}else{
				if(!audioSource.isPlaying && GameDate.GetMusic()){
					audioSource.Play();
				}else{
					//不播放背景音乐
				}
			}
		}else if(Application.loadedLevelName == "loading"){
			if(GameDate.nowLevel == "mainMenu" && GameDate.NextLevelName() == "main"){
				//继续播放背景音乐
				
			}else if(GameDate.nowLevel == "main" && GameDate.NextLevelName() == "mainMenu"){
				if(!audioSource.isPlaying && GameDate.GetMusic()){
					audioSource.clip = bgmMenu;
					audioSource.loop = true;
					audioSource.Play();
				}else{
					//不播放背景音乐
				}
			}else{
				//不播放背景音乐
			}
		}else if(Application.loadedLevelName == "main"){
			// Both this branch and the final else stop playback.
			audioSource.Stop();
		}else{
			audioSource.Stop();
		}
	}
	public static void SwitchMute(){
		if(instance != null){
			instance.audioSource.mute = !GameDate.GetMusic();
		}
	}
	/// <summary>
	/// Only the main scene triggers InitBGM here, and that call lands in the stop branch.
	/// </summary>
	void OnLevelWasLoaded(int level)	{
		if(Application.loadedLevelName == "main"){
			InitBGM();
		}
	}
	public static CrossSceneBGM instance {
		get {
			if (_instance == null && GameObject.Find("cross-sceneBGM") != null){
				_instance = GameObject.Find("cross-sceneBGM").GetComponent<CrossSceneBGM>();
			}
			isNewScene = true;
			return _instance;
		}
	}
	public static void StartNewBGMusic(AudioClip newAudioClip){
		if(instance != null){
			instance.audioSource.Stop();
			// Looping is turned off, so the new clip plays once. InitBGM on mainMenu sets loop
			// back to true for the menu clip.
			instance.audioSource.loop = false;
			
			instance.audioSource.clip = newAudioClip;
			instance.audioSource.Play();
		}
	}
	public static void PauseBGM(){
		if(instance != null){
			instance.audioSource.Pause();
		}
	}
	public static void UnpauseBGM(){
		if(instance != null){
			// Play is skipped when the source is already playing, so a running track is not
			// restarted.
			if(!instance.audioSource.isPlaying){
				instance.audioSource.Play();
			}
		}
	}
}
