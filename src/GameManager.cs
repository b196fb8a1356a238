using UnityEngine;

public class GameManager : MonoBehaviour
{
    // LevelManager.Win saves stars and unlocks for levels 1 to totalLevels only. Winning the last
    // level returns before the unlock step, and no unlock branch can match it anyway.
    public static int totalLevels = 27;
}
