/*
 * On load, shows the current chapter's title and sizes the progress bar by that chapter's number
 * of story scenes from Chapter_Arr. Nothing is shown when no LocalDataManager exists.
 */
using UnityEngine;
using UnityEngine.UI;
public class DataDisplay : MonoBehaviour {
	public LocalDataManager LocalData_Manager;
	public ProgressBarControl ProgressBar_Control;
	public Text Chapter_txt;

	string[] ChapterStr_Arr = new string[5]{"第一章","第二章","第三章","第四章","第五章"};

	void Start(){
		LocalData_Manager = FindObjectOfType<LocalDataManager> ();
		if (LocalData_Manager != null) {
			Chapter_txt.text = ChapterStr_Arr[LocalData_Manager.Player_Data.Chapter];
			//计算进度条

			ProgressBar_Control.SetProgresBar (LocalData_Manager.Chapter_Arr [LocalData_Manager.Player_Data.Chapter]);	
		}
	}
}
