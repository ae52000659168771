// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    /// <summary>The parameter domain and the first derivative that the stand-in's curve maths share.</summary>
    internal interface IParametricCurve
    {
        double DomainLow { get; }

        double DomainHigh { get; }

        Vector3D DerivativeAt(double t);
    }
}
