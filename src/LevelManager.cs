using System;
using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// Keeps the countdown, shows the task and rates a win with stars; gameEnded, requireTrailerToWin
/// and nextLevel are static so other scripts can read them without holding a reference.
/// </summary>
[Serializable]
public class LevelManager : MonoBehaviour
{
    /// <summary>
    /// Seconds left on the countdown. The star rating reads this value, so a higher number means a
    /// faster run.
    /// </summary>
    public int time;
    /// <summary>
    /// Minimum seconds left for three stars. Keep it at or above timeFor2Stars, or the two-star
    /// band can never be reached.
    /// </summary>
    public int timeFor3Stars;
    public int timeFor2Stars;
    public bool romorkgereklimi;
    public static bool requireTrailerToWin;
    public GameObject GUIGameControls;
    public GameObject GUIResults;
    public GameObject tcamera;
    public GameObject tpause;
    public GameObject GUIButtonNextLevel;
    public GUIText TimerLabel;
    public GUIText GUITask;
    public GUITexture starsResult;
    public GUIText resultLabel;
    public static bool gameEnded;
    public static int nextLevel;
    public bool karar;

    /// <summary>
    /// A value set in the inspector replaces this default of 30 when the object is loaded.
    /// </summary>
    public LevelManager()
    {
        time = 30;
    }

    public virtual void Awake()
    {
        // Applies to the whole application, not just this level.
        Application.targetFrameRate = 60;
    }

    public virtual void Start()
    {
        // The first tick comes one second after Start. Any later StartClock must follow a
        // StopClock, or two repeating ticks run and the time drops twice as fast.
        InvokeRepeating("Clock", 1f, 1f);
        // Statics keep their value across scene loads, so the flag from the last run is cleared
        // here.
        gameEnded = false;
        // Copies the inspector choice into the static so other scripts see this level's rule.
        requireTrailerToWin = romorkgereklimi;
        // Only the English branches below can run while this stays "eng".
        string s = "eng";
        if (!requireTrailerToWin)
        {
            if (s == "eng")
                GUITask.text = "Task: Park in the parking zone";
            else if (s == "tr")
                GUITask.text = "Gorev: Park alanina park etmek";
            else if (s == "ru")
                GUITask.text = "Задача: Парк в зоне парковки";
            else if (s == "alman")
                GUITask.text = "Aufgabe: Park in der Parkzone";
        }
        else if (s == "eng")
            GUITask.text = "Task: Attach the trailer";
        else if (s == "tr")
            GUITask.text = "Gorev: Romork'u baglamak";
        else if (s == "ru")
            GUITask.text = "Задача: Прикрепите трейлер";
        else if (s == "alman")
            GUITask.text = "Aufgabe: Bringen Sie den Trailer";
    }

    public virtual void Win()
    {
        // The clock stops first so a tick that lands during the win cannot still call GameOver and
        // show "Time Out!".
        StopClock();
        GUIGameControls.SetActive(false);
        GUIResults.SetActive(true);
        tpause.SetActive(false);
        tcamera.SetActive(false);
        // The level id comes from the scene name, so the number after the first underscore must be
        // the level number. For example, "Level_5" gives 5, so nextLevel is 6.
        int num = int.Parse(LevelId(Application.loadedLevelName));
        nextLevel = num + 1;
        gameEnded = true;
        // Ratings go by time left. With thresholds of 20 and 10, finishing with 15 seconds left
        // gives two stars and finishing with 9 gives one.
        if (time >= timeFor3Stars)
        {
            // num2 is the id minus one, so id 5 gives 4, which writes "level5star". Ids outside 1
            // to 27 match no branch, so no rating is saved, but the stars image and label are
            // still shown.
            int num2 = num - 1;
            if (num2 == 0)
                PlayerPrefs.SetString("level1star", "3");
            else if (num2 == 1)
                PlayerPrefs.SetString("level2star", "3");
            else if (num2 == 2)
                PlayerPrefs.SetString("level3star", "3");
            else if (num2 == 3)
                PlayerPrefs.SetString("level4star", "3");
            else if (num2 == 4)
                PlayerPrefs.SetString("level5star", "3");
            else if (num2 == 5)
                PlayerPrefs.SetString("level6star", "3");
            else if (num2 == 6)
                PlayerPrefs.SetString("level7star", "3");
            else if (num2 == 7)
                PlayerPrefs.SetString("level8star", "3");
            else if (num2 == 8)
                PlayerPrefs.SetString("level9star", "3");
            else if (num2 == 9)
                PlayerPrefs.SetString("level10star", "3");
            else if (num2 == 10)
                PlayerPrefs.SetString("level11star", "3");
            else if (num2 == 11)
                PlayerPrefs.SetString("level12star", "3");
            else if (num2 == 12)
                PlayerPrefs.SetString("level13star", "3");
            else if (num2 == 13)
                PlayerPrefs.SetString("level14star", "3");
            else if (num2 == 14)
                PlayerPrefs.SetString("level15star", "3");
            else if (num2 == 15)
                PlayerPrefs.SetString("level16star", "3");
            else if (num2 == 16)
                PlayerPrefs.SetString("level17star", "3");
            else if (num2 == 17)
                PlayerPrefs.SetString("level18star", "3");
            else if (num2 == 18)
                PlayerPrefs.SetString("level19star", "3");
            else if (num2 == 19)
                PlayerPrefs.SetString("level20star", "3");
            else if (num2 == 20)
                PlayerPrefs.SetString("level21star", "3");
            else if (num2 == 21)
                PlayerPrefs.SetString("level22star", "3");
            else if (num2 == 22)
                PlayerPrefs.SetString("level23star", "3");
            else if (num2 == 23)
                PlayerPrefs.SetString("level24star", "3");
            else if (num2 == 24)
                PlayerPrefs.SetString("level25star", "3");
            else if (num2 == 25)
                PlayerPrefs.SetString("level26star", "3");
            else if (num2 == 26)
                PlayerPrefs.SetString("level27star", "3");
            // The texture must sit in a Resources folder under this exact name. If it is not
            // found, the "as" cast leaves the texture null.
            starsResult.texture = Resources.Load("Stars_3") as Texture;
            string s = "eng";
            if (s == "eng")
                resultLabel.text = "Excellent!";
            else if (s == "tr")
                resultLabel.text = "Mukemmel!";
            else if (s == "ru")
                resultLabel.text = "отлично!";
            else if (s == "alman")
                resultLabel.text = "ausgezeichnet!";
        }
        else if (time >= timeFor2Stars)
        {
            // Same mapping as the three-star branch: id N saves "levelNstar" with "2".
            int num3 = num - 1;
            if (num3 == 0)
                PlayerPrefs.SetString("level1star", "2");
            else if (num3 == 1)
                PlayerPrefs.SetString("level2star", "2");
            else if (num3 == 2)
                PlayerPrefs.SetString("level3star", "2");
            else if (num3 == 3)
                PlayerPrefs.SetString("level4star", "2");
            else if (num3 == 4)
                PlayerPrefs.SetString("level5star", "2");
            else if (num3 == 5)
                PlayerPrefs.SetString("level6star", "2");
            else if (num3 == 6)
                PlayerPrefs.SetString("level7star", "2");
            else if (num3 == 7)
                PlayerPrefs.SetString("level8star", "2");
            else if (num3 == 8)
                PlayerPrefs.SetString("level9star", "2");
            else if (num3 == 9)
                PlayerPrefs.SetString("level10star", "2");
            else if (num3 == 10)
                PlayerPrefs.SetString("level11star", "2");
            else if (num3 == 11)
                PlayerPrefs.SetString("level12star", "2");
            else if (num3 == 12)
                PlayerPrefs.SetString("level13star", "2");
            else if (num3 == 13)
                PlayerPrefs.SetString("level14star", "2");
            else if (num3 == 14)
                PlayerPrefs.SetString("level15star", "2");
            else if (num3 == 15)
                PlayerPrefs.SetString("level16star", "2");
            else if (num3 == 16)
                PlayerPrefs.SetString("level17star", "2");
            else if (num3 == 17)
                PlayerPrefs.SetString("level18star", "2");
            else if (num3 == 18)
                PlayerPrefs.SetString("level19star", "2");
            else if (num3 == 19)
                PlayerPrefs.SetString("level20star", "2");
            else if (num3 == 20)
                PlayerPrefs.SetString("level21star", "2");
            else if (num3 == 21)
                PlayerPrefs.SetString("level22star", "2");
            else if (num3 == 22)
                PlayerPrefs.SetString("level23star", "2");
            else if (num3 == 23)
                PlayerPrefs.SetString("level24star", "2");
            else if (num3 == 24)
                PlayerPrefs.SetString("level25star", "2");
            else if (num3 == 25)
                PlayerPrefs.SetString("level26star", "2");
            else if (num3 == 26)
                PlayerPrefs.SetString("level27star", "2");
            starsResult.texture = Resources.Load("Stars_2") as Texture;
            string s2 = "eng";
            if (s2 == "eng")
                resultLabel.text = "Good job!";
            else if (s2 == "tr")
                resultLabel.text = "Guzel! Fena degil";
            else if (s2 == "ru")
                resultLabel.text = "Хорошая работа!";
            else if (s2 == "alman")
                resultLabel.text = "Good job!";
        }
        else
        {
            // Same mapping again, saving "1". A win always stores at least one star, and each win
            // overwrites the last rating even if it was higher.
            int num4 = num - 1;
            if (num4 == 0)
                PlayerPrefs.SetString("level1star", "1");
            else if (num4 == 1)
                PlayerPrefs.SetString("level2star", "1");
            else if (num4 == 2)
                PlayerPrefs.SetString("level3star", "1");
            else if (num4 == 3)
                PlayerPrefs.SetString("level4star", "1");
            else if (num4 == 4)
                PlayerPrefs.SetString("level5star", "1");
            else if (num4 == 5)
                PlayerPrefs.SetString("level6star", "1");
            else if (num4 == 6)
                PlayerPrefs.SetString("level7star", "1");
            else if (num4 == 7)
                PlayerPrefs.SetString("level8star", "1");
            else if (num4 == 8)
                PlayerPrefs.SetString("level9star", "1");
            else if (num4 == 9)
                PlayerPrefs.SetString("level10star", "1");
            else if (num4 == 10)
                PlayerPrefs.SetString("level11star", "1");
            else if (num4 == 11)
                PlayerPrefs.SetString("level12star", "1");
            else if (num4 == 12)
                PlayerPrefs.SetString("level13star", "1");
            else if (num4 == 13)
                PlayerPrefs.SetString("level14star", "1");
            else if (num4 == 14)
                PlayerPrefs.SetString("level15star", "1");
            else if (num4 == 15)
                PlayerPrefs.SetString("level16star", "1");
            else if (num4 == 16)
                PlayerPrefs.SetString("level17star", "1");
            else if (num4 == 17)
                PlayerPrefs.SetString("level18star", "1");
            else if (num4 == 18)
                PlayerPrefs.SetString("level19star", "1");
            else if (num4 == 19)
                PlayerPrefs.SetString("level20star", "1");
            else if (num4 == 20)
                PlayerPrefs.SetString("level21star", "1");
            else if (num4 == 21)
                PlayerPrefs.SetString("level22star", "1");
            else if (num4 == 22)
                PlayerPrefs.SetString("level23star", "1");
            else if (num4 == 23)
                PlayerPrefs.SetString("level24star", "1");
            else if (num4 == 24)
                PlayerPrefs.SetString("level25star", "1");
            else if (num4 == 25)
                PlayerPrefs.SetString("level26star", "1");
            else if (num4 == 26)
                PlayerPrefs.SetString("level27star", "1");
            starsResult.texture = Resources.Load("Stars_1") as Texture;
            string s3 = "eng";
            if (s3 == "eng")
                resultLabel.text = "Could be better..";
            else if (s3 == "tr")
                resultLabel.text = "Daha iyisini yapabilirsiniz...";
            else if (s3 == "ru")
                resultLabel.text = "Могло быть лучше ..";
            else if (s3 == "alman")
                resultLabel.text = "Konnte besser sein ...";
        }
        // nextLevel - 1 equals the current id, so this is true when the player has just won the
        // level numbered GameManager.totalLevels.
        if (nextLevel - 1 == GameManager.totalLevels)
        {
            // Replaces the star message set above. The star image stays as chosen.
            string s4 = "eng";
            if (s4 == "eng")
                resultLabel.text = "Congratulations! You've unlocked all levels";
            else if (s4 == "tr")
                resultLabel.text = "Tebrikler! Tum leveleri bitirdiniz.";
            else if (s4 == "ru")
                resultLabel.text = "Поздравляем! Вы открыли все уровни";
            else if (s4 == "alman")
                resultLabel.text = "Gratulation!Sie haben alle Ebenen freigeschaltet";
            // There is no next level to go to. The early return also skips the unlock step below.
            GUIButtonNextLevel.SetActive(false);
            Debug.Log(0);
            return;
        }
        // num5 equals the current id, so winning level 5 unlocks "level6". Only ids 0 to 26 unlock
        // anything, and none of these branches can also match the last level, because that case
        // has already returned.
        int num5 = nextLevel - 1;
        if (num5 == 0)
        {
            PlayerPrefs.SetString("level1", "unlocked");
            Debug.Log(num5);
        }
        if (num5 == 1)
        {
            PlayerPrefs.SetString("level2", "unlocked");
            Debug.Log(num5);
        }
        if (num5 == 2)
        {
            PlayerPrefs.SetString("level3", "unlocked");
            Debug.Log(num5);
        }
        if (num5 == 3)
        {
            PlayerPrefs.SetString("level4", "unlocked");
            Debug.Log(num5);
        }
        if (num5 == 4)
        {
            PlayerPrefs.SetString("level5", "unlocked");
            Debug.Log(num5);
        }
        if (num5 == 5)
        {
            PlayerPrefs.SetString("level6", "unlocked");
            Debug.Log(num5);
        }
        if (num5 == 6)
        {
            PlayerPrefs.SetString("level7", "unlocked");
            Debug.Log(num5);
        }
        if (num5 == 7)
        {
            PlayerPrefs.SetString("level8", "unlocked");
            Debug.Log(num5);
        }
        if (num5 == 8)
        {
            PlayerPrefs.SetString("level9", "unlocked");
            Debug.Log(num5);
        }
        if (num5 == 9)
        {
            PlayerPrefs.SetString("level10", "unlocked");
            Debug.Log(num5);
        }
        if (num5 == 10)
        {
            PlayerPrefs.SetString("level11", "unlocked");
            Debug.Log(num5);
        }
        if (num5 == 11)
        {
            PlayerPrefs.SetString("level12", "unlocked");
            Debug.Log(num5);
        }
        if (num5 == 12)
        {
            PlayerPrefs.SetString("level13", "unlocked");
            Debug.Log(num5);
        }
        if (num5 == 13)
        {
            PlayerPrefs.SetString("level14", "unlocked");
            Debug.Log(num5);
        }
        if (num5 == 14)
        {
            PlayerPrefs.SetString("level15", "unlocked");
            Debug.Log(num5);
        }
        if (num5 == 15)
        {
            PlayerPrefs.SetString("level16", "unlocked");
            Debug.Log(num5);
        }
        if (num5 == 16)
        {
            PlayerPrefs.SetString("level17", "unlocked");
            Debug.Log(num5);
        }
        if (num5 == 17)
        {
            PlayerPrefs.SetString("level18", "unlocked");
            Debug.Log(num5);
        }
        if (num5 == 18)
        {
            PlayerPrefs.SetString("level19", "unlocked");
            Debug.Log(num5);
        }
        if (num5 == 19)
        {
            PlayerPrefs.SetString("level20", "unlocked");
            Debug.Log(num5);
        }
        if (num5 == 20)
        {
            PlayerPrefs.SetString("level21", "unlocked");
            Debug.Log(num5);
        }
        if (num5 == 21)
        {
            PlayerPrefs.SetString("level22", "unlocked");
            Debug.Log(num5);
        }
        if (num5 == 22)
        {
            PlayerPrefs.SetString("level23", "unlocked");
            Debug.Log(num5);
        }
        if (num5 == 23)
        {
            PlayerPrefs.SetString("level24", "unlocked");
            Debug.Log(num5);
        }
        if (num5 == 24)
        {
            PlayerPrefs.SetString("level25", "unlocked");
            Debug.Log(num5);
        }
        if (num5 == 25)
        {
            PlayerPrefs.SetString("level26", "unlocked");
            Debug.Log(num5);
        }
        if (num5 == 26)
        {
            PlayerPrefs.SetString("level27", "unlocked");
            Debug.Log(num5);
        }
    }

    /// <summary>
    /// Shared end path for timeouts and failures. It shows reason as the result text and always
    /// hides the next-level button, so a loss can never move on.
    /// </summary>
    public virtual void GameOver(string reason)
    {
        // Calling this a second time, as the timeout path does, is harmless because cancelling an
        // invoke that is not running does nothing.
        StopClock();
        resultLabel.text = reason;
        GUIGameControls.SetActive(false);
        GUIResults.SetActive(true);
        GUIButtonNextLevel.SetActive(false);
        tpause.SetActive(false);
        tcamera.SetActive(false);
        // Set last, after the UI has switched to the results screen.
        gameEnded = true;
    }

    /// <summary>
    /// Runs once a second. The value is decreased before it is shown, so starting at 30 the first
    /// label reads 29, and the 30th tick ends the game.
    /// </summary>
    public virtual void Clock()
    {
        time--;
        // Runs again on every tick. On the last tick, GameOver hides the controls right
        // afterwards.
        GUIGameControls.SetActive(true);
        TimerLabel.text = time.ToString();
        // Uses <= rather than == so a time that starts at zero or below still ends on the first
        // tick instead of counting into negatives.
        if (time <= 0)
        {
            StopClock();
            GameOver("Time Out!");
        }
    }

    /// <summary>
    /// Adds another repeating call. It does not replace one that is already running.
    /// </summary>
    public virtual void StartClock()
    {
        InvokeRepeating("Clock", 1f, 1f);
    }

    public virtual void StopClock()
    {
        CancelInvoke("Clock");
    }

    public virtual string LevelId(string name)
    {
        // Returns the text between the first and second underscore: "Level_12" gives "12". A name
        // with no underscore throws, and text that is not a number makes the int.Parse in Win
        // throw.
        return name.Split((char)"_"[0])[1];
    }
}
