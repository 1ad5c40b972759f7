/*
 * Delegate type for callbacks that take no arguments and return nothing.
 */
using UnityEngine;

namespace TorviMex.UI.Test
{
    public delegate void Action();
}
