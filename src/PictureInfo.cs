/*
 * Detail panel for a gallery entry: ShowInfo copies the entry's sprite into a fixed-height preview
 * and a native-size full image, plays a button sound and activates the panel, and the other
 * methods toggle the full image, hiding AdsObj while it is open.
 */
using UnityEngine;
using UnityEngine.UI;

public class PictureInfo : MonoBehaviour
{
    public Image Img;

    public GameObject BigImg_Obj;
    public Image Big_Img;

    private AudioControl SE_Control;

    public GameObject AdsObj;
    public void ShowInfo(PictureClass _Data)
    {
        if(SE_Control == null)
        {
            // Looked up only here, so Close and the big-image methods depend on ShowInfo having
            // run first.
            SE_Control = FindObjectOfType<AudioControl>();
        }

        SE_Control.PlayAudio("se_button");
        Img.sprite = _Data.Img.sprite;

        print("寬:" + Img.sprite.texture.width);
        print("高:" + Img.sprite.texture.height);

       // A 640-wide texture gets a 480 by 676 preview, and any other width gets 380 by 676.
       if(Img.sprite.texture.width == 640)
       {
           Img.rectTransform.sizeDelta = new Vector2(480, 676);
       }
       else
       {
           Img.rectTransform.sizeDelta = new Vector2(380, 676);
       }

        Big_Img.sprite = _Data.Img.sprite;
        Big_Img.SetNativeSize();

        this.gameObject.SetActive(true);
    }
    public void Close()
    {
        this.gameObject.SetActive(false);

        SE_Control.PlayAudio("se_close");
    }

    public void ShowBigImg()
    {
        BigImg_Obj.SetActive(true);

        AdsObj.SetActive(false);

        SE_Control.PlayAudio("se_button");
    }
    public void CloseBigImg()
    {
        BigImg_Obj.SetActive(false);

        AdsObj.SetActive(true);

        SE_Control.PlayAudio("se_close");
    }

    public void ShareToFB()
    {

    }



    public void ShareTweet()
    {

    }
}
