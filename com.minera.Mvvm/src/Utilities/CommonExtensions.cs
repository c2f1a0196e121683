/*
 * Extension helpers. One appends items to an ObservableCollection one at a time, raising a change
 * event for each item. The other checks that an index lies between 0 and Count - 1.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace com.minera.Mvvm.Utilities
{
    public static class CommonExtensions
    {
        public static void AddRange<T>(this ObservableCollection<T> list, IEnumerable<T> data)
        {
            foreach (var item in data)
            {
                list.Add(item);
            }
        }

        public static bool IsIndexValid(this ICollection collection, int index)
        {
            if (index < collection.Count && index >= 0)
            {
                return true;
            }
            return false;
        }
    }
}
