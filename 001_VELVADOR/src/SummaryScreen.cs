using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The screen shown after a race: the result, the time and the standing.
/// </summary>
public class SummaryScreen : MonoBehaviour
{
    /// <summary>
    /// How the race ended.
    /// </summary>
    public enum ResultType
    {
        Completed,
        Failed
    }

    public Text ResultText;
    public Text TimeText;
    public Text StandingText;

    /// <summary>
    /// Writes the result, the time in seconds and the standing, or "Busted", into the texts.
    /// </summary>
    public void SetResult(ResultType result, float time, int standing, bool busted)
    {
        ResultText.text = result.ToString();
        TimeText.text = time.ToString("0.00");
        StandingText.text = busted ? "Busted" : standing.ToString();
    }
}
