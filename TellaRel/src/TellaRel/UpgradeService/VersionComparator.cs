/*
 * Orders two version strings, returning -1, 0 or 1 like a comparer. Each string must be non-empty
 * and match one of two layouts. GetFormatOrder picks the layout and the matching CompareForFormat
 * method compares the strings, while any other string throws.
 */
using System;
using System.Text.RegularExpressions;

namespace TellaRel.UpgradeService
{
    public class VersionComparator
    {
        public static int Compare(string versionOne, string versionTwo)
        {
            if (string.IsNullOrEmpty(versionOne))
            {
                throw new ArgumentNullException("versionOne");
            }

            if (string.IsNullOrEmpty(versionTwo))
            {
                throw new ArgumentNullException("versionTwo");
            }

            int versionOneFormat = GetFormatOrder(versionOne);
            int versionTwoFormat = GetFormatOrder(versionTwo);
            // Across layouts, any layout-1 version ranks below any layout-2 version, whatever the
            // numbers.
            if (versionOneFormat != versionTwoFormat)
            {
                if (versionOneFormat < versionTwoFormat)
                {
                    return -1;
                }
                return 1;
            }

            if (versionOneFormat == 1)
            {
                return CompareForFormat1(versionOne, versionTwo);
            }

            if (versionOneFormat == 2)
            {
                return CompareForFormat2(versionOne, versionTwo);
            }

            throw new Exception("意外的版本号格式");
        }

        private static int GetFormatOrder(string versionNo)
        {
            // Layout 1 is V, two digits, four digits not starting with 0, then three two-digit
            // groups, as in V10.2000.01.01.01. Layout 2 is V, two digits, two numbers of any
            // length, then eight digits not starting with 0.
            string pattern1 = @"V[0-9]{2}\.[1-9][0-9]{3}\.[0-9]{2}\.[0-9]{2}\.[0-9]{2}$";
            string pattern2 = @"V[0-9]{2}\.[0-9]+\.[0-9]+\.[1-9][0-9]{7}$";

            if (Regex.IsMatch(versionNo, pattern1))
            {
                return 1;
            }

            if (Regex.IsMatch(versionNo, pattern2))
            {
                return 2;
            }

            throw new Exception("意外的版本号格式");
        }

        private static int CompareForFormat1(string versionOne, string versionTwo)
        {
            // Every group in layout 1 has a fixed width, so joining the digits keeps field order:
            // V10.2000.01.01.01 gives 102000010101, which is below 102000010201 from
            // V10.2000.01.02.01, so the result is -1.
            long _versionOne = long.Parse(versionOne.ToUpper().Replace("V", "").Replace(".", ""));
            long _versionTwo = long.Parse(versionTwo.ToUpper().Replace("V", "").Replace(".", ""));

            if (_versionOne < _versionTwo)
            {
                return -1;
            }

            if (_versionOne == _versionTwo)
            {
                return 0;
            }

            return 1;
        }

        private static int CompareForFormat2(string versionOne, string versionTwo)
        {
            versionOne = versionOne.ToUpper().Replace("V", "");
            versionTwo = versionTwo.ToUpper().Replace("V", "");
            string[] part1 = versionOne.Split('.');
            string[] part2 = versionTwo.Split('.');
            // Only the first three parts are compared: the leading two digits and the two
            // free-width numbers. The eight-digit last part is ignored, so versions differing only
            // there return 0. V10.3.12.12345678 against V10.3.9.12345678 returns 1, since 12 beats
            // 9 as a number though not as text.
            for (int pos = 0; pos < 3; pos++)
            {
                int v1Part = int.Parse(part1[pos]);
                int v2Part = int.Parse(part2[pos]);
                if (v1Part < v2Part)
                {
                    return -1;
                }
                if (v1Part > v2Part)
                {
                    return 1;
                }
            }
            return 0;
        }
    }
}
