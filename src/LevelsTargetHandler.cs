using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level's kill target, and the kill count with its "+score" text.
/// </summary>
public class LevelsTargetHandler : MonoBehaviour
{
    public int target;
    public Text scoreText;

    void Awake()
    {
        GameManager.Instance.LevelThreshold = target;
    }

    public void EnemyDieText_Gen(int score)
    {
        GameManager.Instance.NumOfEnemiesHit++;
        scoreText.text = "+" + score;
    }
}
