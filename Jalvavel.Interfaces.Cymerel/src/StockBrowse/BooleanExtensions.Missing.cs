using System;

namespace ValvoNia.Base.Extensions
{
    /// <summary>
    /// The bool extension StockBrowseAsImport disposes its web caller with (<c>entryPoint.IsNotNull().IfTrue(() => ...)</c>);
    /// 108's extensions of this version do not hold it: it runs the action when the value is true.
    /// </summary>
    internal static class BooleanExtensions
    {
        internal static void IfTrue(this bool value, Action action)
        {
            if (value)
                action();
        }
    }
}
