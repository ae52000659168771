using System.Collections.Generic;
using System.Linq;
using Actcut.SolrozoCAMConstants.CadProperties;
using ValvoNia.Cad;
using Wpm.Implement.Manager;

namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Implementation
{
    /// <summary>
    /// Written piece: the nesting lookups the user interface's program export (SolrozoCamUI.EditCuttingMachineResource) asks for, done as this manager's
    /// other pieces do them (GetNestingEntities, the nesting fetched by its id in piece .RestoreToCutNesting).
    /// </summary>
    public partial class SolrozoCamNestingManager
    {
        /// <summary>The model's nestings (by its agi name), each by its entity id.</summary>
        public List<SolrozoCamNesting> GetSolrozoCamNestings(string model)
        {
            return SolrozoCamHelper.ToEntityEnumerable(GetNestingEntities(model))?.Select(item => new SolrozoCamNesting { Id = item.Id }).ToList();
        }

        /// <summary>The nesting entity of the given id.</summary>
        public IEntity GetNesting(long refNesting)
        {
            return solrozoCamContext.Context.ToContext().EntityManager.GetEntity(refNesting, CadEntityDefinition.Nesting.ToString());
        }
    }
}
