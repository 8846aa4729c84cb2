/*
 * Keeps the player's progress and saves it as JSON through ObscuredPrefs, and every setter changes
 * Player_Data and saves at once. Start loads the save and then builds ChapterXP_Arr, the XP needed
 * for each story scene. Counters are ObscuredInt in memory and are copied to plain ints in
 * PlayerSaveData before serialising.
 */
using UnityEngine;
using LitJson;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
[System.Serializable]
public class DiaryData{
	public int ID;
	public int Status;
	public string Date;
	public string Info;
}
[System.Serializable]
public class PlayerData{
	public string PlayerName;
	public string PetName;
	public ObscuredInt FirstStatus = 0;
	public ObscuredInt Chapter = 0;
	public ObscuredInt StoryIndex = 0;
	public ObscuredInt Level = 0;
	public ObscuredInt XP = 0;
	public ObscuredInt Item = 0;
	public ObscuredInt IsAllEnd = 0;
	public ObscuredInt IsRemoveAds = 0;
	public ObscuredInt IsUnLockAuto = 0;
}
public class PlayerSaveData{
	public string PlayerName = string.Empty;
	public string PetName = string.Empty;
	public int Level;
	public int FirstStatus;
	public int Chapter;
	public int StoryIndex;
	public int XP;
	public int Item;
	public int IsAllEnd;
	public int IsRemoveAds;
	public int IsUnLockAuto;
	public void SetData(PlayerData _Data){
		PlayerName = _Data.PlayerName;
		PetName = _Data.PetName;
		FirstStatus =  _Data.FirstStatus;
		Chapter =  _Data.Chapter;
		Level = _Data.Level;
		StoryIndex = _Data.StoryIndex;
		XP = _Data.XP;
		Item = _Data.Item;
		IsAllEnd = _Data.IsAllEnd;
		IsRemoveAds = _Data.IsRemoveAds;
		IsUnLockAuto = _Data.IsUnLockAuto;
	}
}

public class LocalDataManager : m_Singleton  {
	public bool IsTest;
	public PlayerData Player_Data = new PlayerData();
	PlayerSaveData PlayerSave_Data = new PlayerSaveData ();
	public int[] Level_Arr;
	public int[] XP_Arr;
	/// <summary>
	/// Number of story scenes per chapter; its five entries bound Chapter, which LevelUp caps at 4.
	/// </summary>
	public int[] Chapter_Arr = new int[]{ 6,6,5,6,1};
	public  List<int> ChapterXP_Arr = new List<int> ();

	public void Start(){
		IsLoadOver = false;

		GetData ();
		for (int i = 0; i < Chapter_Arr.Length; i++) {
			for (int j = 1; j < Chapter_Arr[i]+1; j++) {
				// Integer division runs first: with XP_Arr[i] = 1000 and 6 scenes the thresholds
				// are 166, 332, … 996. The list ends up with 24 entries and is indexed by
				// StoryIndex.
				ChapterXP_Arr.Add (XP_Arr[i] /Chapter_Arr[i] *j);
			}
		}
	}

	public void SetFirstStatus(int _Value){
		Player_Data.FirstStatus = _Value;
		SaveData ();
	}

	/// <summary>
	/// Returns the share of the current chapter's total XP already earned, so 300 of 600 gives 0.5;
	/// the float cast keeps the division from truncating to 0.
	/// </summary>
	public float GetProgress(){
		//计算进度条
		return Player_Data.XP / (float)XP_Arr[Player_Data.Chapter];
	}

	public void SetName(string _PlayerName,string _PetName){
		Player_Data.PlayerName = _PlayerName;
		Player_Data.PetName = _PetName;
		SaveData ();
	}

	public void SetPlayerName(string _Name){
		Player_Data.PlayerName = _Name;
		SaveData ();
	}

	public void SetPetName(string _Name){
		Player_Data.PetName = _Name;
		SaveData ();
	}

	public void AddXP(int _Value){
		Player_Data.XP += _Value;
		SaveData ();

	}
	public void StoryIndexUp(){
		Player_Data.StoryIndex ++;
		SaveData ();
	}

	public void LevelUp(){
		// XP starts again from zero for each chapter, and Chapter stops at 4, the last index of
		// Chapter_Arr.
		Player_Data.XP = 0;
		Player_Data.Chapter ++;
		if (Player_Data.Chapter >= 4) {
			Player_Data.Chapter = 4;
		}
		SaveData ();
	}

	public void ResetTurboLevel(){
		Player_Data.Level = 0;
		SaveData ();
	}
	public void TurboLevelUp(){
		Player_Data.Level ++;
		// Level indexes Level_Arr, which therefore needs at least six entries.
		if (Player_Data.Level >= 5) {
			Player_Data.Level = 5;
		}
		SaveData ();
	}

	public void SaveData(){
		// The ObscuredInt values are copied into plain ints first, so LitJson writes them as
		// ordinary numbers.
		PlayerSave_Data.SetData (Player_Data);
		string _str = JsonMapper.ToJson (PlayerSave_Data);
		ObscuredPrefs.SetString ("PlayerData",_str);
	}

	public void GetData(){
		string _str = ObscuredPrefs.GetString ("PlayerData");
		// An empty string means no save exists, and the default PlayerData stays in place.
		if (_str.Length > 0) {
			Player_Data = JsonMapper.ToObject<PlayerData> (_str);
		}


		IsLoadOver = true;
	}

	public void SaveStoryData(){
        
	}
	public void GameOver(){
		// The save is reset to defaults with only IsAllEnd set. The flag is also written to plain
		// PlayerPrefs, which the title screen reads at startup.
		Player_Data = new PlayerData ();
		Player_Data.IsAllEnd = 1;
		PlayerPrefs.SetInt("IsAllEnd",1);
		SaveData ();
	}
	public void DialogLookOver(){
		Player_Data.IsAllEnd = 0;
		SaveData ();
	}



	void SaveCurrentDay(){
		string _myday = DateTimeToStamp(System.DateTime.Now).ToString();
		ObscuredPrefs.SetString ("CurrentDay",_myday);
	}


	int DateTimeToStamp(System.DateTime time){ //转为时间戳
		System.DateTime  startTime = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));//获取当地时区
		int seconds = (int)(time - startTime).TotalSeconds; //相差秒数
		return seconds;
	}

	System.DateTime StampToDateTime(string timeStamp){ //转为时间
		System.DateTime  startTime = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));//获取当地时区
		// Appending seven zeros multiplies the seconds by 10^7, the number of ticks per second
		// that TimeSpan counts in.
		long lTime = long.Parse(timeStamp + "0000000");
		//在当前时区添加时间戳数值
		System.TimeSpan toNow = new System.TimeSpan(lTime);
		return startTime.Add(toNow);
	}
}
