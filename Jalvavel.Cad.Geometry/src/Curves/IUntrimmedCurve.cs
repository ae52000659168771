using System;

namespace Jalvavel.Cad.Geometry.Curves
{
    /// <summary>
    /// A curve that trimmed curves can be cut from (their BasisCurve).
    /// </summary>
    public interface IUntrimmedCurve : ICurve, ICloneable
    {
    }
}
