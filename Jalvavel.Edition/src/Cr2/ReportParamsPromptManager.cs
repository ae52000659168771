/*
 * Runs the parameter prompt for a Crystal Reports report. Loading fills the form's tree with one
 * node per parameter whose usage is exactly InUse, DataFetching and ShowOnPanel, prefilled from
 * ParameterUserValues matched by name and report name. OK reads the tree back into
 * ParameterUserValues and closes only on a non-null result. ShowDialog builds the tree once and
 * skips display when no parameter qualifies, while IsReportParamsOk replays load and OK without
 * showing the form.
 */
using System;
using System.Windows.Forms;
using CrystalDecisions.Shared;
using ValvoNia.Base;
using Jalvavel.Forms;

namespace Jalvavel.Edition.Cr2
{
	public sealed class ReportParamsPromptManager : FormBaseDialogManager<ReportParamsPrompt>
	{
		/// <summary>
		/// Set once the tree is built, so later loads don't clear it and lose entered values.
		/// </summary>
		bool _eventsHandled;

        public ParameterFields ParameterFields { get; set; }
		
		public ParameterFields ParameterUserValues { get; set; }

        public ReportParamsPromptManager(string reportName)
		{
            // Appends " - name" only when reportName holds non-whitespace text.
            Form.Text = Traduction.TradWord(Form.Text) +
                        (!string.IsNullOrWhiteSpace(reportName) ? " - " + reportName : string.Empty);
		}

		protected override void HandleEvents()
		{
			base.HandleEvents();

			Form.btnOk.Click += btnOk_Click;
			Form.Load += Form_Load;
            Form.btnCancel.Click += btnCancel_Click;
		}

		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();

			Form.Load -= Form_Load;
            Form.btnOk.Click -= btnOk_Click;
            Form.btnCancel.Click -= btnCancel_Click;
		}

        void Form_Load(object sender, EventArgs e)
        {
            if (ParameterFields == null || _eventsHandled)
                return;

            Form.paramsTree.Nodes.Clear();
            const ParameterFieldUsage2 expectedUsage = ParameterFieldUsage2.InUse | ParameterFieldUsage2.DataFetching | ParameterFieldUsage2.ShowOnPanel;
            foreach (ParameterField parameter in ParameterFields)
            {
                ParameterField value = null;
                // Equality, not a flag test: a parameter with any extra or missing flag is
                // skipped.
                if (parameter.ParameterFieldUsage2 != expectedUsage)
                    continue;
				if (ParameterUserValues != null && ParameterUserValues.Count > 0)
                    value = ParameterUserValues.Find(parameter.Name, parameter.ReportName);
                ReportParamItemPrompt.AddParamTreeNode(Form.paramsTree, parameter, value);
            }
            _eventsHandled = true;
        }

        void btnOk_Click(object sender, EventArgs e)
        {
            ParameterUserValues = ReportParamItemPrompt.GetParameterFields(Form.paramsTree);
            // A null result keeps the dialog open with DialogResult unchanged.
            if (ParameterUserValues != null)
            {
                Form.DialogResult = DialogResult.OK;
                Close();
            }
        }

        void btnCancel_Click(object sender, EventArgs e)
        {            
            Form.DialogResult = DialogResult.Cancel;
            Close();
        }

        public bool IsReportParamsOk()
        {
            if (ParameterFields != null
                && ParameterUserValues != null
                && ParameterUserValues.Count > 0)
            {
                // Load must run first so the tree holds the stored values that OK reads back.
                Form_Load(this, new EventArgs());
                btnOk_Click(this, new EventArgs());
                return Form.DialogResult == DialogResult.OK;
            }
            return false;
        }

        public override DialogResult ShowDialog()
        {
            if (!_eventsHandled)
                Form_Load(this, null);

            // With no qualifying parameter there is nothing to ask, so OK is returned directly.
            if(Form.paramsTree.Nodes.Count > 0)
                return base.ShowDialog();

            return DialogResult.OK;
        }
	}
}
