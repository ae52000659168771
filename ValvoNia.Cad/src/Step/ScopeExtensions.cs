using System;

namespace ValvoNia.Cad.Step
{
    /// <summary>
    /// Also runs an action on a value and hands the same value back, so a list can be filled where
    /// it is built.
    /// </summary>
    internal static class ScopeExtensions
    {
        public static T Also<T>(this T value, Action<T> action)
        {
            action(value);
            return value;
        }
    }
}
