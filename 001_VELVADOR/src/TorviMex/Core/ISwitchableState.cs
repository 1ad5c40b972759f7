/*
 * Contract for objects whose enabled flag is read through IsEnabled and changed by SwitchState.
 */
using UnityEngine;

namespace TorviMex.Core
{
    public interface ISwitchableState
    {
        bool IsEnabled { get; }
        void SwitchState();
    }
}
