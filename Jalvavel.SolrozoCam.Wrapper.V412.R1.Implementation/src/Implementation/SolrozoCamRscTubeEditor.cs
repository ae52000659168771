/*
 * Builds a flat list of cutting technology parameters for the configured 3D cutting machine.
 * GetTechnoParametersList loads the machine through SolrozoCam3DCuttingMachineManager and converts
 * it with SolrozoCamHelper. It then emits one GenericTechnoParams per material set linked to each
 * quality set, reading gap values through GetValue. Both properties must be set, usually through
 * the two-argument constructor, before the list is requested.
 */
using Actcut.ResourceManager;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Model;
using System.Linq;
using Wpm.Implement.Manager;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.Implementation
{
    public class SolrozoCamRscTubeEditor : SolrozoCamBase, ISolrozoCamRscTubeEditor
    {
        public ISolrozoCamContext SolrozoCamContext { get; set; }
        public SolrozoCamCuttingMachine SolrozoCamCuttingMachine { get; set; }

        public SolrozoCamRscTubeEditor()
        {
        }

        public SolrozoCamRscTubeEditor(
            ISolrozoCamContext solrozoCamContext,
            SolrozoCamCuttingMachine solrozoCamCuttingMachine) : this()
        {
            SolrozoCamContext = solrozoCamContext;
            SolrozoCamCuttingMachine = solrozoCamCuttingMachine;
        }

        public GenericTechnoParamsList GetTechnoParametersList()
        {
        
            // Returns null here, unlike the empty list produced when no material set matches any
            // quality set.
            if (SolrozoCamContext == null)
            {
                return null;
            }
            
            GenericTechnoParams technoParam = null;
            GenericTechnoParamsList GenericTechnoParamsList = new GenericTechnoParamsList();

            // SolrozoCamCuttingMachine must be set here, since its Id is read without a null check.
            var machineCut = new SolrozoCam3DCuttingMachineManager(SolrozoCamContext).GetCut3DMachine(SolrozoCamCuttingMachine.Id);
            var actcutMachine = SolrozoCamHelper.ToCutMachine(machineCut);

            if (actcutMachine.QualitySetEntityList == null)
            {
                return null;
            }

            // Only the first condition is used for every lookup below; it is null when the machine
            // has none.
            var condition = actcutMachine.ConditionEntityList.FirstOrDefault();
            var rsc = actcutMachine.GetCut3DMachineResource();
            foreach (var qualitySet in actcutMachine.QualitySetEntityList)
            {
                var value = qualitySet.DefaultValue;
                // A material set matches when its QUALITYSET_ID field equals this quality set's
                // Id; a quality set with no match adds no entry.
                foreach (var role in actcutMachine.MaterialSetEntityList.Where(ms => ms.GetFieldValueAsInt(RscTypeField.QUALITYSET_ID) == qualitySet.Id))
                {
                    technoParam = new GenericTechnoParams()
                    {
                        MaterialCode = value,
                        Thickness = role.GetFieldValueAsDouble(OneProfileRscField.THICKNESS),
                        Description = role.Id.ToString(),
                    };
                    technoParam.DefaultGap = GetValue(rsc, condition, role, ParameterField.DEFAULT_GAP.Key);
                    technoParam.EdgeGapRight = GetValue(rsc, condition, role, ParameterField.PARAMETER_FACE_2.Key);
                    technoParam.EdgeGapLeft = GetValue(rsc, condition, role, ParameterField.PARAMETER_FACE_1.Key);

                    GenericTechnoParamsList.Add(technoParam);
                }
            }

            return GenericTechnoParamsList;
        }

        /// <summary>
        /// The five-argument resource lookup is chosen only when limit_in is non-null, and
        /// limit_out is then passed even if null.
        /// </summary>
        private static double GetValue(ICut3DMachineResource rsc, IEntity role, IEntity condition, string addrs, IEntity limit_in = null, IEntity limit_out = null)
        {
            object value = null;

            if (limit_in == null) 
            {
                value = rsc.GetParameterValue(addrs, condition, role);
            }
            else
            {
                value = rsc.GetParameterValue(addrs, condition, role, limit_in, limit_out);
            }

            // Parses with the current culture, so "2.5" gives 2.5, while a null or unparsable
            // value gives 0.0, the same as a real zero.
            return double.TryParse(value != null ? value.ToString() : null, out var val) ? val : 0.0;
        }

    }
}
