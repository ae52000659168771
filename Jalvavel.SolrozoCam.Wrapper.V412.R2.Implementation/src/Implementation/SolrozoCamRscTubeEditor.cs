/*
 * Reads a tube cutting machine's resource data and flattens it into technology parameters, one
 * entry per material entity. GetTechnoParametersList loads the machine through
 * SolrozoCam3DCuttingMachineManager using the context and the cutting machine's Id. It then walks
 * each quality set and its linked materials, asking the machine resource for three gap values per
 * material through GetParameterValueDouble. The context and cutting machine are shared state set
 * by the constructor or the properties.
 */
using Actcut.ResourceManager;
using Solrozo.NetKernel;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Jalvavel.Solrozo.Base.Model;
using System.Linq;
using Wpm.Implement.Manager;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Implementation
{
    public class SolrozoCamRscTubeEditor : SolrozoCamBase, ISolrozoCamRscTubeEditor
    {
        private ISolrozoCamContext _solrozoCamContext;
        private SolrozoCamCuttingMachine _solrozoCamCuttingMachine;

        public ISolrozoCamContext SolrozoCamContext
        {
            get { return _solrozoCamContext; }
            set { _solrozoCamContext = value; }
        }

        public SolrozoCamCuttingMachine SolrozoCamCuttingMachine
        {
            get { return _solrozoCamCuttingMachine; }
            set { _solrozoCamCuttingMachine = value; }
        }

        /// <summary>
        /// Leaves context and machine null, so GetTechnoParametersList returns null until
        /// SolrozoCamContext is assigned.
        /// </summary>
        public SolrozoCamRscTubeEditor()
        {
        }

        public SolrozoCamRscTubeEditor(ISolrozoCamContext solrozoCamContext, SolrozoCamCuttingMachine solrozoCamCuttingMachine) : this()
        {
            _solrozoCamContext = solrozoCamContext;
            _solrozoCamCuttingMachine = solrozoCamCuttingMachine;
        }

        public GenericTechnoParamsList GetTechnoParametersList()
        {
             // A null context yields null rather than an empty list; once it is set,
             // SolrozoCamCuttingMachine is dereferenced for its Id and must be non-null too.
             if(_solrozoCamContext != null)
            {
                GenericTechnoParams genParams = null;
                GenericTechnoParamsList genericTechnoParamsList = new GenericTechnoParamsList();

                ICut3DMachine cutMachine8Axes = SolrozoCamHelper.ToCutMachine(new SolrozoCam3DCuttingMachineManager(SolrozoCamContext).GetCut3DMachine(SolrozoCamCuttingMachine.Id));

                // A machine with no quality set list yields null, while one whose sets have no
                // matching materials yields an empty list.
                if(cutMachine8Axes.QualitySetEntityList == null) return null;

                // Only the first condition entity is used for every lookup; with no conditions,
                // null is passed on as the machine entity.
                IEntity eMachineCondition = cutMachine8Axes.ConditionEntityList.FirstOrDefault();

                ICut3DMachineResource cut3DMachineResourceA3D = cutMachine8Axes.GetCut3DMachineResource();



                foreach (IEntity qualitySet in cutMachine8Axes.QualitySetEntityList)
                {
                    // The quality set's default value becomes the material code shared by all
                    // entries built from that set.
                    string materialSymbol = qualitySet.DefaultValue;

                    // Materials join to their quality set through the QUALITYSET_ID field; for
                    // example, quality set 7 collects every material whose field reads 7.
                    foreach (IEntity materialEntity in cutMachine8Axes.MaterialSetEntityList.Where(ms => ms.GetFieldValueAsInt(RscTypeField.QUALITYSET_ID) == qualitySet.Id))
                    {
                        genParams = new GenericTechnoParams()
                        {
                            MaterialCode = materialSymbol,
                            Thickness = materialEntity.GetFieldValueAsDouble(OneProfileRscField.THICKNESS),
                            Description = materialEntity.Id.ToString()
                        };
                        // Right edge gap reads face 2 and left edge gap reads face 1.
                        genParams.EdgeGapRight = GetParameterValueDouble(cut3DMachineResourceA3D, eMachineCondition, materialEntity, ParameterField.PARAMETER_FACE_2.Key);
                        genParams.EdgeGapLeft = GetParameterValueDouble(cut3DMachineResourceA3D, eMachineCondition, materialEntity, ParameterField.PARAMETER_FACE_1.Key);
                        genParams.DefaultGap = GetParameterValueDouble(cut3DMachineResourceA3D, eMachineCondition, materialEntity, ParameterField.DEFAULT_GAP.Key);

                        genericTechnoParamsList.Add(genParams);
                    }
                }

                return genericTechnoParamsList;
            }
            return null;
        }

        private static double GetParameterValueDouble(ICut3DMachineResource cut3DMachineResourceA3D, IEntity eMachine, IEntity eMaterial, string parameterName, IEntity eCorner1 = null, IEntity eCorner2 = null)
        {
            object value = null;

            // Corners are optional; the five-argument lookup runs only when the first corner is
            // given, passing the second even if it is null.
            if (eCorner1 == null)
            {
                value = cut3DMachineResourceA3D.GetParameterValue(parameterName, eMaterial, eMachine);
            }
            else
            {
                value = cut3DMachineResourceA3D.GetParameterValue(parameterName, eMaterial, eMachine, eCorner1, eCorner2);
            }
            double ret;

            // The TryParse result is ignored, so a null value or unparsable text leaves ret at 0;
            // "1.5" gives 1.5 under a current culture with a dot decimal separator.
            double.TryParse(value != null ? value.ToString() : null, out ret);

            return ret;
        }
    }
}
