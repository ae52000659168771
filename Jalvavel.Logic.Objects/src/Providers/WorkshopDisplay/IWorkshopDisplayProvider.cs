/*
 * Declares lookups of workshop displays by a set of ids or by one company id, each shaped by an
 * expand mode.
 */
using System.Collections.Generic;
using Jalvavel.Logic.Objects.WorkshopDisplay;
using ZalneBex.Enums.WorkshopDisplay;

namespace Jalvavel.Logic.Objects.Providers.WorkshopDisplay
{
    public interface IWorkshopDisplayProvider
    {
        List<IWorkshopDisplay> GetByIds(HashSet<int> ids, WorkshopDisplayExpandMode expand);

        List<IWorkshopDisplay> GetByCompanyId(int id, WorkshopDisplayExpandMode expand);
    }
}
