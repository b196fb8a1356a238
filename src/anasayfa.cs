/*
 * Turns touches on four screen images into menu actions on Android and iPhone only. Start shows
 * banergizle and loads the main menu scene, two images open store pages, and exit quits the app.
 */
using System;
using UnityEngine;

[Serializable]
public class anasayfa : MonoBehaviour
{
    public GUITexture img_start;
    public GUITexture img_free;
    public GUITexture img_more;
    public GUITexture img_exit;
    public GUITexture img_arka;
    public GUIText txtloading;
    public GameObject banergizle;
    public float genislik;
    public bool durum;
    public int say;

    public virtual void Update()
    {
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            foreach (Touch touch in Input.touches)
            {
                // Each check reacts only in the frame a touch begins, so a held finger does not
                // repeat the action. The checks are separate ifs, so a touch over overlapping
                // images triggers every one of them.
                if (img_start.HitTest(touch.position) && touch.phase == TouchPhase.Began)
                {
                    banergizle.active = true;
                    Application.LoadLevel("main_menu");
                }

                if (img_free.HitTest(touch.position) && touch.phase == TouchPhase.Began)
                {
                    Application.OpenURL("market://details?id=com.example.freegame");
                }

                if (img_more.HitTest(touch.position) && touch.phase == TouchPhase.Began)
                {
                    Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleStudio");
                }

                if (img_exit.HitTest(touch.position) && touch.phase == TouchPhase.Began)
                {
                    Application.Quit();
                }
            }
        }
    }
}
