/*
 * Reads one part by its pce id: Part_Factory loads it with three fixed flag arguments on the
 * inherited Connection, and only the first row returned is mapped to an IPart.
 */
using ValvoNia.Base;
using NormeLin.Base.Providers;
using NormeLin.Plm.Part;
using NormeLin.Plm.Providers.Mappers.ProjectManager;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Providers.ProjectManager;
using Jalvavel.Logic.Objects.ProjectManager;
using ZalneBex.Enums;

namespace NormeLin.Plm.Providers.ProjectManager
{
    internal class PartProvider : ProviderBase, IPartProvider
    {
        public PartProvider(IDbParams dbParams) : base(dbParams) { }

        public IPart GetPart(int pceId)
            => PartMapper.PartRowToPart(Part_Factory.GetById(pceId, false, false, true, Connection).GetFirst());
    }
}
