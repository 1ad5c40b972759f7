using UnityEngine;

/// <summary>
/// The player's health; the player dies when it reaches zero.
/// </summary>
public class PlayerHealth : MonoBehaviour
{
    private static PlayerHealth instance;

    /// <summary>
    /// Raised once, when health reaches zero.
    /// </summary>
    public event System.Action OnPlayerDied;

    public float Health = 100f;

    /// <summary>
    /// The player's health, set when the player wakes.
    /// </summary>
    public static PlayerHealth GetInstance()
    {
        return instance;
    }

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Lowers the health; at zero the player dies.
    /// </summary>
    public void TakeDamage(float amount)
    {
        if (Health <= 0f)
            return;

        Health -= amount;
        if (Health <= 0f && OnPlayerDied != null)
        {
            OnPlayerDied();
        }
    }
}
