/*
 * On start, picks the background music from the saved chapter and story index and, when the saved
 * IsAllEnd flag is 1, opens a dialog whose close handler closes it and calls DialogLookOver on
 * LocalDataManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainBGMControl : MonoBehaviour
{
    public LocalDataManager LocalData_Manager;
    public BGMControl BGM_Control;

    public SystemDialog System_Dialog;

    // Use this for initialization
    void Start()
    {
        BGM_Control = FindObjectOfType<BGMControl>();

        LocalData_Manager = FindObjectOfType<LocalDataManager>();

        // Chapters outside 0 to 4 leave the music unchanged.
        switch (LocalData_Manager.Player_Data.Chapter)
        {
            case 0:
                BGM_Control.SetBGM("bgm_04");
                break;

            case 1:
                BGM_Control.SetBGM("bgm_04");
                break;

            case 2:
                BGM_Control.SetBGM("bgm_04");
                break;

            case 3:
                // In chapter 3, story indexes 20 and 21 get no music, lower indexes get bgm_04 and
                // 22 or more get bgm_05; the empty name makes BGMControl clear its clip.
                if(LocalData_Manager.Player_Data.StoryIndex < 22)
                {
                    if (LocalData_Manager.Player_Data.StoryIndex >= 20)
                    {
                        BGM_Control.SetBGM(string.Empty);
                    }
                    else
                    {
                        BGM_Control.SetBGM("bgm_04");
                    }
                }
                else
                {
                    BGM_Control.SetBGM("bgm_05");
                }
          
                break;

            case 4:
                BGM_Control.SetBGM("bgm_05");
                break;
        }

        if(LocalData_Manager.Player_Data.IsAllEnd == 1)
        {
            System_Dialog.SetMessage(string.Empty, "最終劇情相簿已解鎖。", 1, CloseDialog);
        }
    }

    public void CloseDialog()
    {
        System_Dialog.Close();

        LocalData_Manager.DialogLookOver();
    }
}
