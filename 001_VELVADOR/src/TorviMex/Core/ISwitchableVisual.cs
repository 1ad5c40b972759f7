/*
 * Contract for visuals that Show and Hide change, with IsVisable reporting the current visibility.
 */
using UnityEngine;

namespace TorviMex.Core
{
    public interface ISwitchableVisual
    {
        bool IsVisable { get; }

        void Show();

        void Hide();
    }
}
