using System;

namespace Evtedor.Utils
{
    /// <summary>
    /// Lookups in the defs' level and reward tables.
    /// </summary>
    public static class ArrayExtensions
    {
        /// <summary>
        /// The item at the index, or the last one past the end: 5 in a table of 3 gives the third.
        /// </summary>
        public static T GetByIndexOrLast<T>(this T[] array, int index)
        {
            return array[Math.Min(index, array.Length - 1)];
        }
    }
}
