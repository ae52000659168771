using System.Collections.Generic;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm
{
    /// <summary>
    /// Members of the workstation screen's manager that its pieces use and no piece declares, written from their callers.
    /// </summary>
    public partial class FormWorkstationManager : FormStandardManager<FormWorkstation>
    {
        /// <summary>The shown workstation's id as text, set when it loads; the child tables are read by it.</summary>
        private string m_wsIdText;
        /// <summary>The company of the shown workstations (the manager's first key).</summary>
        private int m_companyId;
        /// <summary>True when the shown workstation is already used: its type can then no longer be changed.</summary>
        private bool m_wsAlreadyUsed;
        /// <summary>True once the profile and search tabs of the parameters have been built (they are built once).</summary>
        private bool m_paramTabsBuilt;
        /// <summary>True when the shown workstation stands on a layout (routing): only then may it be given to a contractor.</summary>
        private bool m_wsUsedOnLayout;
    }
}
