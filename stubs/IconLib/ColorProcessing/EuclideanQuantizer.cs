// Replacement for the outside icon library (System.Drawing.IconLib): only the members the program calls.
using System.Collections.Generic;
using System.Drawing.Imaging;

namespace System.Drawing.IconLib.ColorProcessing
{
    /// <summary>Reduces an image to an indexed 1/4/8 bpp bitmap, each pixel mapped to the nearest palette colour.</summary>
    public class EuclideanQuantizer
    {
        /// <summary>The palette holds the image's colours when they fit, else the means of boxes
        /// split at the median (median cut). Pixels of alpha under 128 count as black, the colour
        /// the program keys out as transparent.</summary>
        public Bitmap Convert(Bitmap source, PixelFormat format)
        {
            int bits = Image.GetPixelFormatSize(format);
            if (bits != 1 && bits != 4 && bits != 8)
                throw new ArgumentException("Only 1, 4 and 8 bit indexed formats are made.", "format");
            int w = source.Width, h = source.Height;
            int[] argb = IconCodec.ReadArgb(source);
            var histogram = new Dictionary<int, int>();
            for (int i = 0; i < argb.Length; i++)
            {
                argb[i] = (argb[i] >> 24 & 0xFF) < 128 ? 0 : argb[i] & 0xFFFFFF;
                int n;
                histogram.TryGetValue(argb[i], out n);
                histogram[argb[i]] = n + 1;
            }
            List<int> palette = histogram.Count <= 1 << bits ? new List<int>(histogram.Keys) : MedianCut(histogram, 1 << bits);

            var nearest = new Dictionary<int, int>();
            int stride = (w * bits + 31) / 32 * 4;
            byte[] pixels = new byte[stride * h];
            for (int y = 0; y < h; y++)
            {
                for (int x = 0; x < w; x++)
                {
                    int c = argb[y * w + x], index;
                    if (!nearest.TryGetValue(c, out index))
                    {
                        long best = long.MaxValue;
                        for (int p = 0; p < palette.Count; p++)
                        {
                            long dr = (c >> 16 & 0xFF) - (palette[p] >> 16 & 0xFF), dg = (c >> 8 & 0xFF) - (palette[p] >> 8 & 0xFF), db = (c & 0xFF) - (palette[p] & 0xFF);
                            long distance = dr * dr + dg * dg + db * db;
                            if (distance < best)
                            {
                                best = distance;
                                index = p;
                            }
                        }
                        nearest[c] = index;
                    }
                    int bit = x * bits;
                    pixels[y * stride + bit / 8] |= (byte)(index << (8 - bits - bit % 8));
                }
            }
            var colors = palette.ConvertAll(c => Color.FromArgb(255, Color.FromArgb(c)));
            return IconCodec.MakeBitmap(w, h, format, colors, pixels, stride, false);
        }

        /// <summary>Splits the colour space into at most count boxes, each time the box of widest
        /// channel range at the pixel-weighted median of that channel, and gives each box's mean.</summary>
        private static List<int> MedianCut(Dictionary<int, int> histogram, int count)
        {
            var boxes = new List<List<KeyValuePair<int, int>>> { new List<KeyValuePair<int, int>>(histogram) };
            while (boxes.Count < count)
            {
                int widest = -1, widestShift = 0, widestRange = 0;
                for (int b = 0; b < boxes.Count; b++)
                {
                    for (int shift = 0; shift <= 16; shift += 8)
                    {
                        int min = 255, max = 0;
                        foreach (var entry in boxes[b])
                        {
                            int v = entry.Key >> shift & 0xFF;
                            min = Math.Min(min, v);
                            max = Math.Max(max, v);
                        }
                        if (max - min > widestRange)
                        {
                            widest = b;
                            widestShift = shift;
                            widestRange = max - min;
                        }
                    }
                }
                if (widest < 0)
                    break;
                List<KeyValuePair<int, int>> box = boxes[widest];
                box.Sort((a, c) => (a.Key >> widestShift & 0xFF).CompareTo(c.Key >> widestShift & 0xFF));
                long total = 0, half = 0;
                foreach (var entry in box)
                    total += entry.Value;
                int split = 1;
                for (; split < box.Count - 1; split++)
                {
                    half += box[split - 1].Value;
                    if (half * 2 >= total)
                        break;
                }
                boxes[widest] = box.GetRange(0, split);
                boxes.Add(box.GetRange(split, box.Count - split));
            }
            return boxes.ConvertAll(box =>
            {
                long r = 0, g = 0, b = 0, n = 0;
                foreach (var entry in box)
                {
                    r += (entry.Key >> 16 & 0xFF) * (long)entry.Value;
                    g += (entry.Key >> 8 & 0xFF) * (long)entry.Value;
                    b += (entry.Key & 0xFF) * (long)entry.Value;
                    n += entry.Value;
                }
                return (int)(r / n << 16 | g / n << 8 | b / n);
            });
        }
    }
}
