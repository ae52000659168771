/*
 * Offers three marking options, and None is the zero value, so it is the default.
 */
using System;

namespace Jalvavel.Interfaces.WA.DraneRa.Export
{
    [Serializable]
    public enum Mark
    {
        None,
        Signomark,
        Signoscript
    }
}
