/*
 * Reads tooling rows for a company and machining type, by tooling ids, or through treatment and
 * painting ids scoped to a company. Each table is mapped to logic objects through ToolingMapper.
 */
using NormeLin.Base.Providers.Mappers.Base;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Providers.Base;
using System.Collections.Generic;
using System.Linq;

namespace NormeLin.Base.Providers.Base
{
    internal partial class BaseInfosProvider : ProviderBase, IBaseInfosProvider
    {
        public List<ITooling> GetToolingForMachining(int companyId, ValvoNia.Base.Enums.Usinage machining)
        {
            Tooling.Tooling_Table t = Tooling.Tooling_Factory.GetToolingForMachining(companyId, machining, Connection);
            // A null table gives null rather than an empty list, so callers must check for both.
            if (t is null)
            {
                return null;
            }
            return ToolingMapper.ToPoco(t);
        }

        public bool HasToolingForMachining(int companyId, ValvoNia.Base.Enums.Usinage machining)
        {
            // This runs the same query as GetToolingForMachining and loads the whole table, only
            // to test whether it has at least one row.
            Tooling.Tooling_Table t = Tooling.Tooling_Factory.GetToolingForMachining(companyId, machining, Connection);
            // A null table counts as having no tooling.
            if (t is null)
            {
                return false;
            }
            return t.Any();
        }

        public List<ITooling> GetToolingByIds(HashSet<int> toolingIds)
        {
            // Unlike the machining lookup, this and the two methods below pass the factory table
            // straight to ToolingMapper. Any null result is left to the mapper.
            return ToolingMapper.ToPoco(Tooling.Tooling_Factory.GetByIds(toolingIds, Connection));
        }

        public List<ITooling> GetToolingByTreatmentIds(HashSet<int> treatmentIds, int companyId)
        {
            return ToolingMapper.ToPoco(Tooling.Tooling_Factory.GetByTreatmentIds(treatmentIds, companyId, Connection));
        }

        public List<ITooling> GetToolingByPaintingIds(HashSet<int> paintingIds, int companyId)
        {
            return ToolingMapper.ToPoco(Tooling.Tooling_Factory.GetByPaintingIds(paintingIds, companyId, Connection));
        }
    }
}
