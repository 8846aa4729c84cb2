/*
 * Runs a logo splash: MaskImage fades from black to clear over one second, the screen holds for
 * 3.5 seconds, then the mask fades back to black over one second and ChangeToMain loads a scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class LogoControl : MonoBehaviour
{
    public Image MaskImage;
    private float MaskTimer;
    private float Timer;
    private bool IsFadeOut;
    private float IdleTime = 3.5f;
    // Use this for initialization

    void Start()
    {
        IsFadeOut = false;
    }

    // Update is called once per frame
    void Update()
    {
        MaskTimer += Time.deltaTime;
        if (!IsFadeOut)
        {
            MaskImage.color = Color.Lerp(Color.black, Color.clear, MaskTimer);
        }
        else
        {
            MaskImage.color = Color.Lerp(Color.clear, Color.black, MaskTimer);
        }
        if (MaskTimer >= 1f)
        {
            Timer += Time.deltaTime;
            if (Timer >= IdleTime)
            {
                if (!IsFadeOut)
                {
                    IsFadeOut = true;
                    // Timer is not reset, so once this second fade completes ChangeToMain runs at
                    // once, with no further hold.
                    MaskTimer = 0;
                }
                else
                {
                    ChangeToMain();
                    this.enabled = false;
                }
            }
        }
    }

    public void ChangeToMain()
    {
        Application.LoadLevel("Logo"); 
    }
}
