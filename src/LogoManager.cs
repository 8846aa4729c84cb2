/*
 * Drives the title screen. Start optionally wipes PlayerPrefs, switches to the replay layout once
 * the game has been finished, and waits for SingletonObject to report loading done before enabling
 * the fade-in. Detection picks the next scene from FirstStatus: 0 goes to naming with bgm_02, 1
 * goes to the story from scene 0, and 2 goes to Main. NextScene then waits for loading again,
 * pauses 0.25 seconds and fades out to that scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using LitJson;

public class LogoManager : MonoBehaviour {
	public FadeManager Fade_Manager;

	SingletonObject Singleton_Object;
	public LocalDataManager LocalData_Manager;
	public StoryManager Story_Manager;
	public Button Player_Btn;
	public Button Rabbit_Btn;

	public Image Img;
	public Sprite startImg;

	public Sprite AgainPlayBtn_Img;
	public bool IsDeleted;
	BGMControl BGM_Control;
	AudioControl SE_Control;
	public void Start () {
		Singleton_Object = FindObjectOfType <SingletonObject> ();
		BGM_Control = FindObjectOfType<BGMControl>();
		SE_Control = FindObjectOfType<AudioControl>();
		if (IsDeleted) {
			PlayerPrefs.DeleteAll ();
		}
		// This reads the plain PlayerPrefs copy of IsAllEnd that GameOver writes.
		if (PlayerPrefs.GetInt ("IsAllEnd") == 1) {
			Rabbit_Btn.gameObject.SetActive (true);
			Player_Btn.image.sprite = AgainPlayBtn_Img;
			Player_Btn.transform.localPosition = new Vector3 (-253f,-71f,0);
		}
		StartCoroutine (FadeIn ());
	}

	public void Detection(){
		SE_Control.PlayAudio ("se_start");
		switch (LocalData_Manager.Player_Data.FirstStatus) {
		case 0:
			BGM_Control.SetBGM ("bgm_02");
			Fade_Manager.SceneName = "Name";
			break;
		case 1:
			Story_Manager.SetCurrentStory (0, true);
			Fade_Manager.SceneName = "Story";
			break;
		case 2:
			Fade_Manager.SceneName = "Main";
			break;
		}
		Img.sprite = startImg;
		StartCoroutine (NextScene ());
	}

	IEnumerator FadeIn(){
		yield return new WaitUntil (() => {
			return Singleton_Object.IsLoadOver ();
		});
		Fade_Manager.enabled = true;
	}


	IEnumerator NextScene(){
		yield return new WaitUntil (() => {
			return Singleton_Object.IsLoadOver ();
		});

		yield return new WaitForSeconds (0.25f);
		FadeOut ();
	}

	public void FadeOut(){
		Fade_Manager.FadeOut ();
	}
}
