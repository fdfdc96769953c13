/*
 * String helpers that cut text at ordinal markers and return an empty string whenever a marker is
 * missing, plus a thin wrapper over Path.Combine.
 */
using System;
using System.IO;

namespace IXVEVO.Displays.Utilities
{
    public static class StringOperator
    {
        private const int INVALID = -1;

        public static string CreatePath(params string[] paths) => Path.Combine(paths);
        /// <summary>
        /// Text between the first a and the first b. For "x[ab]y" with "[" and "]", posA 1 gives
        /// start 2 and posB is 4, so the result is "ab". Empty when b starts before a ends.
        /// </summary>
        public static string Between(this string value, string a, string b)
        {
            var posA = value.IndexOf(a, StringComparison.Ordinal);
            var posB = value.IndexOf(b, StringComparison.Ordinal);
            if (posA == INVALID) return "";
            if (posB == INVALID) return "";
            var adjustedPosA = posA + a.Length;
            if (adjustedPosA >= posB) return "";
            return value.Substring(adjustedPosA, posB - adjustedPosA);
        }

        public static string Before(this string value, string a)
        {
            var posA = value.IndexOf(a, StringComparison.Ordinal);
            if (posA == INVALID) return "";
            return value.Substring(0, posA);
        }

        /// <summary>
        /// Uses the last occurrence of a, so "a.b.c".After(".") is "c"; a marker at the very end
        /// gives an empty string.
        /// </summary>
        public static string After(this string value, string a)
        {
            var posA = value.LastIndexOf(a, StringComparison.Ordinal);
            if (posA == INVALID) return "";
            var adjustedPosA = posA + a.Length;
            return adjustedPosA >= value.Length ? "" : value.Substring(adjustedPosA);
        }
    }
}
