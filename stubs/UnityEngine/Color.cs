// Stands in for Unity's UnityEngine.Color: the engine is not rebuilt here.
namespace UnityEngine
{
    /// <summary>
    /// A color of red, green, blue and alpha, each from 0 to 1.
    /// </summary>
    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        /// <summary>
        /// Makes a color from its four parts.
        /// </summary>
        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        /// <summary>
        /// Opaque red.
        /// </summary>
        public static Color red
        {
            get
            {
                return new Color(1f, 0f, 0f, 1f);
            }
        }

        /// <summary>
        /// Opaque white.
        /// </summary>
        public static Color white
        {
            get
            {
                return new Color(1f, 1f, 1f, 1f);
            }
        }
    }
}
