using System;
using UnityEngine;

/// <summary>
/// Runs one level: a once-per-second countdown, the task text, and the end-of-run results screen.
/// On a win it rates the run by the seconds left, stores that rating in PlayerPrefs and unlocks the
/// following level. Win and GameOver both stop the countdown and set the shared gameEnded flag.
/// </summary>
[Serializable]
public class LevelManager : MonoBehaviour
{
    /// <summary>
    /// Seconds left on the countdown. The star rating reads this value, so a higher number means a
    /// faster run. A value set in the inspector replaces this default of 30 when the object is
    /// loaded.
    /// </summary>
    public int time = 30;
    /// <summary>
    /// Minimum seconds still on the countdown for a three-star rating. Win checks this threshold
    /// before timeFor2Stars, so a run that meets both gets three stars.
    /// </summary>
    public int timeFor3Stars;
    /// <summary>
    /// Minimum seconds left for two stars. Any win below this value falls through to one star,
    /// including a win with zero or negative time.
    /// </summary>
    public int timeFor2Stars;
    /// <summary>
    /// Copied into the static requireTrailerToWin in Start, which chooses which task text is shown.
    /// </summary>
    public bool romorkgereklimi;
    /// <summary>
    /// Static so other scripts can read it without a reference to this component. It only holds
    /// this level's value after Start has run.
    /// </summary>
    public static bool requireTrailerToWin;
    /// <summary>
    /// Turned off by both Win and GameOver, and turned back on by every Clock tick while the
    /// countdown runs.
    /// </summary>
    public GameObject GUIGameControls;
    /// <summary>
    /// Hidden during play and shown by both Win and GameOver.
    /// </summary>
    public GameObject GUIResults;
    /// <summary>
    /// Deactivated together with tpause whenever the run ends, by a win or by GameOver.
    /// </summary>
    public GameObject tcamera;
    public GameObject tpause;
    /// <summary>
    /// Hidden by GameOver and on the last level's win, so the results screen offers no next level
    /// in those cases.
    /// </summary>
    public GameObject GUIButtonNextLevel;
    /// <summary>
    /// Rewritten on each Clock tick with the remaining seconds.
    /// </summary>
    public GUIText TimerLabel;
    public GUIText GUITask;
    /// <summary>
    /// Set to the Stars_1, Stars_2 or Stars_3 texture loaded from Resources when the level is won.
    /// </summary>
    public GUITexture starsResult;
    /// <summary>
    /// Win writes the rating message here, and GameOver writes the reason it was given.
    /// </summary>
    public GUIText resultLabel;
    /// <summary>
    /// Static, so its value survives a scene load. Start clears it and both Win and GameOver set
    /// it.
    /// </summary>
    public static bool gameEnded;
    /// <summary>
    /// The level id after the one just won, kept in a static so it is still readable after this
    /// object is gone. Start does not reset it.
    /// </summary>
    public static int nextLevel;
    public bool karar;

    public virtual void Awake()
    {
        // Asks Unity to cap rendering at 60 frames per second; this setting is global, not limited
        // to this level.
        Application.targetFrameRate = 60;
    }

    public virtual void Start()
    {
        // The first tick comes one second after Start, then one every second. Each tick takes one
        // second off time, so the inspector value acts as the level's time limit.
        InvokeRepeating("Clock", 1f, 1f);
        // Static fields persist across scene loads, so a value left over from the previous level's
        // end is cleared here before play begins.
        gameEnded = false;
        // Without this copy, the static would keep whatever the previously loaded level set, or
        // false if no level has set it.
        requireTrailerToWin = romorkgereklimi;
        // The language is fixed to "eng", so only the English branches below ever run. The other
        // texts are reached only if this value changes.
        string language = "eng";
        if (!requireTrailerToWin)
        {
            if (language == "eng")
                GUITask.text = "Task: Park in the parking zone";
            else if (language == "tr")
                GUITask.text = "Gorev: Park alanina park etmek";
            else if (language == "ru")
                GUITask.text = "Задача: Парк в зоне парковки";
            else if (language == "alman")
                GUITask.text = "Aufgabe: Park in der Parkzone";
        }
        else if (language == "eng")
            GUITask.text = "Task: Attach the trailer";
        else if (language == "tr")
            GUITask.text = "Gorev: Romork'u baglamak";
        else if (language == "ru")
            GUITask.text = "Задача: Прикрепите трейлер";
        else if (language == "alman")
            GUITask.text = "Aufgabe: Bringen Sie den Trailer";
    }

    public virtual void Win()
    {
        // Cancels the countdown first, so Clock can no longer decrement time or end the run with
        // "Time Out!" after the win.
        StopClock();
        GUIGameControls.SetActive(false);
        GUIResults.SetActive(true);
        tpause.SetActive(false);
        tcamera.SetActive(false);
        // The id comes from the scene name through LevelId, so a scene named "Level_5" gives
        // levelId 5 and nextLevel 6. A name with no underscore, or with non-digits after it,
        // throws here, and the win stops partway through.
        int levelId = int.Parse(LevelId(Application.loadedLevelName));
        nextLevel = levelId + 1;
        gameEnded = true;
        // Seconds left decide the rating, with the highest threshold checked first. For example,
        // with timeFor3Stars 20 and timeFor2Stars 10, a win with 15 seconds left skips this branch
        // and gets two stars. Each branch overwrites the saved rating, even when an earlier run
        // scored higher.
        if (time >= timeFor3Stars)
        {
            // levelIndex is the id minus one, so id 5 gives 4, which writes "level5star". Ids
            // outside 1 to 27 match no branch, so no rating is saved, but the stars image and label
            // are still shown.
            int levelIndex = levelId - 1;
            if (levelIndex == 0)
                PlayerPrefs.SetString("level1star", "3");
            else if (levelIndex == 1)
                PlayerPrefs.SetString("level2star", "3");
            else if (levelIndex == 2)
                PlayerPrefs.SetString("level3star", "3");
            else if (levelIndex == 3)
                PlayerPrefs.SetString("level4star", "3");
            else if (levelIndex == 4)
                PlayerPrefs.SetString("level5star", "3");
            else if (levelIndex == 5)
                PlayerPrefs.SetString("level6star", "3");
            else if (levelIndex == 6)
                PlayerPrefs.SetString("level7star", "3");
            else if (levelIndex == 7)
                PlayerPrefs.SetString("level8star", "3");
            else if (levelIndex == 8)
                PlayerPrefs.SetString("level9star", "3");
            else if (levelIndex == 9)
                PlayerPrefs.SetString("level10star", "3");
            else if (levelIndex == 10)
                PlayerPrefs.SetString("level11star", "3");
            else if (levelIndex == 11)
                PlayerPrefs.SetString("level12star", "3");
            else if (levelIndex == 12)
                PlayerPrefs.SetString("level13star", "3");
            else if (levelIndex == 13)
                PlayerPrefs.SetString("level14star", "3");
            else if (levelIndex == 14)
                PlayerPrefs.SetString("level15star", "3");
            else if (levelIndex == 15)
                PlayerPrefs.SetString("level16star", "3");
            else if (levelIndex == 16)
                PlayerPrefs.SetString("level17star", "3");
            else if (levelIndex == 17)
                PlayerPrefs.SetString("level18star", "3");
            else if (levelIndex == 18)
                PlayerPrefs.SetString("level19star", "3");
            else if (levelIndex == 19)
                PlayerPrefs.SetString("level20star", "3");
            else if (levelIndex == 20)
                PlayerPrefs.SetString("level21star", "3");
            else if (levelIndex == 21)
                PlayerPrefs.SetString("level22star", "3");
            else if (levelIndex == 22)
                PlayerPrefs.SetString("level23star", "3");
            else if (levelIndex == 23)
                PlayerPrefs.SetString("level24star", "3");
            else if (levelIndex == 24)
                PlayerPrefs.SetString("level25star", "3");
            else if (levelIndex == 25)
                PlayerPrefs.SetString("level26star", "3");
            else if (levelIndex == 26)
                PlayerPrefs.SetString("level27star", "3");
            // Resources.Load looks the texture up by name in a Resources folder, and the "as
            // Texture" cast leaves null if the loaded asset is not a texture.
            starsResult.texture = Resources.Load("Stars_3") as Texture;
            string language = "eng";
            if (language == "eng")
                resultLabel.text = "Excellent!";
            else if (language == "tr")
                resultLabel.text = "Mukemmel!";
            else if (language == "ru")
                resultLabel.text = "отлично!";
            else if (language == "alman")
                resultLabel.text = "ausgezeichnet!";
        }
        else if (time >= timeFor2Stars)
        {
            // Same id-to-key mapping as the three-star branch, but it stores "2".
            int levelIndex = levelId - 1;
            if (levelIndex == 0)
                PlayerPrefs.SetString("level1star", "2");
            else if (levelIndex == 1)
                PlayerPrefs.SetString("level2star", "2");
            else if (levelIndex == 2)
                PlayerPrefs.SetString("level3star", "2");
            else if (levelIndex == 3)
                PlayerPrefs.SetString("level4star", "2");
            else if (levelIndex == 4)
                PlayerPrefs.SetString("level5star", "2");
            else if (levelIndex == 5)
                PlayerPrefs.SetString("level6star", "2");
            else if (levelIndex == 6)
                PlayerPrefs.SetString("level7star", "2");
            else if (levelIndex == 7)
                PlayerPrefs.SetString("level8star", "2");
            else if (levelIndex == 8)
                PlayerPrefs.SetString("level9star", "2");
            else if (levelIndex == 9)
                PlayerPrefs.SetString("level10star", "2");
            else if (levelIndex == 10)
                PlayerPrefs.SetString("level11star", "2");
            else if (levelIndex == 11)
                PlayerPrefs.SetString("level12star", "2");
            else if (levelIndex == 12)
                PlayerPrefs.SetString("level13star", "2");
            else if (levelIndex == 13)
                PlayerPrefs.SetString("level14star", "2");
            else if (levelIndex == 14)
                PlayerPrefs.SetString("level15star", "2");
            else if (levelIndex == 15)
                PlayerPrefs.SetString("level16star", "2");
            else if (levelIndex == 16)
                PlayerPrefs.SetString("level17star", "2");
            else if (levelIndex == 17)
                PlayerPrefs.SetString("level18star", "2");
            else if (levelIndex == 18)
                PlayerPrefs.SetString("level19star", "2");
            else if (levelIndex == 19)
                PlayerPrefs.SetString("level20star", "2");
            else if (levelIndex == 20)
                PlayerPrefs.SetString("level21star", "2");
            else if (levelIndex == 21)
                PlayerPrefs.SetString("level22star", "2");
            else if (levelIndex == 22)
                PlayerPrefs.SetString("level23star", "2");
            else if (levelIndex == 23)
                PlayerPrefs.SetString("level24star", "2");
            else if (levelIndex == 24)
                PlayerPrefs.SetString("level25star", "2");
            else if (levelIndex == 25)
                PlayerPrefs.SetString("level26star", "2");
            else if (levelIndex == 26)
                PlayerPrefs.SetString("level27star", "2");
            // The two-star result uses the same loading path as the three-star branch, with its
            // own texture and message.
            starsResult.texture = Resources.Load("Stars_2") as Texture;
            string language = "eng";
            if (language == "eng")
                resultLabel.text = "Good job!";
            else if (language == "tr")
                resultLabel.text = "Guzel! Fena degil";
            else if (language == "ru")
                resultLabel.text = "Хорошая работа!";
            else if (language == "alman")
                resultLabel.text = "Good job!";
        }
        else
        {
            // Reached for any time below timeFor2Stars. It stores "1" under the same keys.
            int levelIndex = levelId - 1;
            if (levelIndex == 0)
                PlayerPrefs.SetString("level1star", "1");
            else if (levelIndex == 1)
                PlayerPrefs.SetString("level2star", "1");
            else if (levelIndex == 2)
                PlayerPrefs.SetString("level3star", "1");
            else if (levelIndex == 3)
                PlayerPrefs.SetString("level4star", "1");
            else if (levelIndex == 4)
                PlayerPrefs.SetString("level5star", "1");
            else if (levelIndex == 5)
                PlayerPrefs.SetString("level6star", "1");
            else if (levelIndex == 6)
                PlayerPrefs.SetString("level7star", "1");
            else if (levelIndex == 7)
                PlayerPrefs.SetString("level8star", "1");
            else if (levelIndex == 8)
                PlayerPrefs.SetString("level9star", "1");
            else if (levelIndex == 9)
                PlayerPrefs.SetString("level10star", "1");
            else if (levelIndex == 10)
                PlayerPrefs.SetString("level11star", "1");
            else if (levelIndex == 11)
                PlayerPrefs.SetString("level12star", "1");
            else if (levelIndex == 12)
                PlayerPrefs.SetString("level13star", "1");
            else if (levelIndex == 13)
                PlayerPrefs.SetString("level14star", "1");
            else if (levelIndex == 14)
                PlayerPrefs.SetString("level15star", "1");
            else if (levelIndex == 15)
                PlayerPrefs.SetString("level16star", "1");
            else if (levelIndex == 16)
                PlayerPrefs.SetString("level17star", "1");
            else if (levelIndex == 17)
                PlayerPrefs.SetString("level18star", "1");
            else if (levelIndex == 18)
                PlayerPrefs.SetString("level19star", "1");
            else if (levelIndex == 19)
                PlayerPrefs.SetString("level20star", "1");
            else if (levelIndex == 20)
                PlayerPrefs.SetString("level21star", "1");
            else if (levelIndex == 21)
                PlayerPrefs.SetString("level22star", "1");
            else if (levelIndex == 22)
                PlayerPrefs.SetString("level23star", "1");
            else if (levelIndex == 23)
                PlayerPrefs.SetString("level24star", "1");
            else if (levelIndex == 24)
                PlayerPrefs.SetString("level25star", "1");
            else if (levelIndex == 25)
                PlayerPrefs.SetString("level26star", "1");
            else if (levelIndex == 26)
                PlayerPrefs.SetString("level27star", "1");
            // The star image loaded here stays on screen even if the last-level check below
            // replaces the message.
            starsResult.texture = Resources.Load("Stars_1") as Texture;
            string language = "eng";
            if (language == "eng")
                resultLabel.text = "Could be better..";
            else if (language == "tr")
                resultLabel.text = "Daha iyisini yapabilirsiniz...";
            else if (language == "ru")
                resultLabel.text = "Могло быть лучше ..";
            else if (language == "alman")
                resultLabel.text = "Konnte besser sein ...";
        }
        // nextLevel - 1 is the current levelId, so this branch runs when the level just won has
        // the same id as GameManager.totalLevels. It replaces the rating message and returns
        // before any unlock key is written.
        if (nextLevel - 1 == GameManager.totalLevels)
        {
            string language = "eng";
            if (language == "eng")
                resultLabel.text = "Congratulations! You've unlocked all levels";
            else if (language == "tr")
                resultLabel.text = "Tebrikler! Tum leveleri bitirdiniz.";
            else if (language == "ru")
                resultLabel.text = "Поздравляем! Вы открыли все уровни";
            else if (language == "alman")
                resultLabel.text = "Gratulation!Sie haben alle Ebenen freigeschaltet";
            // There is no later level to go to, so the results screen hides the next-level button.
            GUIButtonNextLevel.SetActive(false);
            Debug.Log(0);
            return;
        }
        // nextLevelIndex is the next level's id minus one, which is the current id, so winning
        // level 5 unlocks "level6". Only ids 0 to 26 unlock anything, and none of these branches can
        // also match the last level, because that case has already returned.
        int nextLevelIndex = nextLevel - 1;
        // Separate if statements rather than else-if, but the values are distinct, so at most one
        // block matches and writes its key.
        if (nextLevelIndex == 0)
        {
            PlayerPrefs.SetString("level1", "unlocked");
            // Logs the index whose level was just unlocked.
            Debug.Log(nextLevelIndex);
        }
        if (nextLevelIndex == 1)
        {
            PlayerPrefs.SetString("level2", "unlocked");
            Debug.Log(nextLevelIndex);
        }
        if (nextLevelIndex == 2)
        {
            PlayerPrefs.SetString("level3", "unlocked");
            Debug.Log(nextLevelIndex);
        }
        if (nextLevelIndex == 3)
        {
            PlayerPrefs.SetString("level4", "unlocked");
            Debug.Log(nextLevelIndex);
        }
        if (nextLevelIndex == 4)
        {
            PlayerPrefs.SetString("level5", "unlocked");
            Debug.Log(nextLevelIndex);
        }
        if (nextLevelIndex == 5)
        {
            PlayerPrefs.SetString("level6", "unlocked");
            Debug.Log(nextLevelIndex);
        }
        if (nextLevelIndex == 6)
        {
            PlayerPrefs.SetString("level7", "unlocked");
            Debug.Log(nextLevelIndex);
        }
        if (nextLevelIndex == 7)
        {
            PlayerPrefs.SetString("level8", "unlocked");
            Debug.Log(nextLevelIndex);
        }
        if (nextLevelIndex == 8)
        {
            PlayerPrefs.SetString("level9", "unlocked");
            Debug.Log(nextLevelIndex);
        }
        if (nextLevelIndex == 9)
        {
            PlayerPrefs.SetString("level10", "unlocked");
            Debug.Log(nextLevelIndex);
        }
        if (nextLevelIndex == 10)
        {
            PlayerPrefs.SetString("level11", "unlocked");
            Debug.Log(nextLevelIndex);
        }
        if (nextLevelIndex == 11)
        {
            PlayerPrefs.SetString("level12", "unlocked");
            Debug.Log(nextLevelIndex);
        }
        if (nextLevelIndex == 12)
        {
            PlayerPrefs.SetString("level13", "unlocked");
            Debug.Log(nextLevelIndex);
        }
        if (nextLevelIndex == 13)
        {
            PlayerPrefs.SetString("level14", "unlocked");
            Debug.Log(nextLevelIndex);
        }
        if (nextLevelIndex == 14)
        {
            PlayerPrefs.SetString("level15", "unlocked");
            Debug.Log(nextLevelIndex);
        }
        if (nextLevelIndex == 15)
        {
            PlayerPrefs.SetString("level16", "unlocked");
            Debug.Log(nextLevelIndex);
        }
        if (nextLevelIndex == 16)
        {
            PlayerPrefs.SetString("level17", "unlocked");
            Debug.Log(nextLevelIndex);
        }
        if (nextLevelIndex == 17)
        {
            PlayerPrefs.SetString("level18", "unlocked");
            Debug.Log(nextLevelIndex);
        }
        if (nextLevelIndex == 18)
        {
            PlayerPrefs.SetString("level19", "unlocked");
            Debug.Log(nextLevelIndex);
        }
        if (nextLevelIndex == 19)
        {
            PlayerPrefs.SetString("level20", "unlocked");
            Debug.Log(nextLevelIndex);
        }
        if (nextLevelIndex == 20)
        {
            PlayerPrefs.SetString("level21", "unlocked");
            Debug.Log(nextLevelIndex);
        }
        if (nextLevelIndex == 21)
        {
            PlayerPrefs.SetString("level22", "unlocked");
            Debug.Log(nextLevelIndex);
        }
        if (nextLevelIndex == 22)
        {
            PlayerPrefs.SetString("level23", "unlocked");
            Debug.Log(nextLevelIndex);
        }
        if (nextLevelIndex == 23)
        {
            PlayerPrefs.SetString("level24", "unlocked");
            Debug.Log(nextLevelIndex);
        }
        if (nextLevelIndex == 24)
        {
            PlayerPrefs.SetString("level25", "unlocked");
            Debug.Log(nextLevelIndex);
        }
        if (nextLevelIndex == 25)
        {
            PlayerPrefs.SetString("level26", "unlocked");
            Debug.Log(nextLevelIndex);
        }
        if (nextLevelIndex == 26)
        {
            // The highest key this method can unlock. An id past 26 unlocks nothing here unless
            // the last-level check above already matched it.
            PlayerPrefs.SetString("level27", "unlocked");
            Debug.Log(nextLevelIndex);
        }
    }

    /// <summary>
    /// Ends the run without a win: no star rating or unlock is written to PlayerPrefs, and the
    /// next-level button is hidden. The reason string replaces the result text as given.
    /// </summary>
    public virtual void GameOver(string reason)
    {
        // Stopping the countdown here covers callers other than Clock. Without it, ticks would
        // keep running after the results screen appears.
        StopClock();
        resultLabel.text = reason;
        GUIGameControls.SetActive(false);
        GUIResults.SetActive(true);
        GUIButtonNextLevel.SetActive(false);
        tpause.SetActive(false);
        tcamera.SetActive(false);
        gameEnded = true;
    }

    public virtual void Clock()
    {
        // time is decremented before it is displayed. Starting from 30, the first tick shows 29,
        // and the thirtieth tick reaches 0 and ends the run.
        time--;
        // Re-enabled on every tick, so the controls reappear within a second if something else hid
        // them while the countdown is running.
        GUIGameControls.SetActive(true);
        TimerLabel.text = time.ToString();
        // Uses <= rather than == so that a time already at or below zero when a tick arrives still
        // ends the run. An inspector value of 0 ends it on the first tick, with time shown as -1.
        if (time <= 0)
        {
            // Cancels the repeating call before GameOver shows the result, so no later tick runs
            // on an ended level.
            StopClock();
            GameOver("Time Out!");
        }
    }

    /// <summary>
    /// Resumes ticking after a one-second delay without resetting time. Each call adds its own
    /// repeating schedule, and StopClock's CancelInvoke removes all of them at once.
    /// </summary>
    public virtual void StartClock()
    {
        InvokeRepeating("Clock", 1f, 1f);
    }

    /// <summary>
    /// Cancels every pending Clock invocation on this component. Nothing happens if none are
    /// scheduled.
    /// </summary>
    public virtual void StopClock()
    {
        CancelInvoke("Clock");
    }

    /// <summary>
    /// Returns the text between the first and second underscore of the scene name: "Level_12" gives
    /// "12", and "Level_3_b" gives "3". A name with no underscore throws IndexOutOfRangeException.
    /// </summary>
    public virtual string LevelId(string name)
    {
        return name.Split('_')[1];
    }
}
