/*
 * Shows a value as a fraction on a slider with a text label, scales OverPoint up over 0.2 seconds
 * once the fraction reaches 1, and swaps the bar's background, mask and outline sprites by a style
 * number.
 */
using UnityEngine;
using UnityEngine.UI;

public class ProgressBarControl : MonoBehaviour
{
    public Slider Bar;   //進度值
    public Sprite[] Background_Arr;
    public Sprite[] Mask_Arr;
    public Sprite[] OutLine_Arr;

    public Text txt;
    // Slider背景
    public Image Bg;
    // 圖像标记
    public Image Mask;
    // 外框
    public Image OutLine;
    // 时间间隔
    float timer;

    public GameObject Fill_Area;

    public GameObject OverPoint;

    public int Index;

    public void Update()
    {

        if (OverPoint.active)
        {
            timer += Time.deltaTime * 5f;
            OverPoint.transform.localScale = Vector3.Lerp(Vector3.zero, Vector3.one, timer);
        }
    }
    public void SetValue(float _ValueA, float _ValueB)
    {
        txt.text = string.Empty + _ValueA + "/" + _ValueB;
        // For 3 and 4 the bar is set to 0.75; a _ValueB of 0 gives infinity, or NaN when both are
        // 0.
        float value = _ValueA / _ValueB;
        Bar.value = value;

        if(value >= 1)
        {
            OverPoint.SetActive(true);
        }
    }

    public void SetProgresBar(int _Index)
    {
        // Styles 6, 5 and 1 map to sprite slots 2, 1 and 0, and style 5 also moves the fill area;
        // other numbers index the arrays directly.
        if(_Index == 6)
        {
            _Index = 2;
        }
        else if(_Index == 5)
        {
            _Index = 1;
            Fill_Area.transform.localPosition = new Vector3(-30, 14, 0);
        }
        else if(_Index == 1)
        {
            _Index = 0;
        }

        Bg.sprite = Background_Arr[_Index];
        Mask.sprite = Mask_Arr[_Index];
        OutLine.sprite = OutLine_Arr[_Index];
    }
}
