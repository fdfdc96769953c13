/*
 * Combines path parts and cuts text around markers found by ordinal search. Each cutting method
 * returns an empty string when a marker is missing or nothing lies in the span.
 */
using System.IO;
namespace IXVEVO.Displays.Utilities
{
    public static class StringOperator
    {
        const int INVALID = -1;
        public static string CreatePath(params string[] paths)
        {
            return Path.Combine(paths);
        }


        /// <summary>
        /// Both markers are searched from the start. For example, "x[ab]y" with "[" and "]" gives
        /// posA 1, adjustedPosA 2 and posB 4, so the result is "ab"; if b comes before the end of
        /// a, the result is empty.
        /// </summary>
        public static string Between(this string value, string a, string b)
        {
            int posA = value.IndexOf(a, System.StringComparison.Ordinal);
            int posB = value.IndexOf(b, System.StringComparison.Ordinal);
            if (posA == INVALID)
            {
                return "";
            }
            if (posB == INVALID)
            {
                return "";
            }
            int adjustedPosA = posA + a.Length;
            if (adjustedPosA >= posB)
            {
                return "";
            }
            return value.Substring(adjustedPosA, posB - adjustedPosA);
        }

        /// <summary>
        /// Cuts at the first occurrence, so a marker at index 0 yields an empty string.
        /// </summary>
        public static string Before(this string value, string a)
        {
            int posA = value.IndexOf(a, System.StringComparison.Ordinal);
            if (posA == INVALID)
            {
                return "";
            }
            return value.Substring(0, posA);
        }

        /// <summary>
        /// Uses the last occurrence of the marker, so "a.b.c" with "." gives "c", and a marker
        /// ending the text gives an empty string.
        /// </summary>
        public static string After(this string value, string a)
        {
            int posA = value.LastIndexOf(a, System.StringComparison.Ordinal);
            if (posA == INVALID)
            {
                return "";
            }
            int adjustedPosA = posA + a.Length;
            if (adjustedPosA >= value.Length)
            {
                return "";
            }
            return value.Substring(adjustedPosA);
        }
    }
}
