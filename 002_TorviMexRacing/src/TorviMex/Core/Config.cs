using UnityEngine;

namespace TorviMex.Core
{
    /// <summary>
    /// Base of every config asset.
    /// </summary>
    public class Config : ScriptableObject
    {
    }
}
