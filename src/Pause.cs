using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The HUD: the up and jump buttons, the blood splash, the game-over panel and the score.
/// </summary>
public class Pause : MonoBehaviour
{
    public GameObject upBtn;
    public GameObject jumpBtn;
    public GameObject bloodSplashImg;
    public GameObject gameOverPanel;
    public Text scoreText;
    int score;

    public void UpBTnEnable()
    {
        upBtn.GetComponent<Button>().enabled = true;
    }

    public void UpBTnDisable()
    {
        upBtn.GetComponent<Button>().enabled = false;
    }

    public void JumpBTnEnable()
    {
        jumpBtn.GetComponent<Button>().enabled = true;
    }

    public void JumpBTnDisable()
    {
        jumpBtn.GetComponent<Button>().enabled = false;
    }

    public void OnKillGivenScore_Txt(int points)
    {
        score += points;
        scoreText.text = "" + score;
    }

    public void GameOverPanel()
    {
        gameOverPanel.SetActive(true);
    }
}
