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

        /// <summary>
        /// Writes the color as Unity does, for example "RGBA(1.000, 0.000, 0.000, 1.000)".
        /// </summary>
        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
        }
    }
}
