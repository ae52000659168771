/*
 * Forwards parameter, tool, techno-parameter, trap door and machine-configuration queries to a
 * backend resource editor fetched from SolrozoCamManager.GetSolrozoCamRscEditorInstance(). Every
 * member first checks the backend for null, and then returns null for data queries and false for
 * checks. Context and cutting machine live on the backend, so they must be set after it has been
 * fetched.
 */
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Model;
using System.Collections.Generic;
using ValvoNia.Base.Enums;
using Jalvavel.Solrozo.Base;

namespace Jalvavel.SolrozoCam.Wrapper.Implementation
{
	public class SolrozoCamRscEditor : SolrozoCamBase, ISolrozoCamRscEditor
	{
		#region Internal Members

        /// <summary>
        /// Static like the part manager's backend field: each new instance replaces the editor used
        /// by every existing instance.
        /// </summary>
        private static ISolrozoCamRscEditor m_solrozoCamRscEditor;
		#endregion

		#region Constructors

		public SolrozoCamRscEditor() : base()
        {
            m_solrozoCamRscEditor = SolrozoCamManager.GetSolrozoCamRscEditorInstance();
        }

        /// <summary>
        /// this() runs first, so both setters below write to the freshly fetched backend instead of
        /// being dropped.
        /// </summary>
        public SolrozoCamRscEditor(ISolrozoCamContext solrozoCamContext, SolrozoCamCuttingMachine solrozoCamCuttingMachine)
            : this()
        {
            SolrozoCamContext = solrozoCamContext;
            SolrozoCamCuttingMachine = solrozoCamCuttingMachine;
        }

        #endregion

        #region "Public Properties"

        public ISolrozoCamContext SolrozoCamContext
        {
            get
            {
                return m_solrozoCamRscEditor == null ? null : m_solrozoCamRscEditor.SolrozoCamContext;
            }
            set
            {
                if (m_solrozoCamRscEditor != null)
                {
                    m_solrozoCamRscEditor.SolrozoCamContext = value;
                }
            }
        }

        public SolrozoCamCuttingMachine SolrozoCamCuttingMachine
        {
            get
            {
                return m_solrozoCamRscEditor == null ? null : m_solrozoCamRscEditor.SolrozoCamCuttingMachine;
            }
            set
            {
                if (m_solrozoCamRscEditor != null)
                {
                    m_solrozoCamRscEditor.SolrozoCamCuttingMachine = value;
                }
            }
        }

        #endregion

        public object GetParameter(string parameterKey)
        {
            // A null result can mean either that there is no backend or that the backend returned
            // null for this key; the caller cannot tell which.
            return m_solrozoCamRscEditor == null ? null : m_solrozoCamRscEditor.GetParameter(parameterKey);
        }

        public object GetUserParameter(string parameterKey)
        {
            return m_solrozoCamRscEditor == null ? null : m_solrozoCamRscEditor.GetUserParameter(parameterKey);
        }

        public GenericToolList GetToolList(ToolType[] toolTypes)
        {
            return m_solrozoCamRscEditor == null ? null : m_solrozoCamRscEditor.GetToolList(toolTypes);
        }

        public GenericTechnoParamsList GetTechnoParametersList()
        {
            return m_solrozoCamRscEditor == null ? null : m_solrozoCamRscEditor.GetTechnoParametersList();
        }

        /// <summary>
        /// Unlike the part manager's method of the same name, this returns lists of strings per
        /// part guid rather than RemoteTool lists.
        /// </summary>
        public Dictionary<string, List<string>> GetPartListTools(string[] partGuidList)
        {
            return m_solrozoCamRscEditor == null ? null : m_solrozoCamRscEditor.GetPartListTools(partGuidList);
        }

        public TrapDoor GetTrapDoor()
        {
            return m_solrozoCamRscEditor == null ? null : m_solrozoCamRscEditor.GetTrapDoor();
        }

        public bool CheckMachineConfiguration(bool fixError)
        {
            // False with no backend, so callers see a failed check, and fixError has no effect.
            return m_solrozoCamRscEditor == null ? false : m_solrozoCamRscEditor.CheckMachineConfiguration(fixError);
        }

        public bool CheckMachineUserParamConfiguration(bool fixError, string filePath)
        {
            return m_solrozoCamRscEditor == null ? false : m_solrozoCamRscEditor.CheckMachineUserParamConfiguration(fixError, filePath);
        }

        public bool IsSlaveToolPresent(string parentIdentString, params ToolType[] toolTypes)
        {
            // The params array is passed on as one array, so a call with no tool types passes an
            // empty array.
            return m_solrozoCamRscEditor == null ? false : m_solrozoCamRscEditor.IsSlaveToolPresent(parentIdentString, toolTypes);
        }

        public TechnoStyleList GetTechnoStyleList()
        {
            return m_solrozoCamRscEditor == null ? null : m_solrozoCamRscEditor.GetTechnoStyleList();
        }
    }
}
