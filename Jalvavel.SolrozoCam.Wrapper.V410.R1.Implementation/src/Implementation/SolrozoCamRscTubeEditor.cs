/*
 * Builds a list of technological parameters for the configured 3D cutting machine. Each quality
 * set is paired with every material set whose quality-set field equals that set's Id, and each
 * pair yields one entry. An entry holds the quality set's default value, the material set's
 * thickness and three gap values. The gaps are read from the machine resource against the first
 * condition entity and turned into doubles.
 */
using System.Linq;
using Actcut.ResourceManager;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Wpm.Implement.Manager;

namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.Implementation
{
    public class SolrozoCamRscTubeEditor : SolrozoCamBase, ISolrozoCamRscTubeEditor
    {
        /// <summary>
        /// Must be set for GetTechnoParametersList to produce anything; when null the method
        /// returns null.
        /// </summary>
        public ISolrozoCamContext SolrozoCamContext { get; set; }
        /// <summary>
        /// Its Id selects the machine, so it must be non-null whenever the context is set.
        /// </summary>
        public SolrozoCamCuttingMachine SolrozoCamCuttingMachine { get; set; }

        public SolrozoCamRscTubeEditor()
        {
        }

        public SolrozoCamRscTubeEditor(ISolrozoCamContext solrozoCamContext, SolrozoCamCuttingMachine solrozoCamCuttingMachine) : this()
        {
            SolrozoCamContext = solrozoCamContext;
            SolrozoCamCuttingMachine = solrozoCamCuttingMachine;
        }

        public GenericTechnoParamsList GetTechnoParametersList()
        {
            GenericTechnoParams technoParams = null;
            if (SolrozoCamContext != null)
            {
                var list = new GenericTechnoParamsList();
                var manager = new SolrozoCam3DCuttingMachineManager(SolrozoCamContext);
                var cut = manager.GetCut3DMachine(SolrozoCamCuttingMachine.Id).ToCutMachine();
                // A missing quality set list means no entries can be built, so null is returned
                // rather than an empty list.
                if (cut.QualitySetEntityList == null)
                {
                    return null;
                }

                // Only the first condition entity is used for every lookup; it is null when the
                // list is empty.
                var currentParameterSet = cut.ConditionEntityList.FirstOrDefault();
                var resource = cut.GetCut3DMachineResource(true);
                foreach (var qualitySet in cut.QualitySetEntityList)
                {
                    var materialCode = qualitySet.DefaultValue;
                    // Material sets not linked to any quality set are never visited, and a quality
                    // set with no matching material sets adds nothing.
                    foreach (var physicalSolid in cut.MaterialSetEntityList.Where(ms => ms.GetFieldValueAsInt(RscTypeField.QUALITYSET_ID) == qualitySet.Id))
                    {
                        technoParams = new GenericTechnoParams
                        {
                            MaterialCode = materialCode,
                            Thickness = physicalSolid.GetFieldValueAsDouble(OneProfileRscField.THICKNESS),
                            Description = ((physicalSolid.Id)).ToString(),
                        };
                        // Face 2 feeds the right gap and face 1 feeds the left gap.
                        technoParams.EdgeGapRight = GetParameterValue(resource,
                            currentParameterSet,
                            physicalSolid,
                            ParameterField.PARAMETER_FACE_2.Key);
                        technoParams.EdgeGapLeft = GetParameterValue(resource,
                            currentParameterSet,
                            physicalSolid,
                            ParameterField.PARAMETER_FACE_1.Key);
                        technoParams.DefaultGap = GetParameterValue(resource,
                            currentParameterSet,
                            physicalSolid,
                            ParameterField.DEFAULT_GAP.Key);
                        list.Add(technoParams);
                    }
                }

                return list;
            }

            // Reached only when no context is set.
            return null;
        }

        /// <summary>
        /// Call GetParameterValue method that manage null parameter by a default value
        /// </summary>
        private static double GetParameterValue(ICut3DMachineResource resource,IEntity currentParameterSet, IEntity physicalSolid, string parameterValueField, IEntity thicknessSolidField = null, IEntity machineTSolidId = null)
        {
            object paramValue = null;
            // Picks the shorter resource overload; machineTSolidId is only forwarded when
            // thicknessSolidField is supplied.
            if (thicknessSolidField == null)
            {
                paramValue = resource.GetParameterValue(parameterValueField,
                physicalSolid, currentParameterSet);
            }
            else
            {
                paramValue = resource.GetParameterValue(parameterValueField,
                    physicalSolid, currentParameterSet, thicknessSolidField, machineTSolidId);

            }
            double doubleValue;
            // TryParse leaves 0 when the value is null or not numeric, and it parses with the
            // current culture. So "0.8" gives 0.8 only where the decimal separator is a dot.
            double.TryParse(paramValue != null ? paramValue.ToString() : null, out doubleValue);
            return doubleValue;
        }
    }
}
