/*
 * Binds an ExportOptions instance to a FormExportOptions form and shapes the form for the options'
 * machine. The constructor points the binding source and three option sub-controls at parts of the
 * same options object. It then shows either the AFPS-only or the TDK-only tabs and panels, builds
 * the punching and speed grid columns, and fills the format combo. Last, it runs
 * ActivateAFPSClamps or OffsetTDK once; each reads the current radio button or combo selection to
 * decide which controls are visible or enabled. Load, HandleEvents and UnhandleEvents only call
 * the base class.
 */
using ElnoRa;
using ValvoNia.Base;
using NormeLin;
using NormeLin.Base;
using Jalvavel.Forms;
using Jalvavel.Forms.Data.Link;
using VelviLor;
using Jalvavel.Processes;
using Jalvavel.Processes.Plm.Link;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Plm.Velsato.Export
{
    public class FormExportOptionsManager : FormBaseOptionsManager<FormExportOptions>
    {
        #region Members
        /// <summary>
        /// The options object being edited, the same instance that becomes the binding source's
        /// data.
        /// </summary>
        private ExportOptions _cntExpOptions;
        private List<string> _bradavanGroups = new List<string>() { "X", "N", "N0", "N1", "N2", "N7", "N8" };
        #endregion

        #region Constructor

        /// <summary>
        /// options must not be null, because options.Export and the other members are read right
        /// away; readOnly is passed to the base manager unchanged.
        /// </summary>
        public FormExportOptionsManager(ExportOptions options, bool readOnly) : base(readOnly)
        {
            this._cntExpOptions = options;
            Form.bsOptions.DataSource = options;

            Form.dstvSymmetriesExportOptionsAFPS.Options = _cntExpOptions.Export.Symmetries;
            Form.autoMarkProfileOptions.Options = _cntExpOptions.AutoMarkOptions;
            Form.nibblingOptionControl.Options = _cntExpOptions.NibblingOptions;

            // The AFPS group and the TDK group are switched by separate comparisons, so a machine
            // that is neither AFPS nor TDK hides both groups. For example, with Machine == TDK the
            // five AFPS items are hidden and the four TDK items are shown.
            Form.tiOffsetAFPS.Visible = _cntExpOptions.Machine == Mach.AFPS;
            Form.tiNibbling.Visible = _cntExpOptions.Machine == Mach.AFPS;
            Form.tiPunching.Visible = _cntExpOptions.Machine == Mach.AFPS;
            Form.pnlMarkAFPS.Visible = _cntExpOptions.Machine == Mach.AFPS;
            Form.pnlGenAFPS.Visible = _cntExpOptions.Machine == Mach.AFPS;

            Form.tiOffsetTDK.Visible = _cntExpOptions.Machine == Mach.TDK;
            Form.tiSpeedTDK.Visible = _cntExpOptions.Machine == Mach.TDK;
            Form.pnlMarkTDK.Visible = _cntExpOptions.Machine == Mach.TDK;
            Form.pnlGenTDK.Visible = _cntExpOptions.Machine == Mach.TDK;

            // This runs while the form is being built, so the visible states reflect the radio
            // values at that moment; choosing another controller afterwards does not call it
            // again here.
            if (_cntExpOptions.Machine == Mach.AFPS)
            {
                // Shows the clamp open/close boxes only when the rbSiemens840Di radio button is
                // checked at this moment.
                ActivateAFPSClamps();
            }



            // The punching grid gets three text columns bound to SpunchLine properties. The
            // headers are set after the column is created, and upper-case casing turns typed
            // letters into capitals.
            SP_TextBoxDataGridViewColumn txtSpunch = SP_DataGridViewColumn.AddSPTextBoxColumn("", "", false);
            txtSpunch.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            // Only "Filtre de" goes through translation; the space and "XY" are appended as they
            // are.
            txtSpunch.HeaderText = Traduction.TradWord("Filtre de") + ' ' + "XY";
            txtSpunch.DataPropertyName = nameof(SpunchLine.Filter);
            Form.spdgvPunching.Columns.Add(txtSpunch);

            SP_TextBoxDataGridViewColumn txtSpunch2 = SP_DataGridViewColumn.AddSPTextBoxColumn("", "", false);
            txtSpunch2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtSpunch2.HeaderText = Traduction.TradWord(nameof(SpunchLine.Diameter));
            txtSpunch2.DataPropertyName = nameof(SpunchLine.Diameter);
            Form.spdgvPunching.Columns.Add(txtSpunch2);

            SP_TextBoxDataGridViewColumn txtSpunch3 = SP_DataGridViewColumn.AddSPTextBoxColumn("", "", false);
            txtSpunch3.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            // Unlike the two columns above, this header is the raw property name and is not
            // translated.
            txtSpunch3.HeaderText = nameof(SpunchLine.Label);
            txtSpunch3.DataPropertyName = nameof(SpunchLine.Label);
            Form.spdgvPunching.Columns.Add(txtSpunch3);



            // The speed grid gets four text columns, also forced to upper case; only the first two
            // headers are translated.
            SP_TextBoxDataGridViewColumn spSpunch4 = SP_DataGridViewColumn.AddSPTextBoxColumn("", "", false);
			spSpunch4.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			spSpunch4.HeaderText = Traduction.TradWord(nameof(SpunchLine.Filter));
			spSpunch4.DataPropertyName = nameof(SpunchLine.Filter);
			Form.spdgvSpeed.Columns.Add(spSpunch4);

			SP_TextBoxDataGridViewColumn spSpunch5 = SP_DataGridViewColumn.AddSPTextBoxColumn("", "", false);
			spSpunch5.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			// nameof(spSpunch5.Tag) evaluates to "Tag", so this column binds to a property named
			// Tag on the row items.
			spSpunch5.HeaderText = Traduction.TradWord(nameof(spSpunch5.Tag));
			spSpunch5.DataPropertyName = nameof(spSpunch5.Tag);
			Form.spdgvSpeed.Columns.Add(spSpunch5);

			SP_TextBoxDataGridViewColumn spSpunch6 = SP_DataGridViewColumn.AddSPTextBoxColumn("", "", false);
			spSpunch6.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			// The Label and Speed columns take their property names from TDKItem and use them as
			// their headers without translation.
			spSpunch6.HeaderText = nameof(TDKItem.Label);
			spSpunch6.DataPropertyName = nameof(TDKItem.Label);
            Form.spdgvSpeed.Columns.Add(spSpunch6);

            SP_TextBoxDataGridViewColumn spSpunch7 = SP_DataGridViewColumn.AddSPTextBoxColumn("", "", false);
            spSpunch7.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            spSpunch7.HeaderText = nameof(TDKItem.Speed);
            spSpunch7.DataPropertyName = nameof(TDKItem.Speed);
            Form.spdgvSpeed.Columns.Add(spSpunch7);

            // The combo lists every Formats value in enum order; the saved format is then selected
            // from that list.
            Form.cbFormat.DataSource = Enum.GetValues(typeof(Formats));
            // OffsetTDK runs once the combo has its data source and selected format, so the TDK
            // enabling reflects the saved format; choosing another format afterwards does not call
            // it again here.
            Form.cbFormat.SelectedItem = _cntExpOptions.Format;
            if (_cntExpOptions.Machine == Mach.TDK)
            {
                OffsetTDK();
            }
        }
        #endregion

        #region Public Methods

        public override void Load()
        {
            base.Load();
        }
        #endregion

        #region Protected Methods

        protected override void HandleEvents()
        {
            base.HandleEvents();
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
        }



        /// <summary>
        /// Computes four format flags, each false when nothing is selected, and enables controls
        /// from them. With F1_TDK, the zero points, both vices, the rollers, the angles, the
        /// coefficient and R99 are disabled, while the heads stay enabled. With F6_PCD, the heads,
        /// zero points, rollers, angles, coefficient and R99 are disabled, while the vices stay
        /// enabled. With no selection, every control is enabled except the angles, the coefficient
        /// and R99.
        /// </summary>
        public void OffsetTDK()
        {


            bool isFormatF0 = Form.cbFormat.SelectedItem != null && (Formats)Form.cbFormat.SelectedItem == Formats.F0_TDK;
            bool isFormatF1 = Form.cbFormat.SelectedItem != null && (Formats)Form.cbFormat.SelectedItem == Formats.F1_TDK;
            bool isFormatF3 = Form.cbFormat.SelectedItem != null && (Formats)Form.cbFormat.SelectedItem == Formats.F3_TDK;
            bool isFormatF6 = Form.cbFormat.SelectedItem != null && (Formats)Form.cbFormat.SelectedItem == Formats.F6_PCD;

            // The unconditional true assignments mean each call re-enables these controls whatever
            // their previous state.
            Form.diMarking.Enabled = true;
            Form.diSaw.Enabled = true;
            Form.diHead3.Enabled = !isFormatF6;
            Form.diHead1.Enabled = !isFormatF6;
            Form.diHead2.Enabled = !isFormatF6;
            Form.gpX.Enabled = true;
            Form.diZeroPoint1.Enabled = !isFormatF1 && !isFormatF6;
            Form.diZeroPoint2.Enabled = !isFormatF1 && !isFormatF6;
            Form.diM28M29.Enabled = true;
            Form.gpAngles.Enabled = isFormatF0;
            Form.diM22.Enabled = true;
            Form.gpVice2.Enabled = !isFormatF1;
            Form.diM26M27.Enabled = true;
            Form.cbS11.Enabled = true;
            Form.gpVice.Enabled = !isFormatF1;
            // The non-short-circuit | on two bools gives the same result as ||; either F0 or F3
            // enables the coefficient group.
            Form.gpCoefficient.Enabled = isFormatF0 | isFormatF3;
            Form.diR99.Enabled = isFormatF0 | isFormatF3;
            Form.diM25.Enabled = true;
            Form.diM24.Enabled = true;
            Form.diM23.Enabled = true;
            Form.gpRollers.Enabled = !isFormatF1 && !isFormatF6;
            Form.diS13.Enabled = true;
            Form.diS17.Enabled = true;
            Form.diS11.Enabled = true;
            Form.diS14.Enabled = true;
            Form.diS16.Enabled = true;
            Form.diS18.Enabled = true;
            Form.diS15.Enabled = true;
            Form.diS12.Enabled = true;
        }

        /// <summary>
        /// Sets the twelve open/close text boxes to the rbSiemens840Di checked state, so unchecking
        /// it hides all of them on the next call.
        /// </summary>
        public void ActivateAFPSClamps()
        {

            this.Form.tbOpen1.Visible = this.Form.rbSiemens840Di.Checked;
            this.Form.tbClose5.Visible = this.Form.rbSiemens840Di.Checked;
            this.Form.tbOpen4.Visible = this.Form.rbSiemens840Di.Checked;
            this.Form.tbClose3.Visible = this.Form.rbSiemens840Di.Checked;
            this.Form.tbClose4.Visible = this.Form.rbSiemens840Di.Checked;
            this.Form.tbOpen3.Visible = this.Form.rbSiemens840Di.Checked;
            this.Form.tbOpen6.Visible = this.Form.rbSiemens840Di.Checked;
            this.Form.tbOpen2.Visible = this.Form.rbSiemens840Di.Checked;
            this.Form.tbClose6.Visible = this.Form.rbSiemens840Di.Checked;
            this.Form.tbClose1.Visible = this.Form.rbSiemens840Di.Checked;
            this.Form.tbClose2.Visible = this.Form.rbSiemens840Di.Checked;
            this.Form.tbOpen5.Visible = this.Form.rbSiemens840Di.Checked;
        }

        #endregion
    }
}
