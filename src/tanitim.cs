/*
 * Shows an intro overlay at startup, sized and centred from the screen height, with elemanlar
 * hidden until the overlay is dismissed. Update opens a store page and dismisses the overlay when
 * dokunTexture is touched, as long as a saved preference reads 1. OnGUI draws a transparent close
 * button near the overlay's top-right corner. Both ways of dismissing set goster to 2, which stops
 * any further touch handling and button drawing.
 */
using System;
using UnityEngine;

[Serializable]
public class tanitim : MonoBehaviour
{
    public Texture btnTexture;
    public GUITexture tanitimTexture;
    public GUITexture dokunTexture;
    public GameObject elemanlar;
    public int goster = 1;
    public int gizle;

    public virtual void Start()
    {
        goster = 1;
        if (goster == 1)
        {
            elemanlar.active = false;

            // pixelInset is a struct, so each field is copied out, edited and assigned back. On a
            // 1080-high screen, the width is 1080 + 450 = 1530 and the height is 900.
            Rect pixelInset = tanitimTexture.pixelInset;
            pixelInset.width = Screen.height + Screen.height / 2.4f;
            tanitimTexture.pixelInset = pixelInset;

            pixelInset = tanitimTexture.pixelInset;
            pixelInset.height = Screen.height / 1.2f;
            tanitimTexture.pixelInset = pixelInset;

            pixelInset = tanitimTexture.pixelInset;
            // Centring uses the width written just above. On a 1920x1080 screen, x = (1920 - 1530)
            // / 2 = 195 and y = (1080 - 900) / 2 - 10 = 80.
            pixelInset.x = (Screen.width - tanitimTexture.pixelInset.width) / 2f;
            tanitimTexture.pixelInset = pixelInset;

            pixelInset = tanitimTexture.pixelInset;
            pixelInset.y = (Screen.height - tanitimTexture.pixelInset.height) / 2f - 10f;
            tanitimTexture.pixelInset = pixelInset;

            pixelInset = dokunTexture.pixelInset;
            pixelInset.width = Screen.height + Screen.height / 3.8f;
            dokunTexture.pixelInset = pixelInset;

            pixelInset = dokunTexture.pixelInset;
            pixelInset.height = Screen.height / 1.2f;
            dokunTexture.pixelInset = pixelInset;

            pixelInset = dokunTexture.pixelInset;
            // dokunTexture takes its x and y from tanitimTexture's inset, so the two share a
            // lower-left corner even though dokunTexture is narrower: 1080 + 284.2 = 1364.2 wide
            // at a height of 1080.
            pixelInset.x = (Screen.width - tanitimTexture.pixelInset.width) / 2f;
            dokunTexture.pixelInset = pixelInset;

            pixelInset = dokunTexture.pixelInset;
            pixelInset.y = (Screen.height - tanitimTexture.pixelInset.height) / 2f - 10f;
            dokunTexture.pixelInset = pixelInset;
        }
        else
        {
            gizle = 1;
            tanitimTexture.enabled = false;
            dokunTexture.enabled = false;
            elemanlar.active = true;
        }
    }

    public virtual void Update()
    {
        // GetInt returns 1 when the key has never been saved, so the touch area is active by
        // default.
        if (PlayerPrefs.GetInt("grgr42", 1) == 1 && goster == 1)
        {
            if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
            {
                foreach (Touch touch in Input.touches)
                {
                    if (dokunTexture.HitTest(touch.position) && touch.phase == TouchPhase.Began)
                    {
                        tanitimTexture.enabled = false;
                        dokunTexture.enabled = false;
                        elemanlar.active = true;
                        gizle = 1;
                        goster = 2;
                        Application.OpenURL("market://details?id=com.example.promotedgame");
                    }
                }
            }
        }
    }

    public virtual void OnGUI()
    {
        if (goster == 1)
        {
            // A clear background hides the button's default skin, so only btnTexture is visible.
            GUI.backgroundColor = Color.clear;
            // x is the overlay's right edge minus a tenth of the screen width. On a 1920x1080
            // screen with a 1530-wide overlay, x = 1725 - 192 = 1533, and the button is a
            // 240-pixel square.
            if (GUI.Button(new Rect((Screen.width + tanitimTexture.pixelInset.width) / 2f - Screen.width / 10f, (Screen.height - tanitimTexture.pixelInset.height) / 2f - 10f, Screen.width / 8f, Screen.width / 8f), btnTexture))
            {
                tanitimTexture.enabled = false;
                gizle = 1;
                dokunTexture.enabled = false;
                elemanlar.active = true;
                goster = 2;
            }
        }
    }
}
