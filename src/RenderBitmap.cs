/*
 * Draws an embedded bitmap resource as console text, scaled to at most 39 cells per side, with two
 * characters per cell. For each character it picks the foreground, background and shade that best
 * match the pixel among the 16 console colors.
 */
using System.Drawing;
using System.Linq;
using System;
using Console_Adventure.Properties;

namespace Console_Adventure
{
	class RenderBitmap
	{
		/// <summary>
		/// Indices are cast straight to ConsoleColor, so this order must follow that enum.
		/// </summary>
		static readonly int[] cColors =
		{
			0x000000, 0x000080, 0x008000, 0x008080,
			0x800000, 0x800080, 0x808000, 0xC0C0C0,
			0x808080, 0x0000FF, 0x00FF00, 0x00FFFF,
			0xFF0000, 0xFF00FF, 0xFFFF00, 0xFFFFFF
		};

		public static void ConsoleWritePixel(Color cValue)
		{
			Color[] cTable = cColors.Select(x => Color.FromArgb(x)).ToArray();
			char[] rList = new char[] { '░', '▒', '▓', '█' };
			int[] sList = new int[] { 0, 0, 4, int.MaxValue };

			for (int i = rList.Length; i > 0; i--)
			{
				for (int j = 0; j < cTable.Length; j++)
				{
					for (int k = 0; k < cTable.Length; k++)
					{
						// Shade level i weights the foreground i quarters and the background the
						// rest; at i=2, white over black gives 127 per channel.
						int R = (cTable[j].R * i + cTable[k].R * (rList.Length - i)) / rList.Length;
						int G = (cTable[j].G * i + cTable[k].G * (rList.Length - i)) / rList.Length;
						int B = (cTable[j].B * i + cTable[k].B * (rList.Length - i)) / rList.Length;
						int iScore = (cValue.R - R) * (cValue.R - R) + (cValue.G - G) * (cValue.G - G) + (cValue.B - B) * (cValue.B - B);
						// The ▒ and ▓ mixes count only within a squared distance of 50000, while ░
						// and █ always compete.
						if (1 < i && i < rList.Length && iScore > 50000)
						{
							continue;
						}
						// sList holds the foreground, background, shade level and best score; the
						// strict < keeps the first match on ties.
						if (iScore < sList[3])
						{
							sList[3] = iScore;
							sList[0] = j;
							sList[1] = k;
							sList[2] = i;
						}
					}
				}
			}

			Console.ForegroundColor = (ConsoleColor)sList[0];
			Console.BackgroundColor = (ConsoleColor)sList[1];
			Console.Write(rList[sList[2] - 1]);
		}
		public static int ConsoleWriteImage(string sourceFile)
		{
			Bitmap sMap = (Bitmap)Resources.ResourceManager.GetObject(sourceFile, Resources.Culture);
			int maxSize = 39;
			// For a 100×50 image the factor is min(0.39, 0.78), giving 39×19 cells and a
			// 78-pixel-wide resample, so each cell's two characters read adjacent pixels.
			decimal mapPower = Math.Min(decimal.Divide(maxSize, sMap.Width), decimal.Divide(maxSize, sMap.Height));
			
			Size drawSize = new Size((int)(sMap.Width * mapPower), (int)(sMap.Height * mapPower));
			
			Bitmap map = new Bitmap(sMap, drawSize.Width * 2, drawSize.Height );
			
			for (int y = 0; y < drawSize.Height; y++)
			{
				for (int x = 0; x < drawSize.Width; x++)
				{
					ConsoleWritePixel(map.GetPixel(x * 2, y));
					ConsoleWritePixel(map.GetPixel(x * 2 + 1, y));
				}
				Console.WriteLine();
			}
			Console.ResetColor();
			return 0;
		}
	}
}
