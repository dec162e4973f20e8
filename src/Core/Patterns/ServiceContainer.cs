/*
 * Static registry mapping a type to a lazily created instance. Register replaces any earlier
 * factory for the same type; Resolve runs the factory on its first request, returns that same
 * instance afterwards, and throws when nothing is registered.
 */
using System;
using System.Collections.Generic;

namespace Calnotor.Core.Patterns
{
    public class ServiceContainer
    {
        private static readonly Dictionary<Type, Lazy<object>> services = new Dictionary<Type, Lazy<object>>();

        public ServiceContainer() { }

        public static void Register<T>(Func<T> function) {
            services[typeof (T)] = new Lazy<object> (()=>function ());
        }

        public static T Resolve<T>() {
            return (T) Resolve (typeof (T));
        }

        public static object Resolve(Type type) {
            Lazy<object> service;
            if (services.TryGetValue(type, out service)) {
                return service.Value;
            }
            throw new Exception("Service not found");
        }
    }
}
