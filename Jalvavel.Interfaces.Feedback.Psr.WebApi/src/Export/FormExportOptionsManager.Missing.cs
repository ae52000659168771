using System;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Feedback.Psr.Export
{
    /// <summary>
    /// Manager of the export's options screen, which ShowDialogOptions (and the web API's options screen) load and show over the
    /// export's ExportOptions. Neither the screen nor its manager came with the commit, and nothing shows its layout: opening it throws.
    /// </summary>
    public class FormExportOptionsManager : IDisposable
    {
        public FormExportOptionsManager(ExportOptions options, bool readOnly)
        {
            throw new NotSupportedException("FormExportOptionsManager: the export's options screen did not come with the commit");
        }

        public void Load()
        {
            throw new NotSupportedException("FormExportOptionsManager: the export's options screen did not come with the commit");
        }

        public DialogResult ShowDialog()
        {
            throw new NotSupportedException("FormExportOptionsManager: the export's options screen did not come with the commit");
        }

        public void Dispose()
        {
        }
    }
}
