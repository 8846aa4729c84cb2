/*
 * Moves the object between local y 0 and y 13 along its current x, with z set to 0. After up,
 * Update rises, then calls down to fall back, and disables the component at the bottom. end_up
 * waits 0.75 seconds and then rises without coming back down, because isend skips the fall.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class logo_egg : MonoBehaviour
{
    public Image img;
    public float speed =5f;
    public Sprite[] egg_img;

    private Vector3 startpos;
    private Vector3 endpos;
    private float timer;
    private bool isdown;
    private bool isend;

    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    public void Update()
    {
        // At the default speed of 5 each move takes 0.2 seconds.
        timer += Time.deltaTime * speed;
        transform.localPosition = Vector3.Lerp(startpos, endpos, timer);

        if (timer >= 1)
        {
            if (isdown)
            {
                isdown = false;
                this.enabled = false;
            }
            else
            {
                isdown = true;
                // With isend set, isdown is still set here, so the next frame's check disables the
                // component and leaves it at y 13.
                if (!isend)
                {
                    down();
                }
            }
        }
    }

    public void up() {
        isdown = false;
        startpos = new Vector3(transform.localPosition.x, 0, 0);
        endpos = new Vector3(transform.localPosition.x, 13, 0);
        timer = 0;
        this.enabled = true;
    }

    public void end_up() {
        StartCoroutine(Delayup());
    }

    IEnumerator Delayup() {
        yield return new WaitForSeconds(0.75f);

        isend = true;
        isdown = false;
        startpos = new Vector3(transform.localPosition.x, 0, 0);
        endpos = new Vector3(transform.localPosition.x, 13, 0);
        timer = 0;
        this.enabled = true;
    }

    public void down() {
        isdown = true;
        startpos = new Vector3(transform.localPosition.x, 13, 0);
        endpos = new Vector3(transform.localPosition.x, 0, 0);
        timer = 0;
    }

    public void setEgg(int _index) {
        img.sprite = egg_img[_index];

    }
}
