/*
 * Confirms the player and pet names typed on the naming screen. Both must be non-empty; then they
 * are saved, FirstStatus becomes 1 so the title screen later routes to the story, and the screen
 * fades into the Story scene set in Start.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class CreatName : MonoBehaviour {
	public Text Name_Txt;
	public Text PetName_Txt;
	LocalDataManager LocalData_Manager;
	SystemDialog System_Dialog;
	public FadeManager Fade_Manager;
	AudioControl SE_Control;

	void Start(){
		LocalData_Manager = FindObjectOfType<LocalDataManager> ();
		SE_Control = FindObjectOfType<AudioControl> ();
		System_Dialog = FindObjectOfType<SystemDialog> ();
		Fade_Manager.SceneName = "Story";
	}

	public void Determine(){
		SE_Control.PlayAudio ("se_ok");
		if (Name_Txt.text.Length < 1 || PetName_Txt.text.Length < 1) {
			System_Dialog.SetMessage (string.Empty, "不可低於一個字元", 1, CloseDialog);
			return;
		}else{
			LocalData_Manager.SetName (Name_Txt.text, PetName_Txt.text);
			LocalData_Manager.SetFirstStatus (1);
			Fade_Manager.FadeOut ();
		}
	}

	public void CloseDialog(){
		System_Dialog.Close ();
	}
}
