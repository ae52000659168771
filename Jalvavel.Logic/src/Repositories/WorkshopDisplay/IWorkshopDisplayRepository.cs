/*
 * Declares workshop display lookups, either by a set of ids or by one company id, each with an
 * expand mode that the caller always chooses.
 */
using System.Collections.Generic;
using Jalvavel.Logic.Objects.WorkshopDisplay;
using ZalneBex.Enums.WorkshopDisplay;

namespace Jalvavel.Logic.Repositories.WorkshopDisplay
{
    internal interface IWorkshopDisplayRepository
    {
        List<IWorkshopDisplay> GetByIds(HashSet<int> ids, WorkshopDisplayExpandMode expand);
        List<IWorkshopDisplay> GetByCompanyId(int id, WorkshopDisplayExpandMode expand);
    }
}
