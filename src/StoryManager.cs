/*
 * Records which story scene the Story scene plays. StoryOver, called when that scene's timeline
 * ends, moves the saved progress on and fades to Main: the intro (FirstStatus 1) sets FirstStatus
 * to 2; a new story levels up a full chapter, raises StoryIndex, and past the last threshold ends
 * the game.
 */
using UnityEngine;
public class StoryManager : m_Singleton {
	public int CurrentStory;
	public bool IsNew;
	LocalDataManager LocalData_Manager;

	void Start(){
		LocalData_Manager = FindObjectOfType<LocalDataManager> ();
		IsLoadOver = true;
	}

	public void SetCurrentStory(int _Index, bool _IsNew){
		CurrentStory = _Index;
		IsNew = _IsNew;
	}

	public void StoryOver(){
		if (LocalData_Manager.Player_Data.FirstStatus == 1) {
			LocalData_Manager.SetFirstStatus (2);
		} else if (IsNew) {
			if (LocalData_Manager.GetProgress () >= 1) {
				LocalData_Manager.LevelUp ();
			}
			LocalData_Manager.StoryIndexUp ();
			if (LocalData_Manager.Player_Data.StoryIndex >= LocalData_Manager.ChapterXP_Arr.Count) {
				LocalData_Manager.GameOver ();
			}
		}
		FindObjectOfType<FadeManager> ().FadeOut ("Main");
	}
}
