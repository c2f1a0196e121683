/*
 * Defines a read-only selection that can be enumerated, counted, indexed by position and tested
 * for membership, and that raises an event when it changes.
 */
namespace com.minera.Mvvm.Interfaces
{
    using System;
    using System.Collections;

    public delegate void SelectionChangedEventHandler(object sender, EventArgs e);

    public interface ISelectionManager : IEnumerable
    {
        event SelectionChangedEventHandler SelectionChanged;

        bool HasSelection { get; }

        int SelectionCount { get; }

        Object this[int pos] { get; }

        bool Contains(Object obj);
    }
}
