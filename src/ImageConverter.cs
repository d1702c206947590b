using System;
using System.Collections.Generic;
using System.Drawing;

using System.Runtime.InteropServices;
using System.Drawing.Imaging;

namespace IconDeveloper
{
	public static class ImageConverter
	{
		#region Windows API Stuff

		#region Reference Stuff (BITMAPINFO struct)

		[StructLayout(LayoutKind.Sequential)]
		public struct BITMAPINFO
		{
			public UInt32 biSize;
			public int biWidth;
			public int biHeight;
			public Int16 biPlanes;
			public Int16 biBitCount;
			public UInt32 biCompression;
			public UInt32 biSizeImage;
			public int biXPelsPerMeter;
			public int biYPelsPerMeter;
			public UInt32 biClrUsed;
			public UInt32 biClrImportant;
			/// <summary>
			/// The largest palette (256 entries, 8 bits) is marshalled inline after the header; the
			/// array must hold all 256.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
			public UInt32[] cols;
		}

		#endregion

		#region BLT Flags (makes things easier to fiddle with)

		public const int SRCCOPY = 0xCC0020;
		public const int SRCINVERT = 0x660046;
		public const int SRCAND = 0x8800C6;
		public const int SRCPAINT = 0xEE0086;

		public const UInt32 BI_RGB = 0;
		public const UInt32 DIB_RGB_COLORS = 0;

		#endregion

		#region API Functions

		[DllImport("coredll", SetLastError = true)]
		public static extern int GetObject(IntPtr hObj, int cb, byte[] objdata);

		[DllImport("gdi32.dll")]
		public static extern bool DeleteObject(IntPtr hObject);

		[DllImport("user32.dll")]
		public static extern IntPtr GetDC(IntPtr hwnd);

		[DllImport("gdi32.dll")]
		public static extern IntPtr CreateCompatibleDC(IntPtr hdc);

		[DllImport("user32.dll")]
		public static extern int ReleaseDC(IntPtr hwnd, IntPtr hdc);

		[DllImport("gdi32.dll")]
		public static extern int DeleteDC(IntPtr hdc);

		[DllImport("gdi32.dll")]
		public static extern IntPtr SelectObject(IntPtr hdc, IntPtr hgdiobj);

		[DllImport("gdi32.dll")]
		public static extern int BitBlt(IntPtr hdcDst, int xDst, int yDst, int w, int h, IntPtr hdcSrc, int xSrc, int ySrc, int rop);

		[DllImport("gdi32.dll")]
		public static extern IntPtr CreateDIBSection(IntPtr hdc, ref BITMAPINFO bmi, uint Usage, out IntPtr bits, IntPtr hSection, uint dwOffset);

		#endregion

		#endregion

		#region Quantization

		public static Bitmap Quantize(Bitmap source, int numBits)
		{
			return BltBitmap(source, 0, 0, source.Width, source.Height, (short)numBits);
		}
		private static Bitmap BltBitmap(Bitmap source, int srcX, int srcY, int width, int height, short numBits)
		{
			int iWidth = source.Width;
			int iHeight = source.Height;

			IntPtr pSrc = source.GetHbitmap();

			ImageConverter.BITMAPINFO myBmi = new ImageConverter.BITMAPINFO();
			// 40 is the byte size of the header fields above the palette array.
			myBmi.biSize = 40;
			myBmi.biWidth = iWidth;
			myBmi.biHeight = iHeight;
			myBmi.biPlanes = 1;
			myBmi.biBitCount = numBits;
			myBmi.biCompression = BI_RGB;
			// Rounds the width up to a multiple of 8 and divides by 8, so a 13x10 picture gives
			// (16*10)/8 = 20 bytes.
			myBmi.biSizeImage = ((uint)((iWidth + 7) & ~7) * (uint)iHeight) / 8;
			myBmi.biXPelsPerMeter = 1000000;
			myBmi.biYPelsPerMeter = 1000000;
			// 2 to the bit count: 8 bits gives 256 entries and 4 bits gives 16. Above 8 bits a DIB
			// has no palette, so 24 bits gives none.
			UInt32 clrUsed = numBits <= 8 ? (uint)Math.Pow(2, numBits) : 0;
			myBmi.biClrUsed = clrUsed;
			myBmi.biClrImportant = clrUsed;
			myBmi.cols = clrUsed > 0 ? ImageConverter.CreateColorPalette(source, clrUsed) : new UInt32[0];
			Array.Resize(ref myBmi.cols, 256);

			IntPtr pScreenDC = ImageConverter.GetDC(IntPtr.Zero);

			IntPtr m_New_Src_DC = ImageConverter.CreateCompatibleDC(pScreenDC);
			ImageConverter.SelectObject(m_New_Src_DC, pSrc);

			IntPtr pBits;
			// The new DIB owns its palette and pixel memory; BitBlt below maps each source pixel
			// onto that palette.
			IntPtr m_hBitmap_d = ImageConverter.CreateDIBSection(IntPtr.Zero, ref myBmi, ImageConverter.DIB_RGB_COLORS, out pBits, IntPtr.Zero, 0);
			IntPtr m_New_Dest_DC = ImageConverter.CreateCompatibleDC(pScreenDC);
			ImageConverter.SelectObject(m_New_Dest_DC, m_hBitmap_d);
			ImageConverter.BitBlt(m_New_Dest_DC, 0, 0, iWidth, iHeight, m_New_Src_DC, 0, 0, ImageConverter.SRCCOPY);

			// The managed Bitmap is made before the DIB and the device contexts are deleted, so
			// the GDI handles can be freed right after.
			Bitmap img = Bitmap.FromHbitmap(m_hBitmap_d);
			ImageConverter.DeleteDC(m_New_Src_DC);
			ImageConverter.DeleteDC(m_New_Dest_DC);
			ImageConverter.ReleaseDC(IntPtr.Zero, pScreenDC);
			ImageConverter.DeleteObject(pSrc);
			ImageConverter.DeleteObject(m_hBitmap_d);
			return img;
		}

		private static UInt32[] CreateColorPalette(Bitmap source, uint numColors)
		{
			Dictionary<int, List<Color>> hueToColorDict = CreateHueColorDictionary(source);
			List<int> hues = new List<int>(hueToColorDict.Keys);
			hues.Sort();

			Dictionary<int, List<Color>> fudgedHues = FudgeColors(hueToColorDict, ref hues, numColors);
			List<UInt32> colors = new List<uint>((int)numColors);

			foreach (int hue in hues)
			{
				colors.Add(AverageColors(fudgedHues[hue].ToArray()));
			}
			return colors.ToArray();
		}
		private static unsafe Dictionary<int, List<Color>> CreateHueColorDictionary(Bitmap source)
		{
			BitmapData sourceData = source.LockBits(new Rectangle(new Point(0, 0), source.Size),
				ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);

			Dictionary<int, List<Color>> hueToColorDict = new Dictionary<int, List<Color>>();

			try
			{
				byte* pPixel = (byte*)(void*)sourceData.Scan0;
				// The bits are locked as 32bpp ARGB whatever the source format, so each pixel is
				// one 4-byte ColorBgra.
				ColorBgra* pBgraPixel = (ColorBgra*)pPixel;

				for (int y = 0; y < sourceData.Height; y++)
				{
					for (int x = 0; x < sourceData.Width; x++)
					{
						Color c = pBgraPixel->ToColor();
						// GetHue returns 0 to 360, truncated here to whole degrees, so colours
						// differing only in saturation or brightness share a key.
						int hue = (int)c.GetHue();
						//If the 'hue-color-list' doesn't contain the 'hue'..
						if (!hueToColorDict.ContainsKey(hue))
						{
							//Add the [new] Hue to the dictionary
							hueToColorDict.Add(hue, new List<Color>());
						}
						if (!hueToColorDict[hue].Contains(c))
						{
							//Add the [new] Color to the corresponding Hue. No duplicates.
							hueToColorDict[hue].Add(c);
						}
						++pBgraPixel;
					}

					pPixel += sourceData.Stride;
					// Each row restarts from Scan0 plus whole strides so row padding is skipped.
					pBgraPixel = (ColorBgra*)pPixel;
				}
			}
			finally
			{
				source.UnlockBits(sourceData);
			}

			return hueToColorDict;
		}

		private static Dictionary<int, List<Color>> FudgeColors(Dictionary<int, List<Color>> hueToColorDict, ref List<int> hues, uint numColors)
		{
			Dictionary<int, List<Color>> pHueToColor = hueToColorDict;
			Dictionary<int, List<Color>> nHueToColor;
			// Pairwise passes run while there are more than twice the wanted hues; each pass
			// merges neighbours only when their gap is within 360 / count, e.g. 100 hues gives a
			// gap of 4. After a pass that merged nothing, the next one merges every pair.
			bool merged = true;
			while (hues.Count > numColors * 2)
			{
				nHueToColor = new Dictionary<int, List<Color>>();

				//For each hue to hue
				int reqHueSpace = merged ? (int)Math.Ceiling(360f / hues.Count) : 360;
				// Hues are taken in pairs (0,1), (2,3) and so on; with an odd count the last hue
				// is in no pair and is kept as it is.
				for (int i = 1; i < hues.Count; i += 2)
				{
					//Check to see if the colors can be fudged
					int dhues = hues[i] - hues[i - 1];
					if (dhues <= reqHueSpace)
					{
						List<Color> colors = new List<Color>();
						colors.AddRange(pHueToColor[hues[i - 1]]);
						colors.AddRange(pHueToColor[hues[i]]);

						// A merged pair is keyed by its integer midpoint, which can match another
						// key, so lists are appended instead of added twice.
						int hue = (hues[i] + hues[i - 1]) / 2;

						//Fudge that hue
						if (!nHueToColor.ContainsKey(hue))
						{
							nHueToColor.Add(hue, colors);
						}
						else
						{
							nHueToColor[hue].AddRange(colors);
						}
					}
					else
					{
						if (!nHueToColor.ContainsKey(hues[i]))
						{
							nHueToColor.Add(hues[i], pHueToColor[hues[i]]);
						}
						else
						{
							nHueToColor[hues[i]].AddRange(pHueToColor[hues[i]]);
						}

						if (!nHueToColor.ContainsKey(hues[i - 1]))
						{
							nHueToColor.Add(hues[i - 1], pHueToColor[hues[i - 1]]);
						}
						else
						{
							nHueToColor[hues[i - 1]].AddRange(pHueToColor[hues[i - 1]]);
						}
					}
				}
				if (hues.Count % 2 == 1)
				{
					nHueToColor.Add(hues[hues.Count - 1], pHueToColor[hues[hues.Count - 1]]);
				}
				merged = nHueToColor.Count < hues.Count;
				hues.Clear();
				// Keys come back in dictionary order, so they are sorted for the next pass to pair
				// neighbours.
				hues.AddRange(nHueToColor.Keys);
				hues.Sort();

				pHueToColor.Clear();
				pHueToColor = nHueToColor;
			}

			// The remaining excess is removed one merge at a time, each joining the two closest
			// hues in sorted order.
			if (hues.Count > numColors)
			{
				Dictionary<int, List<Color>> colorDict = new Dictionary<int, List<Color>>();

				int endRange = hues.Count - (int)numColors;
				for (int i = 0; i < endRange; i++)
				{
					List<int> remainingHues = new List<int>(pHueToColor.Keys);

					remainingHues.Sort();
					int[] closeHueIndex = GetTwoClosestHues(remainingHues.ToArray());
					List<Color> colors = new List<Color>(pHueToColor[remainingHues[closeHueIndex[0]]]);
					colors.AddRange(pHueToColor[remainingHues[closeHueIndex[1]]]);

					// The merged colours move to colorDict and both hues leave pHueToColor, so
					// later merges never reuse them.
					colorDict.Add(remainingHues[closeHueIndex[0]], colors);
					pHueToColor.Remove(remainingHues[closeHueIndex[0]]);
					pHueToColor.Remove(remainingHues[closeHueIndex[1]]);
				}
				foreach (int hue in pHueToColor.Keys)
				{
					if (!colorDict.ContainsKey(hue))
					{
						colorDict.Add(hue, pHueToColor[hue]);
					}
				}
				pHueToColor = colorDict;
				hues = new List<int>(pHueToColor.Keys);
			}

			// Short palettes are padded in the order white, black, transparent, repeated until the
			// count is reached.
			while (hues.Count < numColors)
			{
				AddHue(hues, pHueToColor, Color.White);
				if (hues.Count >= numColors) { break; }
				AddHue(hues, pHueToColor, Color.Black);
				if (hues.Count >= numColors) { break; }
				AddHue(hues, pHueToColor, Color.Transparent);
				if (hues.Count >= numColors) { break; }
			}
			return pHueToColor;
		}
		private static void AddHue(List<int> hues, Dictionary<int, List<Color>> srcDict, Color hueToAdd)
		{
			int newHue = (int)hueToAdd.GetHue();
			// White, black and transparent all have hue 0, so a clash falls back to a random key
			// that only needs to be unused.
			while (hues.Contains(newHue))
			{
				newHue = new Random().Next(0, int.MaxValue);
			}
			hues.Add(newHue);
			srcDict.Add(newHue, new List<Color>(new Color[] { hueToAdd }));
		}

		private static int[] GetTwoClosestHues(int[] hues)
		{
			Dictionary<int, int> hueDiffToFirstIndex = new Dictionary<int, int>();
			for (int i = 0; i < hues.Length - 1; i++)
			{
				// Differences are taken on the sorted array, so they are never negative; only the
				// first index for each difference is kept, so ties go to the lowest hues.
				int diff = hues[i + 1] - hues[i];

				if (!hueDiffToFirstIndex.ContainsKey(diff))
				{
					hueDiffToFirstIndex.Add(diff, i);
				}
			}

			List<int> diffs = new List<int>(hueDiffToFirstIndex.Keys);
			diffs.Sort();
			//Each difference corresponds to the FIRST index number. However to return this I will be
			//outputting the FIRST INDEX NUMBER + 1, as the second color involved in the difference.
			int firstIndex = hueDiffToFirstIndex[diffs[0]];
			return new int[] { firstIndex, firstIndex + 1 };
		}
		/// <summary>
		/// Alpha is not averaged; every palette entry comes out opaque.
		/// </summary>
		private static UInt32 AverageColors(Color[] colors)
		{
			int totalB = 0;
			int totalG = 0;
			int totalR = 0;
			foreach (Color c in colors)
			{
				totalB += c.B;
				totalG += c.G;
				totalR += c.R;
			}
			int aR = totalR / colors.Length;
			int aG = totalG / colors.Length;
			int aB = totalB / colors.Length;

			if (aB > 255) { aB = 255; }
			if (aG > 255) { aG = 255; }
			if (aR > 255) { aR = 255; }

			return (UInt32)Color.FromArgb(aR, aG, aB).ToArgb();
		}
		#endregion
	}
}
