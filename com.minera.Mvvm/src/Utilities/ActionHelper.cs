/*
 * Runs an action only when it is non-null and reports whether it ran; any exception from the
 * action propagates.
 */
using System;

namespace com.minera.Mvvm.Utilities
{
    public class ActionHelper
    {
        public static bool ExecuteAction(Action action)
        {
            if (action != null)
            {
                action();
                return true;
            }

            return false;
        }
    }
}
