/*
 * Plays one-shot sound effects by clip name from the AudioClips under Resources/Audio/SE and keeps
 * a mute setting in PlayerPrefs under SE_Stuats, where 0 means sound on and 1 means muted. Start
 * loads the library and applies the saved setting, so PlayAudio needs Start to have run.
 */
using UnityEngine;

public class AudioControl : MonoBehaviour
{
    private AudioClip[] Audio_Library;
    private AudioSource Audio_Source;

    public int Status;

    // Use this for initialization
    void Start()
    {
        Audio_Source = GetComponent<AudioSource>();
        Audio_Library = Resources.LoadAll<AudioClip>("Audio/SE");
        GetSEstuats();
    }

    /// <summary>
    /// 取的SE的靜音狀態
    /// </summary>
    public void GetSEstuats()
    {
        // A missing key reads as 0, so sound is on by default.
        Status = PlayerPrefs.GetInt("SE_Stuats");

        MuteSetting(Status == 0);
    }

    /// <summary>
    /// 撥放音效
    /// </summary>
    /// <param name="_str"></param>
    public void PlayAudio(string _str)
    {
        Audio_Source.PlayOneShot(GetClip(_str));
    }

    public void PlayAudio(string _str, float _value) {
        Audio_Source.PlayOneShot(GetClip(_str),_value);
    }

    /// <summary>
    /// 靜音設定
    /// </summary>
    /// <param name="_bool"></param>
    public void MuteSetting(bool _bool)
    {
        Audio_Source.mute = !_bool;
        Status = (_bool == true) ? 0 : 1;
        PlayerPrefs.SetInt("SE_Stuats", Status);
    }

    /// <summary>
    /// 取得音效
    /// </summary>
    /// <param name="_str"></param>
    /// <returns></returns>
    private AudioClip GetClip(string _str)
    {
        AudioClip _clip = null;
        // The loop does not stop at a match, so with two clips of the same name the last one wins;
        // no match logs an error and returns null.
        for (int i = 0; i < Audio_Library.Length; i++)
        {
            if (Audio_Library[i].name == _str)
            {
                _clip = Audio_Library[i];
            }
        }

        if (_clip == null)
        {
            Debug.LogError("沒找到SE:" + _str);
        }

        return _clip;
    }
}
