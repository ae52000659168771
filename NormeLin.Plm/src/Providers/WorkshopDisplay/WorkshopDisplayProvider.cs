/*
 * Loads workshop displays either by a set of ids or by one company id. Each method calls
 * WorkshopDisplay_Factory over the shared Connection from ProviderBase and converts the factory
 * result with WorkshopDisplayMapper into a list of IWorkshopDisplay.
 */
using System.Collections.Generic;
using NormeLin.Base.Providers;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.WorkshopDisplay;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Fabjob;
using Jalvavel.Logic.Objects.Providers.WorkshopDisplay;
using Jalvavel.Logic.Objects.WorkshopDisplay;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Providers.Mappers.Fabjob;
using NormeLin.Plm.Providers.Mappers.WorkshopDisplay;
using ZalneBex.Enums.WorkshopDisplay;

namespace NormeLin.Plm.Providers.WorkshopDisplay
{
    internal class WorkshopDisplayProvider : ProviderBase, IWorkshopDisplayProvider
    {
        #region Ctor.

        public WorkshopDisplayProvider (IDbParams dbParams) : base(dbParams) { }

        #endregion


        #region Nonstatic funcs

        public List<IWorkshopDisplay> GetByIds(HashSet<int> ids, WorkshopDisplayExpandMode expand)
        {
            // The same expand mode goes to both the factory and the mapper, so what the mapper is
            // asked to expand matches what the factory was asked to load; GetByCompanyId follows
            // the same pattern.
            return WorkshopDisplayMapper.ToWorkshopDisplaysList(
                 NormeLin.Plm.WorkshopDisplay.WorkshopDisplay_Factory.GetByIds(ids, expand, Connection),
                 expand);
        }

        public List<IWorkshopDisplay> GetByCompanyId(int id, WorkshopDisplayExpandMode expand)
        {
            return WorkshopDisplayMapper.ToWorkshopDisplaysList(
                NormeLin.Plm.WorkshopDisplay.WorkshopDisplay_Factory.GetByCpyId(id, expand, Connection),
                expand);
        }

        #endregion
    }
}
