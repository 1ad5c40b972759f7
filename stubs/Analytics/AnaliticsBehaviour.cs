// Stands in for the analytics plug-in: no analytics service is reached here; events are logged.
using UnityEngine;

/// <summary>
/// Records what the player does in the store.
/// </summary>
public class AnaliticsBehaviour : MonoBehaviour
{
    /// <summary>
    /// Logs a button press on a screen.
    /// </summary>
    public void PlayerPressedButton(string screen, string button)
    {
        Debug.Log("Analytics: " + screen + " / " + button);
    }

    /// <summary>
    /// Logs a paid purchase.
    /// </summary>
    public void PlayerSuccesFullyBuyed(string id)
    {
        Debug.Log("Analytics: bought " + id);
    }
}
