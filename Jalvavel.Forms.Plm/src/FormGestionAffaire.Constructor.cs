/*
 * Builds the business-management form through the designer setup and, on disposal, releases its
 * combo boxes, bar1 and the designer component container before the base form cleans up.
 */
using Jalvavel.Forms.Data;
using ZalneBex;
using ZalneBex.Enums;
using Jalvavel.Processes.Base;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm
{
    /// <summary>
    /// Fiche de gestion des affaires
    /// </summary>
	public sealed partial class FormGestionAffaire : FormStandard
    {
        public FormGestionAffaire()
        {
            // Creates the controls that Dispose later releases by name.
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // Managed controls are released only when disposing is true, meaning an explicit
            // Dispose call rather than finalization.
            if (disposing)
            {
                CmbContract.Dispose();
                CmbProject.Dispose();
                CmbDrawing.Dispose();
                CmbAssembly.Dispose();
                CmbPart.Dispose();
                CmbPhaseContract.Dispose();
                CmbPhaseProject.Dispose();
                CmbPhasePhase.Dispose();
                CmbPhaseJob.Dispose();
                CmbPhaseJobDet.Dispose();
                bar1.Dispose();
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs in both cases so the base form always releases its own resources.
            base.Dispose(disposing);
        }
    }
}
