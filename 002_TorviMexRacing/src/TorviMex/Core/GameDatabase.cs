using UnityEngine;

namespace TorviMex.Core
{
    /// <summary>
    /// Base of a game's central database asset.
    /// </summary>
    public class GameDatabase : ScriptableObject
    {
    }
}
