/*
 * The tapping screen's ad buttons: Auto stops taking clicks once auto-tapping runs, and the turbo
 * text shows the saved turbo level.
 */
using UnityEngine;
using UnityEngine.UI;
public class AdsBtnGroup : MonoBehaviour {
	public Button Auto_Btn;
	public Text Turbo_Txt;
	LocalDataManager LocalData_Manager;

	void Start(){
		SetTurboDisplay ();
	}

	public void SetAutoDisplay(){
		Auto_Btn.interactable = false;
	}

	public void SetTurboDisplay(){
		if (LocalData_Manager == null) {
			LocalData_Manager = FindObjectOfType<LocalDataManager> ();
		}
		Turbo_Txt.text = "Lv." + LocalData_Manager.Player_Data.Level;
	}
}
