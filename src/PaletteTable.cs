/*
 * Holds a private copy of a color array and maps any color to the index of its nearest entry,
 * measured as squared distance over red, green and blue with alpha ignored; the indexer reads and
 * writes that copy.
 */
using System.Drawing;

namespace IconDeveloper {
	public sealed class PaletteTable {
		private Color[] palette;

		public Color this[int index] {
			get {
				return this.palette[index];
			}
			set {
				this.palette[index] = value;
			}
		}

		private static int GetDistanceSquared(Color a, Color b) {
			int delta;
			int distSquared = 0;

			delta = a.B - b.B;
			distSquared += delta * delta;

			delta = a.G - b.G;
			distSquared += delta * delta;

			delta = a.R - b.R;
			distSquared += delta * delta;

			return distSquared;
		}

		/// <summary>
		/// Given a pixel, finds the color in the color palette
		/// that is closest to it.
		/// </summary>
		public int FindClosestPaletteIndex(Color pixel) {
			int leastDistSquared = int.MaxValue;
			int bestIndex = 0;
			// Strict less-than keeps the first of equally close entries, and an empty palette
			// returns 0. Example: with black and white, pixel (200,200,200) scores 120000 against
			// 9075, so index 1 wins.
			for (int i = 0; i < this.palette.Length; ++i) {
				int distSquared = GetDistanceSquared(this.palette[i], pixel);

				if (distSquared < leastDistSquared) {
					leastDistSquared = distSquared;
					bestIndex = i;
				}
			}

			return bestIndex;
		}

		public PaletteTable(Color[] palette) {
			this.palette = (Color[])palette.Clone();
		}
	}
}
