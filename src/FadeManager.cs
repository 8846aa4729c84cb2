/*
 * Fades a full-screen mask between black and clear over 1/Speed seconds, which is half a second at
 * the default Speed of 2. Start begins a fade-in, and FadeOut reverses the direction. A finished
 * fade-out fires Event, which loads SceneName, while a finished fade-in hides the mask. The
 * component then disables itself.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class FadeManager : MonoBehaviour {
	#region 变量
	public UnityEvent Event = new UnityEvent();
	public UnityAction Action;
	public Image Mask;
	public float Speed = 2f;
	public string SceneName;
	bool IsFadeIn;
	float Timer;
	#endregion
	void Start () {
		Timer = 0.0f;
		IsFadeIn = true;
		Mask.color = Color.black;
	}

	void Update () {
		Timer += Time.deltaTime * Speed;
		if (IsFadeIn) {
			Mask.color = Color.Lerp (Color.black, Color.clear, Timer);
		} else {
			Mask.color = Color.Lerp (Color.clear, Color.black, Timer);
		}
			
		if (Timer >= 1.0f) {
			if (!IsFadeIn) {
				Event.Invoke ();
			} else {
				Mask.gameObject.SetActive (false);
			}	
			enabled = false;
		}
	}

	public void FadeOut(){
		Mask.gameObject.SetActive (true);
		Action = ChangerScene;
		// Runtime listeners are cleared first, so repeated calls still load the scene only once.
		Event.RemoveAllListeners ();
		Event.AddListener (Action);
		Timer = 0.0f;
		IsFadeIn = false;
		enabled = true;
	}

	public void FadeOut(string _SceneName){
		SceneName = _SceneName;

		Mask.gameObject.SetActive (true);
		Action = ChangerScene;
		Event.RemoveAllListeners ();
		Event.AddListener (Action);
		Timer = 0.0f;
		IsFadeIn = false;
		enabled = true;
	}

	public void ChangerScene(){
		SceneManager.LoadScene (SceneName);
	}
}
