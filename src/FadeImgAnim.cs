/*
 * Cross-fades between two sprites and types out a caption one character at a time. FadeImage moves
 * Img_B's sprite to Img_A at full alpha and puts the new sprite in Img_B, and Update fades Img_A
 * out over one second. FadeStr resets the caption; after Delay seconds Update appends a character
 * every str_Speed seconds, turns '^' into a line break, holds the full text for str_liveTime
 * seconds, then fades it out.
 */
using UnityEngine;
using UnityEngine.UI;

public class FadeImgAnim : MonoBehaviour
{
    public SpriteRenderer Img_A;
    public SpriteRenderer Img_B;

    public TextMesh Txt;

    private float speed = 1f;
    private float timer;

    // 逐字顯現字串
    public string Target_Str = string.Empty;
    public string Current_Str = string.Empty;
    public float str_timer = 0f;
    public float Delay = 0f;
    public float Delay_Timer;

    public float str_liveTimer;
    public float str_liveTime;
    public float str_Speed = 0.25f;

    public int str_Index;

    public float ColorTimer;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if(timer >= 1)
        {
            Img_A.color = new Color(1, 1, 1, 0);
        }
        else
        {
            timer += Time.deltaTime * speed;

            Img_A.color = Color.Lerp(new Color(1, 1, 1, 1), new Color(1, 1, 1, 0), timer);
        }

        if(Delay_Timer >= Delay)
        {
            if (Target_Str.Length > 0)
            {
                if (str_Index < Target_Str.Length)
                {
                    str_timer += Time.deltaTime;
                    // At most one character is added per frame and str_timer goes back to 0, so a
                    // str_Speed shorter than a frame still types one character per frame and any
                    // excess time is dropped.
                    if (str_timer >= str_Speed && str_Index < Target_Str.Length)
                    {
                        if (Target_Str[str_Index] == '^')
                        {
                            Current_Str += "\n";
                        }
                        else
                        {
                            Current_Str += Target_Str[str_Index];
                        }
                        Txt.text = Current_Str;

                        str_Index++;
                        str_timer = 0;
                    }
                }
                else
                {
                    if (str_liveTimer >= str_liveTime)
                    {
                        ColorTimer += Time.deltaTime;
                        // Lerp clamps ColorTimer to 1, so the text reaches alpha 0 one second
                        // after the hold ends and stays transparent.
                        Txt.color = Color.Lerp(new Color(Txt.color.r, Txt.color.g, Txt.color.b, 1), new Color(Txt.color.r, Txt.color.g, Txt.color.b, 0), ColorTimer);
                    }
                    else
                    {
                        str_liveTimer += Time.deltaTime;
                    }
                }
            }
        }
        else
        {
            Delay_Timer += Time.deltaTime;
        }
    }

    public void FadeStr(string _Target,float _liveTime,Color _strcolor,float _strspeed,float _Delay)
    {
        str_liveTime = _liveTime;
        str_liveTimer = 0;

        Target_Str = _Target;
        Current_Str = string.Empty;
        Txt.text = Current_Str;
        // Alpha is forced back to 1 so a caption faded out by the previous call shows again.
        Txt.color = new Color(_strcolor.r, _strcolor.g, _strcolor.b, 1);
        str_Index = 0;
        ColorTimer = 0;

        str_Speed = _strspeed;

        Delay = _Delay;
        Delay_Timer = 0;
    }

    public void FadeImage(Sprite _img)
    {

        // Img_A takes the outgoing sprite at full alpha, and Update then fades it out over Img_B's
        // new sprite.
        Img_A.sprite = Img_B.sprite;
        Img_A.color = new Color(1, 1, 1, 1);

        Img_B.sprite = _img;
        timer = 0;
    }
}
