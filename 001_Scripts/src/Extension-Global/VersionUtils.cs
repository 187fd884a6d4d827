/*
 * Converts dotted version strings into single comparable integers.
 */
using System;

namespace PelreLia
{
    public static class VersionUtils
    {
        public static int[] VersionStringToNumbers(string version)
        {
            // Removes every b and splits on dots. Parts that are absent or fail to parse stay 0,
            // so 2019.1.0f1 gives 2019, 1, 0.
            var items = version.Replace("b", "").Split("."[0]);
            int[] values = new int[3];
            for (int i = 0; i < values.Length; i++)
            {
                try
                {
                    values[i] = i < items.Length ? Convert.ToInt32(items[i]) : 0;
                }
                catch { }
            }
            return values;

        }

        public static int VersionStringToInt(string version)
        {
            var values = VersionStringToNumbers(version);
            return VersionNumbersToInt(values[0], values[1], values[2]);
        }

        public static int VersionNumbersToInt(int major, int minor, int fix)
        {
            // Uses weights of 1000, 100 and 1, so version 1.0 becomes 1000.
            return major * 1000 + minor * 100 + fix;
        }

        public static int v10Int = VersionStringToInt("1.0");
    }
}
