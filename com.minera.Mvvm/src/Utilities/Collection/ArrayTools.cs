using System;
using System.Collections.Generic;

namespace com.minera.Mvvm.Utilities.Collection
{
    public static class ArrayTools
    {
        private static readonly Random _Random = new Random();

        /// <summary>
        /// Puts the items of the list in random order, in place (Fisher-Yates).
        /// </summary>
        public static void Shuffle<T>(this IList<T> list)
        {
            lock (_Random)
            {
                for (int i = list.Count - 1; i > 0; i--)
                {
                    int j = _Random.Next(i + 1);
                    T item = list[i];
                    list[i] = list[j];
                    list[j] = item;
                }
            }
        }
    }
}
