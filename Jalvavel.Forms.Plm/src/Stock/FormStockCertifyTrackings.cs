/*
 * Builds the certificate tracking form's controls through the designer partial in its constructor,
 * and on disposal frees the designer container before running the base form's cleanup.
 */
using ElnoRa.Data;
using System.Windows.Forms;
using ElnoRa;
using System.Drawing.Design;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using Jalvavel.Forms.Data;
using TeldaRia;

namespace Jalvavel.Forms.Plm.Stock
{
    [System.ComponentModel.DesignTimeVisible(false)]
    public partial class FormStockCertifyTrackings : FormStandardForApi
    {
        public FormStockCertifyTrackings()
        {
            //
            // Requis pour la prise en charge du Concepteur Windows Forms
            //
            InitializeComponent();
        }

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
				{
                    // The container owns the tab items, binding source and image list created with
                    // it, so disposing it releases those too.
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

    }
}
