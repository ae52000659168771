/*
 * Arc direction: Trigo at zero, CW at one.
 */
namespace ValvoNia.Cad.Geometry
{
    public enum ArcOrientation
    {
        Trigo = 0,
        CW = 1
    }
}
