/*
 * Floating score label: SetValue shows "+value" at a position, and Update moves it up one unit
 * while fading its text to transparent over one second, then disables the component, which NumPool
 * reads as free.
 */
using UnityEngine;
using UnityEngine.UI;

public class Num : MonoBehaviour
{
    private float timer;
    public Text Txt;
    public Vector3 StartPos;
    public Vector3 EndPos;
    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;

        // Vector3.Lerp clamps timer, so the label stops exactly at EndPos.
        this.transform.position = Vector3.Lerp(StartPos, EndPos, timer);
        Txt.color = Color.Lerp(new Color(Txt.color.r, Txt.color.g, Txt.color.b, 1), new Color(Txt.color.r, Txt.color.g, Txt.color.b, 0), timer);

        if (timer >= 1)
        {
            this.enabled = false;
        }   
    }

    public void SetValue(int _Value,Vector3 _Pos)
    {
        Txt.text = "+"+_Value;

        timer = 0;
        StartPos = _Pos;
        EndPos = _Pos + new Vector3(0, 1f, 0);
        this.transform.position = StartPos;
        Txt.color = new Color(Txt.color.r, Txt.color.g, Txt.color.b, 1);
        this.enabled = true;
    }
}
