// Stands in for Unity's UnityEngine.Vector3: the engine is not rebuilt here.
using System;

namespace UnityEngine
{
    /// <summary>
    /// A direction or position in space.
    /// </summary>
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        /// <summary>
        /// Makes a vector from its three parts.
        /// </summary>
        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        /// <summary>
        /// The length of the vector.
        /// </summary>
        public float magnitude
        {
            get
            {
                return (float)Math.Sqrt(x * x + y * y + z * z);
            }
        }
    }
}
