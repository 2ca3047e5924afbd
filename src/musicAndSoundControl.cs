/*
 * Toggles either the music or the sound setting, chosen once by InitSelf, and slides an icon
 * between two marker positions to show the state. InitSelf reads the saved flag from GameDate and
 * snaps the icon into place. Each press flips the flag, animates the icon over 0.3 seconds, and
 * writes the flag back.
 */
using UnityEngine;

public class musicAndSoundControl : MonoBehaviour {
	
	public GameObject IcoObj;//Ico对象
	public GameObject offPosObj;//Ico处于关闭声音位置的对象
	public GameObject onPosObj;//Ico处于打开声音位置的对象
	
	public AudioClip clickSound;//按钮音乐
	
	private bool isMusicSign;//music or sound
	private bool isOpen;//is open or close music or sound
	
	
	//isMusic =true if Music or isMusic =false if Sound
	public void InitSelf(bool isMusic)
	{
		isMusicSign = isMusic;
		
		if(isMusic == true)
		{
			InitMusicFun();
		}
		else{
			InitSoundFun();
		}
		
		// When the setting is on, the icon sits at offPosObj, and when off, at onPosObj; both
		// toggle methods keep the same pairing.
		if(isOpen == true)
		{
			IcoObj.transform.position = offPosObj.transform.position;
		}
		else{
			IcoObj.transform.position = onPosObj.transform.position;
		}
	}
	
	
	void InitMusicFun()
	{
		isOpen = GameDate.IsMusic();
	}
	
	
	void InitSoundFun()
	{
		isOpen = GameDate.IsSound();
	}
	
	
	
	
	//IcoObj btn press
	void SetMusicOrSound()
	{
		if(isMusicSign == true)
		{
			SetMusicFun();
		}
		else{
			SetSoundFun();
		}
	}
	
	
	void SetMusicFun()
	{
		if(isOpen == true)
		{
			isOpen = false;
			
			iTween.MoveTo(IcoObj, iTween.Hash("position", onPosObj.transform.position,
				"time", 0.3f, "easetype", "linear"));
		}
		else{
			isOpen = true;
			
			iTween.MoveTo(IcoObj, iTween.Hash("position", offPosObj.transform.position,
				"time", 0.3f, "easetype", "linear"));
		}
		
		GameDate.SetMusic(isOpen);
		
		// Only music toggles call CrossSceneBGM.SwitchMute, after the new flag is saved.
		CrossSceneBGM.SwitchMute();
	}
	
	
	void SetSoundFun()
	{
		if(isOpen == true)
		{
			isOpen = false;
			
			iTween.MoveTo(IcoObj, iTween.Hash("position", onPosObj.transform.position,
				"time", 0.3f, "easetype", "linear"));
		}
		else{
			isOpen = true;
			
			iTween.MoveTo(IcoObj, iTween.Hash("position", offPosObj.transform.position,
				"time", 0.3f, "easetype", "linear"));
		}
		
		GameDate.SetSound(isOpen);
		
		
		//按钮音乐
		if(clickSound != null)
		{
			// Only sound toggles play the click, and only when a clip is assigned.
			GameDate.PlaySound(this.audio, clickSound);
		}
	}
	
	
}
