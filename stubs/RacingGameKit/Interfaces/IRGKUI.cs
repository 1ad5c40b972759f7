// Stands in for the Racing Game Kit's race UI interface: the kit is engine-side race logic and is
// not rebuilt here.
namespace RacingGameKit.Interfaces
{
    /// <summary>
    /// The race UI that the race manager drives.
    /// </summary>
    public interface IRGKUI
    {
        bool ShowCountdownWindow { get; set; }

        float CurrentCount { get; set; }

        void RaceFinished(string RaceType);
    }
}
