/*
 * Offers three rotation choices, and None is the zero value, so an unset field holds None.
 */
using System;

namespace Jalvavel.Interfaces.WA.DraneRa.Export
{
    [Serializable]
    public enum Rotation
    {
        None,
        Positif90,
        Negatif90
    }
}
