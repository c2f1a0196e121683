using System;
using System.Collections.Concurrent;

namespace com.minera.Mvvm.Utilities
{
    /// <summary>
    /// Holds one shared instance per type. The program's start registers the services and
    /// settings; every other part resolves them from any thread.
    /// </summary>
    public static class IoC
    {
        private static readonly ConcurrentDictionary<Type, object> _Instances = new ConcurrentDictionary<Type, object>();

        /// <summary>
        /// Registers the instance that Resolve of T returns from now on, replacing an earlier one.
        /// </summary>
        public static void Register<T>(T instance)
        {
            _Instances[typeof(T)] = instance;
        }

        public static T Resolve<T>()
        {
            object instance;
            if (!_Instances.TryGetValue(typeof(T), out instance))
            {
                throw new InvalidOperationException("No instance of " + typeof(T).FullName + " is registered.");
            }

            return (T)instance;
        }

        public static bool IsRegistred<T>()
        {
            return _Instances.ContainsKey(typeof(T));
        }
    }
}
