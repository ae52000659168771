/*
 * Kinds of Tekla import error. Unknown, not None, is zero, so an unset field reads Unknown.
 */
using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Tekla.Import
{
    public enum ErrorType
    {
        Unknown,
        None,
        ProfileHeight,
        ProfileWidth,
        ProfileItemLength,
        ProfileItemWidth,
        ProfileName,
        ProfileType,
        Hole,
        Position,
        Geometry,
        Exception
    }
}
