using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The shark's health, kept in GameManager.Instance.PlayerHealth and shown by the "playerLife" bar.
/// </summary>
public class PlayerHealth : MonoBehaviour
{
    public int maxHealth = 50;

    public int currentHealth
    {
        get { return GameManager.Instance.PlayerHealth; }
        set { GameManager.Instance.PlayerHealth = value; }
    }

    void Update()
    {
        GameObject.Find("playerLife").GetComponent<Image>().fillAmount = (float)currentHealth / maxHealth;
    }

    public void PlayerDeamage(int demage)
    {
        currentHealth -= demage;
    }
}
