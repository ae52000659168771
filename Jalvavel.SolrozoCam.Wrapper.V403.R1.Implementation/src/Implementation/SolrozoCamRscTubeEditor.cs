using System.Linq;
using Actcut.ResourceManager;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Wpm.Implement.Manager;

namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.Implementation
{
    /// <inheritdoc cref="Jalvavel.SolrozoCam.Wrapper.Interface.ISolrozoCamRscTubeEditor"/>
    /// <seealso cref="SolrozoCamBase" />
    public class SolrozoCamRscTubeEditor : SolrozoCamBase, ISolrozoCamRscTubeEditor
    {
        /// <summary>
        /// Gets or sets the solrozo cam context.
        /// </summary>
        /// <value>The solrozo cam context.</value>
        public ISolrozoCamContext SolrozoCamContext { get; set; }

        /// <summary>
        /// Gets or sets the solrozo cam cutting machine.
        /// </summary>
        /// <value>The solrozo cam cutting machine.</value>
        public SolrozoCamCuttingMachine SolrozoCamCuttingMachine { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SolrozoCamRscTubeEditor" /> class.
        /// </summary>
        public SolrozoCamRscTubeEditor()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SolrozoCamRscTubeEditor" /> class.
        /// </summary>
        /// <param name="solrozoCamContext"></param>
        /// <param name="solrozoCamCuttingMachine"></param>
        public SolrozoCamRscTubeEditor(ISolrozoCamContext solrozoCamContext, SolrozoCamCuttingMachine solrozoCamCuttingMachine) : this()
        {
            SolrozoCamContext = solrozoCamContext;
            SolrozoCamCuttingMachine = solrozoCamCuttingMachine;
        }

        /// <inheritdoc cref="ISolrozoCamRscTubeEditor.GetTechnoParametersList" />
        public GenericTechnoParamsList GetTechnoParametersList()
        {
            if (SolrozoCamContext != null)
            {
                var paramList = new GenericTechnoParamsList();
                // The machine is looked up by the cutting machine's id, so SolrozoCamCuttingMachine
                // must be set whenever the context is set.
                var manager = new SolrozoCam3DCuttingMachineManager(SolrozoCamContext)
                    .GetCut3DMachine(SolrozoCamCuttingMachine.Id).ToCutMachine();

                // A missing quality set list yields null, not an empty list, so callers must
                // handle both.
                if (manager.QualitySetEntityList == null)
                    return null;

                // Only the first condition entity is used as the head for every gap lookup; when
                // the list is empty, head is null.
                var head = manager.ConditionEntityList.FirstOrDefault();

                var resource = manager.GetCut3DMachineResource(true);

                foreach (var qualitySet in manager.QualitySetEntityList)
                {
                    var qualitySetDescription = qualitySet.DefaultValue;
                    // Material sets are matched to this quality set through their QUALITY_SET.ID
                    // field; a quality set with no matching material sets adds no entries.
                    foreach (var materialSet in manager.MaterialSetEntityList.Where(ms => ms.GetFieldValueAsInt("QUALITY_SET.ID") == qualitySet.Id))
                    {
                        // The quality set's default value is used as the material code, and the
                        // material set id becomes the description.
                        GenericTechnoParams param =
                            new GenericTechnoParams
                            {
                                MaterialCode = qualitySetDescription,
                                Thickness = materialSet.GetFieldValueAsDouble("MATERIAL_SET.THICKNESS"),
                                Description = materialSet.Id.ToString(),
                            };
                        param.EdgeGapRight = GetGap(resource, head, materialSet, "TELtSysCutting_min_radius");
                        param.DefaultGap = GetGap(resource, head, materialSet, "Standard_Cutting_x");
                        // The left edge gap is looked up with a null parameter name, unlike the
                        // right and default gaps.
                        param.EdgeGapLeft = GetGap(resource, head, materialSet, null);
                        paramList.Add(param);
                    }
                }
                return paramList;
            }

            return null;
        }

        private static double GetGap(ICut3DMachineResource resource, IEntity condition, IEntity materialSet, string parameterName, IEntity technoSet = null, IEntity technoMode = null)
        {
            object value = null;
            // Without a techno set, the shorter lookup is used and technoMode is ignored.
            if (technoSet == null)
            {
                value = resource.GetParameterValue(parameterName, materialSet, condition);
            }
            else
            {
                value = resource.GetParameterValue(parameterName, materialSet, condition, technoSet, technoMode);
            }
            // A null or unparseable value leaves val at 0, so a missing parameter yields a gap of
            // 0 rather than an error.
            double.TryParse((value == null) ? null : value.ToString(), out var val);
            return val;
        }
    }
}
