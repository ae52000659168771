/*
 * Shows export options on designer-built tabs bound to an ExportOptions source; the code here
 * enables the setup group from the machine choice and releases designer components on dispose.
 */
using System;
using System.Windows.Forms;
using ValvoNia.Cad;
using ValvoNia.UI.Cad;
using Jalvavel.Forms.Data.Link;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Export;

namespace Jalvavel.Interfaces.Plm.NordaVan.Export
{
    [Serializable]
    public partial class FormExportOptions : FormBaseExportOptions
    {
        #region Constructors

        public FormExportOptions()
        {
            InitializeComponent();
        }
                
        #endregion
        #region Event's
        
        /// <summary>
        /// Wired to the plate machine radio; setup starts disabled with angle line checked, so it
        /// unlocks only while plate machines is picked.
        /// </summary>
        private void pnlSetup_CheckedChanged(object obj, EventArgs e)
        {
            pnlSetup.Enabled = rbPlatePunching.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
