using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Background music that switches clips by fading through FadeStatus. Clips load from
/// Resources/Audio/BGM on first use and are cached.
/// </summary>
public class BGMControl : MonoBehaviour
{
    private AudioSource Audio_Source;

    public BGMControl_Child _Child;

    public int Status;

    private AudioClip TempClip;
    private int FadeStatus;     // 0:為不改變   1為淡出   2為淡入   3為淡出停止
    private List<AudioClip> BGM_Library = new List<AudioClip>();
    // Use this for initialization
    void Start()
    {
        Audio_Source = GetComponent<AudioSource>();
        FadeStatus = 0;
        GetBGMstuats();
    }

    // Update is called once per frame
    void Update()
    {
        // At 1.75 per second, going from full volume to silence takes about 0.57 s, and so does
        // fading back in.
        if (FadeStatus == 1)
        {
            Audio_Source.volume -= Time.deltaTime * 1.75f;
            if (Audio_Source.volume < 0.01f)
            {
                // The new clip starts near zero volume and then fades back in.
                Audio_Source.Stop();
                Audio_Source.clip = TempClip;
                Audio_Source.Play();
                FadeStatus = 2;
            }
        }
        else if (FadeStatus == 2)
        {
            Audio_Source.volume += Time.deltaTime * 1.75f;
            if (Audio_Source.volume > 0.99f)
            {
                FadeStatus = 0;
                // Disabled when idle so Update stops running.
                this.enabled = false;
            }
        }
        else if (FadeStatus == 3)
        {
            Audio_Source.volume -= Time.deltaTime * 1.75f;
            if (Audio_Source.volume < 0.01f)
            {
                Audio_Source.Stop();
            }
        }
    }
    /// <summary>
    /// 取的BGM的靜音狀態
    /// </summary>
    public void GetBGMstuats()
    {
        // Key "BGM_Stuats" is separate from the sound-effect key. A missing key means music on.
        Status = PlayerPrefs.GetInt("BGM_Stuats");

        MuteSetting(Status == 0);
    }

    /// <summary>
    /// 靜音設定
    /// </summary>
    /// <param name="_bool"></param>
    public void MuteSetting(bool _bool)
    {
        Audio_Source.mute = !_bool;
        Status = (_bool == true) ? 0 : 1;
        PlayerPrefs.SetInt("BGM_Stuats", Status);
    }

    /// <summary>
    /// 設定BGM
    /// </summary>
    /// <param name="_str"></param>
    public void SetBGM(string _str,string _strB)
    {
        // Also passes _strB to _Child. TempClip changes only when no clip is assigned or its name
        // differs, but the fade starts either way.
        print("撥放背景音樂：" + _str + "與" + _strB);
        if (Audio_Source.clip != null)
        {
            if (Audio_Source.clip.name != _str)
            {
                TempClip = GetClip(_str);
            }
        }
        else
        {
            TempClip = GetClip(_str);
        }

        if (_Child != null) {
            _Child.SetBGM(_strB);
        }

        FadeStatus = 1;
        this.enabled = true;
    }

    /// <summary>
    /// 設定BGM
    /// </summary>
    /// <param name="_str"></param>
    public void SetBGM(string _str)
    {
        // An empty name clears the clip at once and skips both the fade and _Child.
        if(_str.Length == 0)
        {
            Audio_Source.clip = null;
            return;
        }
        // With the same name as the current clip no fade starts, unless a fade-out to silence
        // (FadeOut) is running; _Child still fades out.
        if (Audio_Source.clip != null)
        {
            if (Audio_Source.clip.name != _str || FadeStatus == 3)
            {
                FadeStatus = 1;
                TempClip = GetClip(_str);
            }
        }
        else
        {
            FadeStatus = 1;
            TempClip = GetClip(_str);
        }

        if (_Child != null) {
            _Child.FadeOut();
        }

        this.enabled = true;
    }

    public void FadeOut() {
        this.enabled = true;
        FadeStatus = 3;
    }

    public void ResetBGM()
    {
        // Work and Main both use BGM00; other scenes leave the music unchanged.
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Work")
        {
            SetBGM("BGM00");
        }
        else if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Main")
        {
            SetBGM("BGM00");
        }
    }

    /// <summary>
    /// 取得背景音樂
    /// </summary>
    /// <param name="_str"></param>
    /// <returns></returns>
    private AudioClip GetClip(string _str)
    {
        AudioClip _clip = null;
        // Cached clips are searched first. Resources.Load runs only on a cache miss, and only
        // clips that were found are cached.
        if (BGM_Library.Count > 0)
        {
            for (int i = 0; i < BGM_Library.Count; i++)
            {
                if (BGM_Library[i].name == _str)
                {
                    _clip = BGM_Library[i];
                    break;
                }
            }
        }

        if (_clip == null)
        {
            _clip = Resources.Load<AudioClip>("Audio/BGM/" + _str);
            if (_clip != null)
            {
                BGM_Library.Add(_clip);
            }
        }

        if (_clip == null)
        {
            Debug.LogError("找不到背景音樂：" + _str);
        }

        return _clip;
    }
}
