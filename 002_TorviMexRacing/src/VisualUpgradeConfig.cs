/*
 * Supplies the paint colour and detail texture for an index, clamping the index into each table.
 */
using UnityEngine;

namespace TorviMex.Racing
{
	[System.Serializable]
	public class VisualUpgradeConfig{

		public Color[] Colors;

		public Texture2D[] ColorTex;

        /// <summary>
        /// Returns white when there are no colours. Otherwise the index is clamped: with 4 colours,
        /// 9 gives Colors[3] and -2 gives Colors[0].
        /// </summary>
        public Color GetColor(int index)
        {
            if (Colors == null || Colors.Length <= 0)
            {
                return Color.white;
            }

            if (index >= Colors.Length)
            {
                index = Colors.Length - 1;
            }
            else if (index < 0)
            {
                index = 0;
            }
            return Colors[index];
        }

		/// <summary>
		/// Returns null when there are no textures. Otherwise the index is clamped against ColorTex
		/// alone, so tables of different lengths can pair different entries for the same index.
		/// </summary>
		public Texture2D GetColorTex(int index)
		{
			if (ColorTex == null || ColorTex.Length <= 0)
			{
				return null;
			}

			if (index >= ColorTex.Length)
			{
                index = ColorTex.Length - 1;
			}
			else if (index < 0)
			{
				index = 0;
			}
			return ColorTex[index];
		}
	}
}
