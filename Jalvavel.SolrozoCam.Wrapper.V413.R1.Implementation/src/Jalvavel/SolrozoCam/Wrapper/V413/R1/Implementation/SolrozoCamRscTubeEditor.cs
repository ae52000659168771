/*
 * Reads the techno parameters of a 3D cutting machine into a flat list of generic entries. Before
 * GetTechnoParametersList runs, the context and the machine must be set, either through the
 * two-argument constructor or through the properties, because it needs both the context and the
 * machine Id. It loads the machine through a manager built on the context and pairs each quality
 * set with its material sets. For each pair it reads three gap values through Parameter, which
 * turns each raw value into a double.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Actcut.ResourceManager;
using Actcut.TubeModelManager;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.Solrozo.Base.Model;
using Wpm.Implement.Manager;

namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Implementation
{
    public class SolrozoCamRscTubeEditor : SolrozoCamBase, ISolrozoCamRscTubeEditor
    {
        public ISolrozoCamContext SolrozoCamContext { get; set; }
        public Model.SolrozoCamCuttingMachine SolrozoCamCuttingMachine { get; set; }


        public SolrozoCamRscTubeEditor()
        {

        }

        /// <summary>
        /// Chains to the parameterless constructor, then stores both dependencies as given, without
        /// checking either for null.
        /// </summary>
        public SolrozoCamRscTubeEditor(ISolrozoCamContext solrozoCamContext, Model.SolrozoCamCuttingMachine solrozoCamCuttingMachine)
            : this()
        {
            SolrozoCamContext = solrozoCamContext;
            SolrozoCamCuttingMachine = solrozoCamCuttingMachine;
        }


        /// <summary>
        /// Returns null when there is no context or the machine has no quality sets; otherwise
        /// returns one entry per matching quality-set and material-set pair, which may be none.
        /// </summary>
        public GenericTechnoParamsList GetTechnoParametersList()
        {
            if (SolrozoCamContext != null)
            {
                GenericTechnoParamsList genericTechnoParamsList = new GenericTechnoParamsList();
                var cut3DMachineManager = new SolrozoCam3DCuttingMachineManager(this.SolrozoCamContext);
                var machine = SolrozoCamHelper.ToCutMachine(cut3DMachineManager.GetCut3DMachine(this.SolrozoCamCuttingMachine.Id));
                if (machine.QualitySetEntityList == null) { return null; }
                // Only the first condition is used for every lookup; with no conditions it is
                // null.
                var condition = machine.ConditionEntityList.FirstOrDefault();
                var machineRess = machine.GetCut3DMachineResource();
                foreach (var qualitySet in machine.QualitySetEntityList)
                {
                    var default_materialCode = qualitySet.DefaultValue;
                    // A material set belongs to a quality set when its QUALITYSET_ID field equals
                    // the quality set Id; for example, quality set 3 collects every material set
                    // whose field holds 3.
                    foreach (var materialState in machine.MaterialSetEntityList.Where(ms => ms.GetFieldValueAsInt(RscTypeField.QUALITYSET_ID) == qualitySet.Id))
                    {
                        // The material code comes from the quality set's default value, not from
                        // the material set.
                        var qualityState = new GenericTechnoParams { MaterialCode = default_materialCode, Thickness = materialState.GetFieldValueAsDouble(OneProfileRscField.THICKNESS) };
                        qualityState.Description = materialState.Id.ToString();
                        GenericTechnoParams gtp = qualityState;
                        gtp.EdgeGapLeft = Parameter(machineRess, condition, materialState, ParameterField.PARAMETER_FACE_1.Key);
                        gtp.EdgeGapRight = Parameter(machineRess, condition, materialState, ParameterField.PARAMETER_FACE_2.Key);
                        gtp.DefaultGap = Parameter(machineRess, condition, materialState, ParameterField.DEFAULT_GAP.Key);
                        genericTechnoParamsList.Add(gtp);
                    }
                }
                return genericTechnoParamsList;
            }
            return null;
        }

        /// <summary>
        /// When element1 is null, element2 is ignored and the three-argument lookup is used.
        /// </summary>
        private static double Parameter(ICut3DMachineResource machineService, IEntity condition, IEntity materialState, string name, IEntity element1 = null, IEntity element2 = null)
        {
            object valueObj = null;
            if (element1 == null)
            {
                valueObj = machineService.GetParameterValue(name, materialState, condition);
            }
            else
            {
                valueObj = machineService.GetParameterValue(name, materialState, condition, element1, element2);
            }            
            // A null or unparsable value leaves value at 0, so a missing parameter reads as 0
            // rather than raising an error.
            Double.TryParse(valueObj != null ? valueObj.ToString() : null, out var value);
            return value;
        }
    }
}
