using System;

namespace com.ootii.Collections
{
    /// <summary>
    /// Helpers for plain arrays that keep their length fixed, so removal builds a new array and
    /// hands it back through the ref parameter.
    /// </summary>
    public static class ArrayExt
    {
        /// <summary>
        /// Removes a value from the given array
        /// </summary>
        /// <typeparam name="T">Type of the array objects to use</typeparam>
        /// <param name="rSource">Source array we are will be directly modifying</param>
        /// <param name="rIndex">Index of the value to remove</param>
        public static void RemoveAt<T>(ref T[] rSource, int rIndex)
        {
            // An empty array or an out-of-range index leaves the caller's reference untouched; no
            // exception is thrown.
            if (rSource.Length == 0) { return; }
            if (rIndex < 0 || rIndex >= rSource.Length) { return; }

            T[] lDest = new T[rSource.Length - 1];

            if (rIndex > 0) { Array.Copy(rSource, 0, lDest, 0, rIndex); }
            // The tail after rIndex shifts down by one, e.g. length 5, index 1 copies elements
            // 2..4 into slots 1..3.
            if (rIndex < rSource.Length - 1) { Array.Copy(rSource, rIndex + 1, lDest, rIndex, rSource.Length - rIndex - 1); }

            rSource = lDest;
        }

        /// <summary>
        /// Sorts the given array
        /// </summary>
        /// <typeparam name="T">Type of the array objects to use</typeparam>
        public static void Sort<T>(this T[] rSource, Comparison<T> rComparison)
        {
            if (rSource.Length <= 1) { return; }

            Array.Sort(rSource, rComparison);
        }

        /// <summary>
        /// Determines if a given value is in the array
        /// </summary>
        public static bool Contains<T>(this T[] rArray, T rValue)
        {
            // Null elements and a null value compare without throwing.
            return Array.Exists(rArray, item => Equals(item, rValue));
        }
    }
}
