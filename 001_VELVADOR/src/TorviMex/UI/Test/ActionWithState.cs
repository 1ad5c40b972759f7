/*
 * Callback delegate type that receives an AnimationState value and returns nothing.
 */
using UnityEngine;

namespace TorviMex.UI.Test
{
    public delegate void ActionWithState(AnimationState state);
}
