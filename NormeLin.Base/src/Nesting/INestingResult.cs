/*
 * Exposes the NestingType of a nesting result, read-only.
 */
using ValvoNia.Base.Enums;

namespace NormeLin.Base.Nesting
{
    public interface INestingResult
    {
        NestingType NestingType { get; }
    }
}
