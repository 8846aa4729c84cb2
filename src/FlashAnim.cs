/*
 * Flashes Img from opaque white to transparent: SetFlish restarts the fade and enables the
 * component, and Update disables it once timer reaches 1, after 1/speed seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class FlashAnim : MonoBehaviour
{
    public float timer;
    public float speed;

    private Color StartColor = new Color(1, 1, 1, 1);
    private Color EndColor = new Color(1, 1, 1, 0);
    public Image Img;

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime * speed;
        Img.color = Color.Lerp(StartColor, EndColor, timer);

        if (timer >= 1f)
        {
            this.enabled = false;
        }
    }

    public void SetFlish()
    {
        timer = 0;
        this.enabled = true;

        Img.color = StartColor;
    }
}
