using System;

namespace Jalvavel.RabbitMQ.Config
{
    /// <summary>
    /// TrUi, which BaseConfig hands as the module name when the broker cannot be reached; no part holds it and its
    /// caller does not show what it computes. The class name is chosen.
    /// </summary>
    internal static class BoolExtensions
    {
        internal static string TrUi(this bool value)
        {
            throw new NotSupportedException("BoolExtensions.TrUi: its body did not come with the commit");
        }
    }
}
