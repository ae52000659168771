/*
 * Two positions a CAD solid can take, fixed as 0 and 1.
 */
namespace Jalvavel.Graphics
{
    public enum CadSolidPosition {
        Default = 0,
        Cam3DPosition = 1
    }
}
