// Stands in for the Racing Game Kit's checkpoint: the kit is engine-side race logic and is not
// rebuilt here.
using UnityEngine;

namespace RacingGameKit
{
    /// <summary>
    /// A checkpoint of the course.
    /// </summary>
    public class CheckPointItem : MonoBehaviour
    {
    }
}
