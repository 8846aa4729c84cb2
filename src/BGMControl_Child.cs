/*
 * Plays background music with fades and a saved mute setting. SetBGM arms a fade-out, after which
 * Update swaps in the requested clip and fades it back in; FadeOut fades to silence and stops.
 * Update disables the component when a fade ends, so every call that starts a fade re-enables it
 * first.
 */
using UnityEngine;
using System.Collections.Generic;
public class BGMControl_Child : MonoBehaviour {
	AudioSource Audio_Source;
	public int Status;
	//渐变状态 0无用 1渐出 2渐入
	int FadeStatus;

	AudioClip TempClip;

	List<AudioClip> BGM_Library = new List<AudioClip>();

	void Start () {
		Audio_Source = GetComponent<AudioSource> ();
		FadeStatus = 0;
		GetBGMstuats ();
	}

	void Update () {
		if (FadeStatus == 1) {
			// At 1.15 per second a full fade from 1 to 0 takes about 0.87 seconds.
			Audio_Source.volume -= Time.deltaTime * 1.15f;
			if (Audio_Source.volume < 0.01f) {
				Audio_Source.Stop ();
				Audio_Source.clip = TempClip;
				Audio_Source.Play ();
				FadeStatus = 2; 
			}
		} else if(FadeStatus == 2){
			Audio_Source.volume += Time.deltaTime * 1.15f;
			if (Audio_Source.volume > 0.99f) {
				FadeStatus = 0;
				enabled = false;
			}
		}else if(FadeStatus == 3){
			Audio_Source.volume -= Time.deltaTime * 1.15f;
			if (Audio_Source.volume < 0.01f) {
				Audio_Source.Stop ();
				enabled = false;
			}
		}
	}
	//获取BGM的状态，是否需要播放背景音乐
	public void GetBGMstuats(){
		// A missing key reads as 0, which means sound on; 1 means muted.
		Status = PlayerPrefs.GetInt("BGM_Stuats");
		bool _bool;
		if (Status == 0) {
			_bool = true;
		} else {
			_bool = false;
		}
		MuteSetting (_bool);
	}
	//设置静音
	public void MuteSetting(bool _bool){
		// A true argument means music plays, so mute is its inverse, and the stored value follows
		// the same 0 on, 1 off rule.
		Audio_Source.mute = !_bool;
		Status = _bool == true ? 0 : 1;
		PlayerPrefs.SetInt ("BGM_Stuats",Status);
	}

	public void SetBGM(string _str){
		if (Audio_Source.clip != null) {
			if (Audio_Source.clip.name != _str || FadeStatus == 3) {
				FadeStatus = 1;
				TempClip = GetClip (_str);
			}
		} else {
			FadeStatus = 1;
			TempClip = GetClip (_str);
		}
		enabled = true;
	}

	public void FadeOut(){
		enabled = true;
		FadeStatus = 3;
	}

	AudioClip GetClip(string _str){
		AudioClip _clip = null;
		if (BGM_Library.Count > 0) {
			for (int i = 0; i < BGM_Library.Count; i++) {
				if (BGM_Library [i].name == _str) {
					_clip = BGM_Library [i];
					break;
				}
			}
		}
		if (_clip == null) {
			// Only clips actually found are cached, so a name that is not found is looked up in
			// Resources again on every request.
			_clip = Resources.Load<AudioClip> ("Audio/BGM/"+_str);
			if (_clip != null) {
				BGM_Library.Add (_clip);
			}
		}
		if (_clip == null) {
			Debug.LogError ("找不到背景音樂："+ _str);
		}
		return _clip;
	}
}
