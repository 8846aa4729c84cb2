/*
 * Timeline behaviour that, each time its clip starts playing, shows sprite Img_Arr[Index] and a
 * typed caption on a FadeImgAnim resolved when the graph starts. The caption uses str_timer as its
 * hold time, str_speed as the time per character and str_Delay as the wait before typing.
 */
using UnityEngine;
using UnityEngine.Timeline;
using UnityEngine.Playables;

public class MovieTest : BasicPlayableBehaviour
{
    [Header("圖片控制")]
    public ExposedReference<FadeImgAnim> FadeImg_Anim;
    public FadeImgAnim _FadeImg_Anim;

    [Header("文字控制")]
    [Multiline(3)]
    public string Info_str = string.Empty;
    public float str_timer;
    public float str_speed;
    public float str_Delay;
    public Color str_color;

    public Sprite[] Img_Arr;
    public int Index;
    public override void OnGraphStart(Playable playable)
    {
        _FadeImg_Anim = FadeImg_Anim.Resolve(playable.GetGraph().GetResolver());
    }

    public override void OnBehaviourPlay(Playable playable, FrameData info)
    {
        _FadeImg_Anim.FadeImage(Img_Arr[Index]);
        _FadeImg_Anim.FadeStr(Info_str,str_timer,str_color,str_speed, str_Delay);
    }

    public override void OnBehaviourPause(Playable playable, FrameData info)
    {

    }
}
