using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NormeLin.BackupLight;

namespace NormeLinBaseDuplicator
{
    /// <summary>
    /// The dialog that lists the projects or fab jobs of the source database and hands the chosen ones back to the main
    /// window (FormMain.AddItems). The form did not come with the commit, and nothing shows the query it lists them with:
    /// opening it throws.
    /// </summary>
    internal partial class SelectImport : Form
    {
        public SelectImport(PlmServer server, string dataBaseName, string property, List<string> selected)
        {
            throw new NotSupportedException("SelectImport: the form did not come with the commit");
        }
    }
}
