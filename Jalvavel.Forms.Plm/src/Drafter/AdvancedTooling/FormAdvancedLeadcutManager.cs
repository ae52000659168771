/*
 * Edits one lead-cut view in a modal dialog. The constructor sets up the combo boxes, picks the
 * starting tab, stores the view and curve ids, and then calls LoadData to copy the view's values
 * into the controls. OK runs OnEnter, which writes the control values and the geometry editor's
 * path and chamfers back into the view, then closes with OK. Cancel or Escape closes with Cancel
 * and writes nothing. HandleEvents and UnhandleEvents attach and detach the same three handlers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DevComponents.Editors;
using DevComponents.DotNetBar;

using ValvoNia.Cad.Cam3D;
using ValvoNia.Base;
using ValvoNia.Cad.Robot;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;


namespace Jalvavel.Forms.Plm.Drafter.AdvancedTooling
{
    public sealed class FormAdvancedLeadcutManager : FormBaseDialogManager<FormAdvancedLeadcut>
    {
        #region Private fields

        private PartLeadcutView partLeadcutView;
        private List<int> curvesId;

        #endregion

        #region Constructors

        public FormAdvancedLeadcutManager(PartLeadcutView partLeadcutView, List<int> curvesId = null)
        {
            form.geometryEditor.ExcludedChamfers = new int[] { 6, 5, 7, 8 };
            form.spcbCompensation.Type = typeof(PartLeadcutCompensationType);
            form.spcbProcess.Type = typeof(PartLeadcutProcess);
            form.spcbStatus.Type = typeof(ToolingStatus);
			form.spcbLeadInType.Type = typeof(LeadInType);
			form.spcbLeadOutType.Type = typeof(LeadInType);

			form.superTabControl.SelectedTab = form.tiGeneral;

			this.curvesId = curvesId;

			// A null list makes the null-conditional comparison false, so the dialog stays on the
			// general tab; only a non-empty list opens the geometry tab.
			if (this.curvesId?.Count > 0)
				form.superTabControl.SelectedTab = form.tiGeometrie;

			this.partLeadcutView = partLeadcutView;

            // Must come after both fields are assigned, because LoadData reads partLeadcutView and
            // curvesId.
            LoadData();
        }

		#endregion

		#region Protected methods

		protected override void HandleEvents()
        {
            base.HandleEvents();
            this.form.btnOk.Click += new EventHandler(FormExModbusHostMaster_enter);
            this.form.btnCancel.Click += new EventHandler(FormExModbusHostMaster_leave);
            this.Form.KeyPress += new KeyPressEventHandler(FormExModbusHostMaster_KeyDown);

        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
			this.Form.KeyPress -= new KeyPressEventHandler(FormExModbusHostMaster_KeyDown);
			this.form.btnOk.Click -= new EventHandler(FormExModbusHostMaster_enter);
            this.form.btnCancel.Click -= new EventHandler(FormExModbusHostMaster_leave);
        }

        #endregion

        #region Private methods

        void FormExModbusHostMaster_enter(object sender, EventArgs e)
        {
            OnEnter();
            Form.DialogResult = DialogResult.OK;
            Form.Close();
        }

        void FormExModbusHostMaster_leave(object sender, EventArgs e)
        {
            Form.DialogResult = DialogResult.Cancel;
            Form.Close();
        }

        void FormExModbusHostMaster_KeyDown(object sender, KeyPressEventArgs e)
        {
            // Character 27 is Escape, so it acts like the Cancel button and nothing is written
            // back.
            if (e.KeyChar == (char)27)
                FormExModbusHostMaster_leave(this.form.btnCancel, new EventArgs());
        }

        void LoadData()
        {
            // Sets the dimension units before the lead-in and lead-out dimensions are loaded.
            SetUnit();

            form.spiiSequence.Value = partLeadcutView.Sequence;
            form.spcbProcess.SpValue = (int)partLeadcutView.Process;
            form.spiiGroup.Value = partLeadcutView.Group;
            form.spcbLeadOutType.SpValue = (int)partLeadcutView.LeadOutType;
            form.spcbCompensation.SpValue = (int)partLeadcutView.Compensation;
            form.spcbLeadInType.SpValue = (int)partLeadcutView.LeadInType;
            form.spmiDimensionLeadIn.Value = partLeadcutView.LeadInDimension;
            form.spmiDimensionLeadOut.Value = partLeadcutView.LeadOutDimension;
            form.spcbStatus.SpValue = (int)partLeadcutView.Status;

			form.geometryEditor.SelectedCurveIndex = this.curvesId;

			form.geometryEditor.LoadUserControl(partLeadcutView.Part.Unit, partLeadcutView, partLeadcutView.Chamfers);
        }

		private void OnEnter()
		{
			// Works on a clone, so the origin update below changes only the copy given to the view
			// and leaves the editor's preview path alone.
			var path = form.geometryEditor.PathPreview.Clone() as Path3D;

			// These checks read the stored types before they are overwritten below. Clearing the
			// flag when a Manual type changes lets the next block run.
			if (partLeadcutView.LeadInType == LeadInType.Manual && partLeadcutView.LeadInType != (LeadInType)form.spcbLeadInType.SpValue)
				partLeadcutView.Leadcut.AutomaticLeadIn = false;

			if (partLeadcutView.LeadOutType == LeadOutType.Manual && partLeadcutView.LeadOutType != (LeadOutType)form.spcbLeadOutType.SpValue)
				partLeadcutView.Leadcut.AutomaticLeadIn = false;

			// Runs only when the automatic flag is off, both stored types were Manual, and at
			// least one selection is no longer Manual. For example, stored In=Manual and
			// Out=Manual with In changed: the flag is cleared above, the origin is recomputed
			// here, and the flag is set back to true.
			if (!partLeadcutView.Leadcut.AutomaticLeadIn &&
				(partLeadcutView.LeadInType == LeadInType.Manual && partLeadcutView.LeadOutType == LeadOutType.Manual) &&
				((LeadInType)form.spcbLeadInType.SpValue != LeadInType.Manual || (LeadInType)form.spcbLeadOutType.SpValue != LeadInType.Manual))
			{
				var acceptEqualParts = false;

				// If the company options are empty or deserialize to null, acceptEqualParts stays
				// false; it is true only for LowestLength mode.
				if (!string.IsNullOrEmpty(CurrentCompany.LeadcutOptions))
				{
					var o = LeadcutOptions.Deserialize(CurrentCompany.LeadcutOptions);

					if (o != null)
						acceptEqualParts = o.LeadinLocationMode == LeadinLocationMode.LowestLength;
				}

				path.UpdateOrigin(null, 1e-06, acceptEqualParts, 10d);

				partLeadcutView.Leadcut.AutomaticLeadIn = true;
			}

			// The path is assigned whether or not the origin was recomputed, so geometry edits are
			// always saved.
			partLeadcutView.Path3D = path;

			partLeadcutView.Process = (PartLeadcutProcess)form.spcbProcess.SpValue;
			partLeadcutView.LeadInType = (LeadInType)form.spcbLeadInType.SpValue;
			partLeadcutView.LeadOutType = (LeadOutType)form.spcbLeadOutType.SpValue;

			partLeadcutView.LeadInDimension = (double)form.spmiDimensionLeadIn.Value;
			partLeadcutView.LeadOutDimension = (double)form.spmiDimensionLeadOut.Value;

			partLeadcutView.Sequence = form.spiiSequence.Value;
			partLeadcutView.Status = (ToolingStatus)form.spcbStatus.SpValue;
			partLeadcutView.Compensation = (PartLeadcutCompensationType)form.spcbCompensation.SpValue;

			partLeadcutView.Group = form.spiiGroup.Value;

			partLeadcutView.Chamfers = Form.geometryEditor.Chamfers;
		}

		private void SetUnit()
        {
            // Any unit other than Inch or Millimeter leaves the controls' current unit unchanged.
            if (Param.Unite == Unite.Inch)
            {
                form.spmiDimensionLeadIn.Unit = Unite.Inch;
                form.spmiDimensionLeadOut.Unit = Unite.Inch;

                return;
            }

            if (Param.Unite == Unite.Millimeter)
            {
                form.spmiDimensionLeadIn.Unit = Unite.Millimeter;
			    form.spmiDimensionLeadOut.Unit = Unite.Millimeter;
            }
        }

        #endregion
    }
}
