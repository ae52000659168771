/*
 * Fixes both destination type arguments of the three-argument IdResolver to one reference type.
 */
using AutoMapper;


namespace GarteVia.Core.SqlData.Mappers
{
    public sealed class IdResolver<TSource, TDestMember> : IdResolver<TSource, TDestMember, TDestMember>
        where TDestMember : class
    {
    }
}
