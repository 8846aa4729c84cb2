/*
 * Holds one gallery entry's index, text and animation name, and sets the Image sprite and whether
 * the Button can be pressed from the given open flag; the second overload also resizes the image
 * to its sprite's native size.
 */
using UnityEngine;
using UnityEngine.UI;

public class PictureClass : MonoBehaviour
{
    public int Index;

    public Image Img;
    public Button Btn;

    public string Title;
    public string info;
    public string AnimName;


    public void SetData(Sprite _Img,int _Index, bool _IsOpen)
    {
        Img = GetComponent<Image>();
        Btn = GetComponent<Button>();

        Index = _Index;
        Img.sprite = _Img;
        Btn.interactable = _IsOpen;
    }

    public void SetData(Sprite _Img, string _Title, string _Info, string _Anim, int _Index, bool _IsOpen)
    {
        Btn = GetComponent<Button>();
        Img = GetComponent<Image>();
        Img.sprite = _Img;
        Img.SetNativeSize();
        Index = _Index;
        AnimName = _Anim;
        Title = _Title;
        info = _Info;
        Btn.interactable = _IsOpen;
    }
}
