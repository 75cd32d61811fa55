/*
 * Orders strings naturally: digit runs compare by numeric value and other runs by culture-aware
 * string comparison, so "file9" sorts before "file10". Compare cuts both strings into runs in step
 * and returns at the first pair of runs that differs.
 */
using System;

namespace rucksack
{
    public class StringLogicalComparer
    {
        /// <summary>
        /// Null sorts before any string and empty before any non-empty one; two nulls or two
        /// empties compare equal.
        /// </summary>
        public static int Compare(string x, string y)
        {
            string s1 = x;
            string s2 = y;
            //null check
            if (s1 == null && s2 == null)
            {
                return 0;
            }
            else if (s1 == null)
            {
                return -1;
            }
            else if (s2 == null)
            {
                return 1;
            }

            //Quick Equal String
            if (s1.Equals("") && s2.Equals(""))
            {
                return 0;
            }
            else if (s1.Equals(""))
            {
                return -1;
            }
            else if (s2.Equals(""))
            {
                return 1;
            }

            int len1 = s1.Length;
            int len2 = s2.Length;
            int marker1 = 0;
            int marker2 = 0;

            // Walk through two the strings with two markers.
            while (marker1 < len1 && marker2 < len2)
            {
                // Each pass cuts one run from each string independently. The first character is
                // always taken, then following characters while their digit-ness matches that
                // first one.
                char ch1 = s1[marker1];
                char ch2 = s2[marker2];

                // Some buffers we can build up characters in for each chunk.
                char[] space1 = new char[len1];
                int loc1 = 0;
                char[] space2 = new char[len2];
                int loc2 = 0;

                // Walk through all following characters that are digits or
                // characters in BOTH strings starting at the appropriate marker.
                // Collect char arrays.
                do
                {
                    space1[loc1++] = ch1;
                    marker1++;

                    if (marker1 < len1)
                    {
                        ch1 = s1[marker1];
                    }
                    else
                    {
                        break;
                    }
                } while (char.IsDigit(ch1) == char.IsDigit(space1[0]));

                do
                {
                    space2[loc2++] = ch2;
                    marker2++;

                    if (marker2 < len2)
                    {
                        ch2 = s2[marker2];
                    }
                    else
                    {
                        break;
                    }
                } while (char.IsDigit(ch2) == char.IsDigit(space2[0]));

                // If we have collected numbers, compare them numerically.
                // Otherwise, if we have strings, compare them alphabetically.
                string str1 = new string(space1);
                string str2 = new string(space2);

                int result;

                // A digit run set against a non-digit run fails this test and is compared as text.
                if (char.IsDigit(space1[0]) && char.IsDigit(space2[0]))
                {
                    // Leading zeros are dropped, then the longer digit run is the larger; equal
                    // lengths fall back to ordinal order. Example: "10" against "9" has lengths 2
                    // and 1, giving 1, while "007" against "7" trims to "7" on both sides and
                    // ties.
                    string thisNumericChunk = new string(space1, 0, loc1).TrimStart('0');
                    string thatNumericChunk = new string(space2, 0, loc2).TrimStart('0');
                    result = thisNumericChunk.Length != thatNumericChunk.Length
                        ? thisNumericChunk.Length.CompareTo(thatNumericChunk.Length)
                        : Math.Sign(string.CompareOrdinal(thisNumericChunk, thatNumericChunk));
                }
                else
                {
                    result = (str1.CompareTo(str2));
                }

                if (0 != result)
                {
                    return result;
                }
            }
            // Reached only when every run pair tied, so the longer string sorts later: "007"
            // against "7" returns 3 - 1 = 2.
            return len1 - len2;
        }
    }
}
