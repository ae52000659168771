/*
 * Builds child lists and converts update payloads. AddDetails turns a set of ids into detail
 * objects through a caller-supplied factory, and MapUpdateIdDto uses AutoMapper to convert each
 * payload's Data while keeping its Id.
 */
namespace GarteVia.Core.SqlData.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using global::ZalneBex.Core;
using global::GarteVia.Core.SqlData.Endpoints.UpdateByIds;



public static class MappingExtensions
{
    public static IReadOnlyList<TDetail>? AddDetails<TMaster, TDetail>(this TMaster master, IEnumerable<int>? detailIdList, Func<TMaster, int, TDetail> func)
    {
        // A null master yields null rather than an empty list.
        if (master == null) return null;

        List<TDetail>? list = null;
        // Duplicate ids are dropped first, so func runs once per distinct id; a null or empty id
        // list returns null, not an empty list.
        if (detailIdList!=null)
            foreach (int id in detailIdList.ToHashSet())
            {
                if (list == null) list = new List<TDetail>();
                var item = func(master, id);
                list.Add(item);
            }
        return list;
    }

    public static IReadOnlyList<UpdateIdDto<TDest>> MapUpdateIdDto<TDest, Tsource>(this AutoMapper.IMapper mapper,
        IEnumerable<UpdateIdDto<Tsource>> source)
                    where TDest : IUpdateIdData, new()
                    where Tsource : IUpdateIdData, new()
    {
        if (mapper == null)
            throw new ArgumentNullException(nameof(mapper));
        if (source == null)
            throw new ArgumentNullException(nameof(source));

        var result = new List<UpdateIdDto<TDest>>();
        foreach (var item in source)
        {
            // Only Data is mapped; the Id is copied across unchanged.
            result.Add(new UpdateIdDto<TDest>(item.Id, mapper.Map<TDest>(item.Data)));
        }
        return result.AsReadOnly();
    }

}
