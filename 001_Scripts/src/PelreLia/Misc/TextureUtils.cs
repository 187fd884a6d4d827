/*
 * Builds RGBA32 textures from packed pixel ints, a solid colour or a bordered box, copies textures
 * and writes them as PNG. Pixel ints are packed as 0xRRGGBBAA with red in the top byte, and arrays
 * follow SetPixels32 order, row by row from the bottom.
 */
using UnityEngine;
using System.IO;

namespace PelreLia
{

    public static class TextureUtils
    {

        private static Texture2D CreateTexture2D(int width, int height)
        {
            // Textures get linear set to false when UnityUtils.versionInt is at least v2018_1 and
            // true before, which changes whether their colour data is treated as sRGB.
            bool createsLiveUpdates = (UnityUtils.versionInt >= UnityUtils.v2018_1);

            Texture2D texture = new Texture2D(width, height, TextureFormat.RGBA32, false, !createsLiveUpdates);
            return texture;
        }

        public static Texture2D CreateTexture2D(int width, int height, int[] rgbaPixels, bool reverse = false)
        {
            Texture2D texture = CreateTexture2D(width, height);

            Color32[] colors = new Color32[rgbaPixels.Length];
            if (!reverse)
            {
                for (int i = 0; i < rgbaPixels.Length; i++)
                {
                    // The long mask makes the top byte come out as 0–255 even when the int is
                    // negative; e.g. 0xFF8000FF gives r 255, g 128, b 0, a 255.
                    byte r = (byte)((rgbaPixels[i] & 0xFF000000L) >> 24);
                    byte g = (byte)((rgbaPixels[i] & 0x00FF0000) >> 16);
                    byte b = (byte)((rgbaPixels[i] & 0x0000FF00) >> 8);
                    byte a = (byte)(rgbaPixels[i] & 0x000000FF);
                    colors[i] = new Color32(r, g, b, a);
                }
            }
            else
            {
                // Reverse copies source rows last to first, flipping the image vertically: after
                // reading one row dp1 sits at its end, so subtracting two widths reaches the row
                // above; width 4, height 3 reads 8–11, 4–7, then 0–3.
                int dp1 = (height - 1) * width;
                int dp2 = 0;
                for (int h = height - 1; h >= 0; h--)
                {
                    for (int w = 0; w < width; w++)
                    {
                        byte r = (byte)((rgbaPixels[dp1] & 0xFF000000L) >> 24);
                        byte g = (byte)((rgbaPixels[dp1] & 0x00FF0000) >> 16);
                        byte b = (byte)((rgbaPixels[dp1] & 0x0000FF00) >> 8);
                        byte a = (byte)(rgbaPixels[dp1++] & 0x000000FF);
                        colors[dp2++] = new Color32(r, g, b, a);
                    }

                    dp1 -= width * 2;
                }
            }
            texture.SetPixels32(colors);
            texture.filterMode = FilterMode.Point;
            texture.Apply(false);
            texture.hideFlags = HideFlags.DontSave;

            return texture;
        }

        /// <summary>
        /// Rewrites pixels in place: exact matches of backColor become 0, fully transparent, and
        /// every other pixel keeps its RGB but gets an alpha from its brightness, discarding its
        /// old alpha.
        /// </summary>
        public static void MakePixelsTransparent(int backColor, int[] rgbaPixels, bool oneMinus)
        {
            for (int i = 0; i < rgbaPixels.Length; i++)
            {
                if (rgbaPixels[i] == backColor)
                {
                    rgbaPixels[i] = 0;
                    continue;
                }

                byte r = (byte)((rgbaPixels[i] & 0xFF000000L) >> 24);
                byte g = (byte)((rgbaPixels[i] & 0x00FF0000) >> 16);
                byte b = (byte)((rgbaPixels[i] & 0x0000FF00) >> 8);
                Color color = new Color32(r, g, b, 255);
                // l is the gamma-space grayscale scaled to 0–255; white gives l 255, so alpha is
                // 255 (capped from 289) normally and 64 with oneMinus, while black gives 34 or
                // 255.
                byte l = (byte)(255.0f * color.gamma.grayscale);
                byte a = (byte)Mathf.Min(255, oneMinus ? (255 - l + 64) : (l + 34));
                // Shifting a byte of 128 or more into the top byte gives a negative int, which
                // still holds the intended bit pattern.
                rgbaPixels[i] = (r << 24) | (g << 16) | (b << 8) | a;
            }
        }

        /// <summary>
        /// Fills every pixel with one colour; the filter mode is left at the texture default.
        /// </summary>
        public static Texture2D CreateColorTexture(int width, int height, Color color)
        {
            Texture2D texture = CreateTexture2D(width, height);

            Color32[] pixels = new Color32[width * height];
            for (int i = 0; i < pixels.Length; i++)
            {
                pixels[i] = color;
            }
            texture.SetPixels32(pixels);
            texture.Apply(false);
            texture.hideFlags = HideFlags.DontSave;

            return texture;
        }

        public static Texture2D CreateBoxTexture(int width, int height, Color backColor, Color borderColor, bool roundBorders = false, int borderSize = 1)
        {
            Texture2D texture = CreateTexture2D(width, height);

            Color32[] pixels = new Color32[width * height];
            int offset = 0;

            // Rows are written in array order: borderSize full border rows, middle rows with
            // borderSize border pixels on each side and backColor between, then borderSize border
            // rows; e.g. 4×4 with border 1 leaves a 2×2 backColor centre.
            for (int i = 0; i < borderSize; i++)
            {
                for (int x = 0; x < width; x++)
                {
                    pixels[offset++] = borderColor;
                }
            }

            for (int y = borderSize; y < height - borderSize; y++)
            {
                for (int x = 0; x < borderSize; x++)
                {
                    pixels[offset++] = borderColor;
                }

                for (int x = borderSize; x < width - borderSize; x++)
                {
                    pixels[offset++] = backColor;
                }

                for (int x = 0; x < borderSize; x++)
                {
                    pixels[offset++] = borderColor;
                }
            }

            for (int i = 0; i < borderSize; i++)
            {
                for (int x = 0; x < width; x++)
                {
                    pixels[offset++] = borderColor;
                }
            }

            // Rounding touches only the two outermost rows and columns at each corner, whatever
            // borderSize is: the corner becomes clear, its two edge neighbours c1 and its diagonal
            // neighbour c2, so width and height must be at least 2.
            if (roundBorders)
            {
                Color32 c1 = ColorUtils.CreateColor(borderColor, 0.7f);
                Color32 c2 = ColorUtils.CreateColor(borderColor, 0.4f);

                int j = 0;
                pixels[j + 0] = Color.clear;
                pixels[j + 1] = c1;
                j += width - 1;
                pixels[j + 0] = Color.clear;
                pixels[j - 1] = c1;

                j = width;
                pixels[j + 0] = c1;
                pixels[j + 1] = c2;
                j += width - 1;
                pixels[j + 0] = c1;
                pixels[j - 1] = c2;

                j = (height - 1) * width;
                pixels[j + 0] = Color.clear;
                pixels[j + 1] = c1;
                j += width - 1;
                pixels[j + 0] = Color.clear;
                pixels[j - 1] = c1;

                j = (height - 2) * width;
                pixels[j + 0] = c1;
                pixels[j + 1] = c2;
                j += width - 1;
                pixels[j + 0] = c1;
                pixels[j - 1] = c2;
            }

            texture.SetPixels32(pixels);
            texture.filterMode = FilterMode.Point;
            texture.Apply(false);
            texture.hideFlags = HideFlags.DontSave;

            return texture;
        }

        /// <summary>
        /// Create a copy of a texture.
        /// </summary>
        public static Texture2D CreateCopy(Texture2D source)
        {
            // The copy is always RGBA32 without mipmaps whatever the source format, and
            // GetPixels32 needs a readable source texture.
            Texture2D copy = CreateTexture2D(source.width, source.height);
            Color32[] colors = source.GetPixels32();
            copy.SetPixels32(colors);
            copy.filterMode = source.filterMode;
            copy.Apply(false);
            copy.hideFlags = HideFlags.DontSave;
            return copy;
        }

        /// <summary>
        /// Save a texture as PNG.
        /// E.g. SaveTextureAsFile(texture, Application.dataPath + "/../MyTexture.png");
        /// </summary>
        public static void SaveTextureAsFile(Texture2D texture, string filePath)
        {
            byte[] bytes = texture.EncodeToPNG();
            // File.WriteAllBytes replaces any existing file at filePath.
            File.WriteAllBytes(filePath, bytes);
        }

        /// <summary>
        /// Save a texture as PNG.
        /// E.g. SaveTextureAsAsset(texture, "/PelreLia/Resources/MyTexture.png");
        /// </summary>
        public static void SaveTextureAsAsset(Texture2D texture, string assetPath)
        {
            // assetPath is appended to Application.dataPath after a slash, so in the editor it is
            // relative to the project's Assets folder.
            SaveTextureAsFile(texture, Application.dataPath + "/" + assetPath);
        }

    }

}
