/*
 * Fades an Image between transparent and opaque white over one second: fadeIn and fadeOut set the
 * colour pair, reset timer and enable the component, and Update snaps to the end colour and
 * disables itself once timer reaches 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class logo_fade : MonoBehaviour
{
    public Image img;
    public Color startcolor;
    public Color endcolor;
    private float speed = 1f;
    private float timer;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        img.color = Color.Lerp(startcolor,endcolor,timer);

        timer += Time.deltaTime * speed;
        if (timer >= 1) {
            img.color = endcolor;
            this.enabled = false;
        }
    }

    public void fadeIn() {
        startcolor = new Color(1, 1, 1, 0);
        endcolor = new Color(1, 1, 1, 1);
        timer = 0;
        this.enabled = true;
    }

    public void fadeOut()
    {
        startcolor = new Color(1, 1, 1, 1);
        endcolor = new Color(1, 1, 1, 0);
        timer = 0;
        this.enabled = true;
    }
}
