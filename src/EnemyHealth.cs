using UnityEngine;

public class EnemyHealth : MonoBehaviour
{
    public float currentHealth = 100f;

    public void EnemyDemage(int demage)
    {
        currentHealth -= demage;
    }
}
