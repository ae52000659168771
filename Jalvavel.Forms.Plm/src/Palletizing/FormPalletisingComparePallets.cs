/*
 * Pallet compare form that adds nothing to FormPalletisingCompareBase but its own component
 * container. That container is released on Dispose before the base form's own cleanup runs.
 */
using System.ComponentModel;
using DevComponents.AdvTree;
using System.Windows.Forms;
using ValvoNia.Base;


namespace Jalvavel.Forms.Plm.Palletizing
{
    [DesignTimeVisible(false)]
    public class FormPalletisingComparePallets : FormPalletisingCompareBase
    {
        private System.ComponentModel.IContainer components;

        public FormPalletisingComparePallets()
        {
            InitializeComponent();
        }

        // Override dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit dispose, not from a finalizer.
            if (disposing)
            {
                if ((components != null) == true)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates an empty container so that Dispose always has a non-null one.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }

}
