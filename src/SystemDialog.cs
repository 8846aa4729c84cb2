/*
 * The shared message dialog. SetMessage fills the texts, points OK at the action and shows the
 * panel; type 0 is a question with a Cancel button, type 1 a notice without one. Close hides it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
public class SystemDialog : MonoBehaviour {
	public GameObject Dialog_Obj;
	public Text Title_Txt;
	public Text Message_Txt;
	public Button OK_Btn;
	public Button Cancel_Btn;

	public void SetMessage(string _Title, string _Message, int _Type, UnityAction _Action){
		Title_Txt.text = _Title;
		Message_Txt.text = _Message;
		OK_Btn.onClick.RemoveAllListeners ();
		OK_Btn.onClick.AddListener (_Action);
		Cancel_Btn.gameObject.SetActive (_Type == 0);
		Dialog_Obj.SetActive (true);
	}

	public void Close(){
		Dialog_Obj.SetActive (false);
	}
}
