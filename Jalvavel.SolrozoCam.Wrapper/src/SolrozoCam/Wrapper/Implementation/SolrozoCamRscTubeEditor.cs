/*
 * Wraps the RSC tube editor instance that SolrozoCamManager hands out and forwards the context,
 * the cutting machine and the techno parameter list request to it. Every call goes through the
 * static inner editor, so the instance fetched by the most recent constructor serves all wrappers.
 * When that fetch yields null, the getters and GetTechnoParametersList return null and the setters
 * drop the value.
 */
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Model;

namespace Jalvavel.SolrozoCam.Wrapper.Implementation
{
    public class SolrozoCamRscTubeEditor : SolrozoCamBase, ISolrozoCamRscTubeEditor
    {
        /// <summary>
        /// Static, so every SolrozoCamRscTubeEditor shares one inner editor and each constructor call
        /// replaces it for all wrappers.
        /// </summary>
        static ISolrozoCamRscTubeEditor _solrozoCamRscTubeEditor;

        /// <summary>
        /// SolrozoCam520 object
        /// </summary>
        public ISolrozoCamContext SolrozoCamContext { get => _solrozoCamRscTubeEditor?.SolrozoCamContext; set { if (_solrozoCamRscTubeEditor != null) _solrozoCamRscTubeEditor.SolrozoCamContext = value; } }

        public SolrozoCamCuttingMachine SolrozoCamCuttingMachine { get => _solrozoCamRscTubeEditor?.SolrozoCamCuttingMachine; set { if (_solrozoCamRscTubeEditor != null) _solrozoCamRscTubeEditor.SolrozoCamCuttingMachine = value; } }

        public SolrozoCamRscTubeEditor()
        {
            _solrozoCamRscTubeEditor = SolrozoCamManager.GetSolrozoCamRscTubeEditorInstance();
        }
        /// <summary>
        /// Chains to the parameterless constructor first so the inner editor exists before the two
        /// setters run; otherwise they would find it null and discard both values.
        /// </summary>
        public SolrozoCamRscTubeEditor(ISolrozoCamContext solrozoCamContext, SolrozoCamCuttingMachine solrozoCamCuttingMachine) : this()
        {
            SolrozoCamContext = solrozoCamContext;
            SolrozoCamCuttingMachine = solrozoCamCuttingMachine;
        }

        public GenericTechnoParamsList GetTechnoParametersList()
        {
            return _solrozoCamRscTubeEditor?.GetTechnoParametersList();
        }
    }
}
