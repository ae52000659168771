/*
 * Backs the part production detail form for one company, drawing, assembly, piece and feedback
 * type under an analysis filter. The constructor only stores these values. Load passes them, with
 * the subcontracting setting and whether the shipping module is present, to a factory and binds
 * the returned table to the form's detail control. Trad sets the translated caption and title. The
 * Cancel button and the Escape key both close the form with a Cancel result.
 */
namespace Jalvavel.Forms.Plm.Analysis {
    using ValvoNia.Base;
    using ValvoNia.Base.Module;
    using NormeLin.Plm.Analysis;
    using Jalvavel.Forms.Base;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using ElnoRa.Data.Alridex.Analysis;
    using Jalvavel.Forms.Plm.Nesting;
    using System;
    using T = FormPartProductionDetail;

    public sealed class FormPartProductionDetailManager : FormManager<T> {
        private AnalysisFilterObject analysisFilterObjectVar;
        private PartProductionDetailView_Table partDetailTableVar;
        private bool changeColorWithErrorsVar;
        private string feedbackTypeDisplayNameVar = "";
        /// <summary>
        /// The -1 defaults are always replaced, because the only constructor assigns every
        /// identifier.
        /// </summary>
        private int cpyIdVar = -1;
        private int pceIdVar = -1;
        private int assIdVar = -1;
        private int dwgIdVar = -1;
        private int fdbTypIdVar = -1;


        public FormPartProductionDetailManager(AnalysisFilterObject analysisFilterObject, int cpyId, int dwgId, int assId, int pceId, int fdbTypId, string feedbacKTypDisplayName) {
            this.analysisFilterObjectVar = analysisFilterObject;
            this.cpyIdVar = cpyId;
            this.dwgIdVar = dwgId;
            this.assIdVar = assId;
            this.pceIdVar = pceId;
            this.fdbTypIdVar = fdbTypId;
            this.feedbackTypeDisplayNameVar = feedbacKTypDisplayName;
        }

        public override void Load() {
            var subContractingVar = Param.SubContracting;
            var haveShippingModuleVar = ModuleManager.Manager.HaveModule(Features.ShippingManagement);
            base.Load();
            // Runs after base.Load so the form and its detail control exist before the table is
            // assigned.
            this.partDetailTableVar = PartProductionDetailView_Factory.GetDetailPartAnalysisMonitor(this.cpyIdVar, this.dwgIdVar, this.assIdVar, this.pceIdVar, this.fdbTypIdVar, this.analysisFilterObjectVar, subContractingVar, haveShippingModuleVar);
            Form.projectPartProductionDetailControl.ProductionPartRawDataTable = this.partDetailTableVar;
            this.changeColorWithErrorsVar = subContractingVar;
        }

        protected override void Trad() {
            base.Trad();
            Form.Text = Traduction.TradWord("Detail Part Production");
            if ((!string.IsNullOrWhiteSpace(this.feedbackTypeDisplayNameVar))) {
                // With display name "X", the title becomes the translated "feedback code" followed
                // by " X". An empty or whitespace name leaves the title unchanged.
                SetTitle(string.Format("{0} {1}", Traduction.TradWord("feedback code"), this.feedbackTypeDisplayNameVar));
            }
        }

        protected override void HandleEvents() {
            base.HandleEvents();
            Form.KeyDown += new KeyEventHandler(this.ControlKeyDown);
            Form.btnCancel.Click += new System.EventHandler(this.DoCancel);
        }

        protected override void UnhandleEvents() {
            base.UnhandleEvents();
            // Creating a new delegate here still detaches the handler added earlier, because
            // delegates compare equal by target and method.
            Form.KeyDown -= new KeyEventHandler(this.ControlKeyDown);
            Form.btnCancel.Click -= new System.EventHandler(this.DoCancel);
        }

        private void DoCancel(object sender, System.EventArgs e) {
            Form.DialogResult = DialogResult.Cancel;
            Close();
        }

        private void ControlKeyDown(object sender, KeyEventArgs e) {
            if ((e.KeyCode == Keys.Escape)) {
                // Escape goes through the Cancel button's click, so it takes the same path as
                // DoCancel.
                Form.btnCancel.RaiseClick();
            }
        }
    }
}
