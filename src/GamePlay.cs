/*
 * Runs the tapping screen: each tap or auto tick adds XP by the turbo level, refreshes the
 * progress bar and shows a floating number. Reaching the threshold for the current StoryIndex
 * either plays the next story scene or, once the chapter bar is full, shows the continue button
 * and resets turbo. Reward ads, confirmed through SystemDialog, switch on auto-tapping or raise
 * the turbo level. Tapping stays blocked after a threshold until IsClick is set again.
 */
using UnityEngine;
public class GamePlay : MonoBehaviour {
	public LocalDataManager LocalData_Manager;
	public StoryManager Story_Manager; 
	public float Value;
	public GameObject Target;
	public NumPool Num_Pool;
	public ProgressBarControl ProgressBar_Control;
	public bool IsClick;
	public bool IsAuto;

	public FadeManager Fade_Manager;
	public BGMControl BGM_Control;
	float timer;
	public GameObject AD_BtnGroup;
	public GameObject ContinueBtn;
	public AdsControl Ads_Control;
	public SystemDialog System_Dialog;
	public AdsBtnGroup AdsBtn_Group;
	AudioControl SE_Control;
	bool IsTest;
	void Start () {
		Fade_Manager = FindObjectOfType<FadeManager>();
		LocalData_Manager = FindObjectOfType<LocalDataManager>();
		BGM_Control = FindObjectOfType<BGMControl>();
		SE_Control = FindObjectOfType<AudioControl>();
		Story_Manager = FindObjectOfType<StoryManager>();
		Ads_Control = FindObjectOfType<AdsControl>();
		System_Dialog = FindObjectOfType<SystemDialog>();
		ProgressBar_Control.SetValue (LocalData_Manager.Player_Data.XP, LocalData_Manager.XP_Arr [LocalData_Manager.Player_Data.Chapter]);
		Value = LocalData_Manager.GetProgress ();
		// A chapter that is already full at load shows the continue button instead of the ad
		// buttons.
		if (Value >= 1) {
			AD_BtnGroup.SetActive (false);
			ContinueBtn.SetActive (true);
		}
		transform.SetParent (Target.transform);
		IsTest = LocalData_Manager.IsTest;
	}

	void Update () {
		if (IsAuto) {
			timer += Time.deltaTime;
			// Auto mode taps once every half second, on top of any real taps.
			if (timer > 0.5f) {
				Click ();
				timer = 0;
			}
		}

		if (Input.GetMouseButtonDown (0)) {
			Click ();
		}

		if (IsTest) {
			if (Input.GetKey (KeyCode.Space)) {
				Click ();
			}
			if(Input.GetKeyDown(KeyCode.UpArrow)){
				TestTurbo ();
			}
		}
	}

	public void Click(){
		if (!IsClick)return;
		// Level_Arr[Level] is the XP per tap, so a turbo level-up raises every later tap.
		LocalData_Manager.AddXP(LocalData_Manager.Level_Arr[LocalData_Manager.Player_Data.Level]);
		Value = LocalData_Manager.GetProgress ();
		ProgressBar_Control.SetValue (LocalData_Manager.Player_Data.XP, LocalData_Manager.XP_Arr [LocalData_Manager.Player_Data.Chapter]);

		Num_Pool.GetNum (LocalData_Manager.Level_Arr[LocalData_Manager.Player_Data.Level],Target.transform.position);
		if (LocalData_Manager.Player_Data.XP >= LocalData_Manager.ChapterXP_Arr[LocalData_Manager.Player_Data.StoryIndex]) {
			// With thresholds 100 to 600 and a chapter total of 600, XP 100 gives 0.17 and plays a
			// scene, while XP 600 gives 1.0 and ends the chapter.
			if (Value >= 1) {
				// XP is clamped back to the threshold, and the SaveData call below stores the
				// clamped value over the one AddXP saved.
				LocalData_Manager.Player_Data.XP = LocalData_Manager.ChapterXP_Arr[LocalData_Manager.Player_Data.StoryIndex];
				AD_BtnGroup.SetActive (false);
				ContinueBtn.SetActive (true);
				LocalData_Manager.ResetTurboLevel ();
			} else {
				PlayStory ();
			}
			IsClick = false;
			IsAuto = false;	
		}
		LocalData_Manager.SaveData ();
	}

	public void PlayStory(){
		// StoryIndex is not advanced here; the scene one past the current index is requested.
		Story_Manager.SetCurrentStory (LocalData_Manager.Player_Data.StoryIndex + 1, true);
		SE_Control.PlayAudio ("se_enter");
		Fade_Manager.FadeOut ("Story");
	}

	public void AutoBtnClick(){
		
		// Without an available ad a notice is shown instead. Confirming the dialog shows the ad,
		// and SetAuto is handed over as its callback.
		if (Ads_Control.GetRewardAds ()) {
			System_Dialog.SetMessage (string.Empty, "是否觀看影片進入自動模式", 0, ShowAutoAds);
			SE_Control.PlayAudio ("se_button");
		} else {
			NoAds ();
		}
	}

	public void ShowAutoAds(){
		print ("設置自動");
		Ads_Control.ShowRewardedAd (SetAuto);
	}

	public void SetAuto(){
		print ("自動");
			IsAuto = true;
			AdsBtn_Group.SetAutoDisplay ();
			System_Dialog.Close ();
			SE_Control.PlayAudio ("se_ok");
	}

	public void TurboBtnClick(){
		
		if (Ads_Control.GetRewardAds ()) {
			System_Dialog.SetMessage (string.Empty, "是否觀看影片升級加速模式", 0, ShowTurboAds);
			SE_Control.PlayAudio ("se_button");
		} else {
			NoAds ();
		}
	}

	public void ShowTurboAds(){
		print ("設置傷害升級");
		Ads_Control.ShowRewardedAd (SetTurbo);
	}

	public void NoAds(){
		System_Dialog.SetMessage (string.Empty, "目前無法調用廣告", 1, CloseDialog);
	}

	public void CloseDialog(){
		System_Dialog.Close ();
	}

	public void SetTurbo(){
		print ("傷害升級");
			LocalData_Manager.TurboLevelUp ();
			AdsBtn_Group.SetTurboDisplay ();
			System_Dialog.Close ();
			SE_Control.PlayAudio ("se_ok");
	}

	public void TestTurbo(){
			LocalData_Manager.TurboLevelUp ();
			AdsBtn_Group.SetTurboDisplay ();
			SE_Control.PlayAudio ("se_ok");
	}
}
