/*
 * Start, update and completion phases of animating in or out; None, listed first, is the enum's
 * default value of zero.
 */
using UnityEngine;

namespace TorviMex.UI.Test
{
    public enum AnimationState
    {
        None,
        Started_Animate_In,
        Started_Animate_Out,
        Update_Animate_In,
        Update_Animate_Out,
        Completed_Animate_In,
        Completed_Animate_Out
    }
}
