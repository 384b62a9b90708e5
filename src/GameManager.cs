using UnityEngine;

/// <summary>
/// The game's shared state, made on first use and kept across level loads.
/// </summary>
public class GameManager
{
    static GameManager instance;

    public static GameManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameManager();
            }
            return instance;
        }
    }

    public bool pauseStatus;
    public bool countingStatus;
    public bool gameoverStatus;
    public bool startTimer;
    public bool isGameStart;
    public bool isAttackPos;
    public int NumOfEnemiesHit;
    public int PlayerHealth;
    public int currentCamera;
    public int numBoxes;
    public int LevelThreshold;
    public int selectedMode;
    public int currentLevel = 1;

    /// <summary>
    /// Scales target to (x, y, z).
    /// </summary>
    public void ZoomInOutModifier(GameObject target, float time, float x, float y, float z)
    {
        target.transform.localScale = new Vector3(x, y, z);
    }
}
