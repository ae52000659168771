/*
 * Rotation choices whose default value, zero, is Quarter rather than None.
 */
namespace Jalvavel.Solrozo.Base.Enums
{
    public enum RotationAuthorization 
    {
        None = 2,

        Quarter = 0,

        Half = 1,

        Any = 3
    }
}
