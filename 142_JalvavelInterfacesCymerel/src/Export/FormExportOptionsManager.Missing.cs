using System;

namespace Jalvavel.Interfaces.Cymerel.Export
{
    public sealed partial class FormExportOptionsManager
    {
        /// <summary>
        /// The caption of the resend button's message boxes; the piece that held its text did not come with the commit, so
        /// reading it throws.
        /// </summary>
        private string Header => throw new NotSupportedException("FormExportOptionsManager.Header: its text did not come with the commit");
    }
}
