// Stands in for the game's scenes, which are not written here: builds the objects a scene would
// hold, sets their inspector values, adds the real scripts to the player loop and plays the scene.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    const string Usage = "usage: example menu [desktop] X,Y ...\n"
        + "       example level NAME TIME [trailer] STEP ...   (STEP: wait N, pause, resume, win, lose REASON)\n"
        + "       example ads COUNT";

    public static int Main(string[] args)
    {
        switch (args.Length > 0 ? args[0] : "")
        {
            case "menu":
                bool desktop = args.Length > 1 && args[1] == "desktop";
                (anasayfa menu, tanitim promo) = Menu(!desktop);
                for (int i = desktop ? 2 : 1; i < args.Length; i++)
                {
                    string[] xy = args[i].Split(',');
                    Touch(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture), TouchPhase.Began);
                }
                PlayerLoop.Play(0.1);
                Console.WriteLine($"overlay shown: {promo.tanitimTexture.enabled}, menu elements active: {promo.elemanlar.active}, banner active: {menu.banergizle.active}");
                return 0;
            case "level" when args.Length > 2:
                bool trailer = args.Length > 3 && args[3] == "trailer";
                LevelManager level = Level(args[1], int.Parse(args[2]), trailer);
                PlayerLoop.Frame(0);
                for (int i = trailer ? 4 : 3; i < args.Length; i++)
                {
                    switch (args[i])
                    {
                        case "wait" when i + 1 < args.Length: PlayerLoop.Play(double.Parse(args[++i], CultureInfo.InvariantCulture)); break;
                        case "pause": level.StopClock(); break;
                        case "resume": level.StartClock(); break;
                        case "win": level.Win(); break;
                        case "lose" when i + 1 < args.Length: level.GameOver(args[++i]); break;
                        default: Console.WriteLine(Usage); return 2;
                    }
                }
                Print(level, args[1]);
                return 0;
            case "ads" when args.Length > 1:
                Ads(int.Parse(args[1]));
                PlayerLoop.Play(0.1);
                return 0;
        }
        Console.WriteLine(Usage);
        return 2;
    }

    /// <summary>
    /// The start screen: four buttons down the left, the background, the loading text, the banner
    /// (hidden at first) and the promo overlay with its close button.
    /// </summary>
    public static (anasayfa, tanitim) Menu(bool android)
    {
        PlayerLoop.NewScene("anasayfa");
        Application.platform = android ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer;
        anasayfa menu = new GameObject("anasayfa").AddComponent<anasayfa>();
        menu.img_start = Button("img_start", 500);
        menu.img_free = Button("img_free", 400);
        menu.img_more = Button("img_more", 300);
        menu.img_exit = Button("img_exit", 200);
        menu.img_arka = Element<GUITexture>("img_arka");
        menu.txtloading = Element<GUIText>("txtloading");
        menu.banergizle = new GameObject("banergizle");
        menu.banergizle.SetActive(false);
        tanitim promo = new GameObject("tanitim").AddComponent<tanitim>();
        promo.tanitimTexture = Element<GUITexture>("tanitimTexture");
        promo.dokunTexture = Element<GUITexture>("dokunTexture");
        promo.btnTexture = new Texture { name = "btnTexture" };
        promo.elemanlar = new GameObject("elemanlar");
        return (menu, promo);
    }

    /// <summary>
    /// A level: the LevelManager with its inspector values, the game controls, the results screen
    /// (hidden at first) with its Next button, the pause and camera buttons and the labels.
    /// </summary>
    public static LevelManager Level(string name, int time, bool trailer)
    {
        PlayerLoop.NewScene(name);
        LevelManager level = new GameObject("LevelManager").AddComponent<LevelManager>();
        level.time = time;
        level.timeFor3Stars = 20;
        level.timeFor2Stars = 10;
        level.romorkgereklimi = trailer;
        level.GUIGameControls = new GameObject("GUIGameControls");
        level.GUIGameControls.SetActive(false);
        level.GUIResults = new GameObject("GUIResults");
        level.GUIResults.SetActive(false);
        level.GUIButtonNextLevel = new GameObject("GUIButtonNextLevel");
        level.tpause = new GameObject("tpause");
        level.tcamera = new GameObject("tcamera");
        level.TimerLabel = Element<GUIText>("TimerLabel");
        level.GUITask = Element<GUIText>("GUITask");
        level.starsResult = Element<GUITexture>("starsResult");
        level.resultLabel = Element<GUIText>("resultLabel");
        return level;
    }

    /// <summary>
    /// A scene with the two ad scripts, after a number of crashes saved as "carpmak".
    /// </summary>
    public static void Ads(int count)
    {
        PlayerPrefs.SetInt("carpmak", count);
        PlayerLoop.NewScene("ads");
        new GameObject("r_reklamiste").AddComponent<r_reklamiste>();
        new GameObject("r_reklamgoster").AddComponent<r_reklamgoster>();
    }

    /// <summary>
    /// A touch on a frame of its own, a few frames after the last; screen pixels, y up from the bottom.
    /// </summary>
    public static void Touch(float x, float y, TouchPhase phase)
    {
        PlayerLoop.Play(0.05);
        PlayerLoop.Frame(1.0 / 60, new Touch { position = new Vector2(x, y), phase = phase });
    }

    static GUITexture Button(string name, float y)
    {
        GUITexture button = Element<GUITexture>(name);
        button.pixelInset = new Rect(40, y, 200, 80);
        return button;
    }

    static T Element<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    static void Print(LevelManager level, string name)
    {
        Console.WriteLine($"task: {level.GUITask.text}");
        Console.WriteLine($"timer: {level.TimerLabel.text}");
        Console.WriteLine($"result: {level.resultLabel.text}");
        Console.WriteLine($"stars: {level.starsResult.texture?.name ?? "none"}");
        Console.WriteLine($"active: controls {level.GUIGameControls.active}, results {level.GUIResults.active}, next {level.GUIButtonNextLevel.active}, pause {level.tpause.active}, camera {level.tcamera.active}");
        Console.WriteLine($"gameEnded: {LevelManager.gameEnded}, nextLevel: {LevelManager.nextLevel}");
        if (int.TryParse(name.Substring(name.IndexOf('_') + 1), out int id))
            Console.WriteLine($"level{id}star: {PlayerPrefs.GetString($"level{id}star")}, level{id + 1}: {PlayerPrefs.GetString($"level{id + 1}")}");
    }
}
