/*
 * Asks the operator for a bar length and a remnant length, pre-filled from a production feedback
 * row, and checks them before the dialog closes. The constructor reads the row's stored lengths
 * and nesting details (bon, bar number, profile, material, width) into the form and picks
 * millimetres or inches from the local feedback settings. When the dialog is shown, focus goes to
 * the remnant field, and Enter acts as OK. OK runs the validation and closes with DialogResult.OK
 * only if no field error was set. The caller then reads BarLength and RemnantLength.
 */
using View_Feedback_Man = NormeLin.Plm.Feedback.View_Feedback_Man;
using System;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.WSPARAM;
using Jalvavel.Forms.Base.WA;
using Jalvavel.WorkshopAssistant.Modules;
using Traduction = ValvoNia.Base.Traduction;
using Log = ValvoNia.UI.Log;

namespace Jalvavel.WorkshopAssistant.Forms
{
    public class FormAskBarLengthsManager : FormDialogManager<FormAskBarLengths>
    {
        private WSPARAM_Table _wsParamTable;

        private int _workstationId;

        public double BarLength => Form.tbmBarLength.SP_Val;

        public double RemnantLength => Form.tbmRemnantLength.SP_Val;

        public FormAskBarLengthsManager(Context context, View_Feedback_Man.View_Feedback_Man_Row rowMaster, WSPARAM_Table wsParamTable)
            : base(context)
        {
            _workstationId = -1;
            _wsParamTable = wsParamTable;
            UnitConverter unitConverter = new UnitConverter();
            unitConverter.SP_Type = MeasurementType.Distance;
            unitConverter.SP_Nb_Decimale = 0;
            int num;
            // A feedback unit setting of 0 selects millimetres and any other value selects inches.
            // The same unit is applied to both length inputs.
            if (ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.Unit != 0)
            {
                num = 1;
            }
            else
            {
                num = 0;
            }
            int num2 = num;
            if (num2 == 0)
            {
                unitConverter.SP_Unite = Unite.Mm;
            }
            else
            {
                unitConverter.SP_Unite = Unite.Inch;
            }
            // Takes INPUT_WS as an integer and passes WS_ID (itself defaulting to 0) as the
            // fallback value of the conversion.
            _workstationId = rowMaster.INPUT_WS.ToInt32(rowMaster.WS_ID.ToInt32(0));
            Form.tbmRemnantLength.SP_Unite = unitConverter.SP_Unite;
            Form.tbmBarLength.SP_Unite = unitConverter.SP_Unite;
            Form.tbmRemnantLength.SP_Val = rowMaster.INPUT_BAR_CHU.ToDouble();
            Form.tbmBarLength.SP_Val = rowMaster.INPUT_BAR_LEN.ToDouble();
            Form.lbNestBon.Text = rowMaster.NESTING_NES_BON.ToString();
            Form.lbBarNo.Text = rowMaster.NESTING_BAR_IDT.ToString();
            Form.lbProfil.Text = rowMaster.NESTING_PRF_NAM.ToString();
            Form.lbMaterialGrade.Text = rowMaster.NESTING_MAT_NAM.ToString();
            // The width label and its caption are shown only for a strictly positive width, so a
            // width of 0 hides both.
            Form.lbbarWidth.Visible = rowMaster.NESTING_BAR_WDT.ToDouble() > 0.0;
            Form.lbWidth.Visible = rowMaster.NESTING_BAR_WDT.ToDouble() > 0.0;
            // The converter was set to 0 decimals, so the width is displayed as a whole number in
            // the chosen unit.
            Form.lbbarWidth.Text = unitConverter.SetVal(rowMaster.NESTING_BAR_WDT.ToDouble());
        }

        protected override void OnShown()
        {
            base.OnShown();
            FocusRemnantLength();
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            base.Form.BtnCancel.Click += BtnCancel_Click;
            base.Form.BtnOk.Click += BtnOk_Click;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            base.Form.BtnCancel.Click -= BtnCancel_Click;
            base.Form.BtnOk.Click -= BtnOk_Click;
        }

        public override void ManageKeyDown(Keys keyCode)
        {
            base.ManageKeyDown(keyCode);
            // Enter submits only while the OK button is visible.
            if (keyCode == Keys.Return && base.Form.ButtonOkVisible)
            {
                base.Form.BtnOk.PerformClick();
            }
        }

        private void FocusRemnantLength()
        {
            ((Control)base.Form.tbmRemnantLength).Focus();
            base.Form.tbmRemnantLength.SelectAll();
        }

        private void FocusBarLength()
        {
            ((Control)base.Form.tbmBarLength).Focus();
            base.Form.tbmBarLength.SelectAll();
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(base.Form.BtnOk);
            try
            {
                ((Control)base.Form.BtnOk).Focus();
                // Errors left from an earlier attempt are cleared first, so the HasError test
                // below reflects only this click.
                base.Form.errorProvider1.ClearError();
                // Equal values also fail: a remnant of 6000 with a bar of 6000 is rejected. The
                // method goes on to the parameter check anyway, so both fields can be marked at
                // once.
                if (RemnantLength >= BarLength)
                {
                    base.Form.errorProvider1.SetError((Control)base.Form.tbmRemnantLength, Traduction.TradWord("CONF - Reserve length must be lower than Bar Length"));
                    FocusRemnantLength();
                }
                // With no parameter table, only the remnant-versus-bar check applies.
                if (_wsParamTable != null)
                {
                    Func<WSPARAM_Row, bool> func = IsReserveRemnantLengthParam;
                    WSPARAM_Row wSPARAM_Row = _wsParamTable.FirstOrDefault(func);
                    // The minimum bar length rule is enforced only when this workstation's reserve
                    // parameter is present with a value above 0.
                    if (wSPARAM_Row != null && wSPARAM_Row.WPM_N.ToInt32(0) > 0)
                    {
                        func = IsMinimumBarLengthParam;
                        wSPARAM_Row = _wsParamTable.FirstOrDefault(func);
                        // For example, a minimum of 3000 and a bar of 2500 sets an error on the
                        // bar field and focuses it.
                        if (wSPARAM_Row != null && wSPARAM_Row.WPM_N.ToDouble() > BarLength.ToDouble())
                        {
                            base.Form.errorProvider1.SetError((Control)base.Form.tbmBarLength, Traduction.TradWord("CONF - Reserve length must be lower than Bar Length"));
                            FocusBarLength();
                        }
                    }
                }
                if (!base.Form.errorProvider1.HasError)
                {
                    // The dialog stays open whenever either check set an error.
                    base.Close(DialogResult.OK);
                }
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(base.Form.BtnCancel);
            try
            {
                base.Close(DialogResult.Cancel);
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
        }

        private bool IsReserveRemnantLengthParam(WSPARAM_Row row)
        {
            // Matches on the workstation and the exact parameter name. FirstOrDefault uses the
            // first matching row, so any later duplicates are ignored.
            return row.WS_ID.ToInt32(0) == _workstationId && row.WPL_NAM.ToString() == "RESERVE BAR REMNANT LENGTH";
        }

        private bool IsMinimumBarLengthParam(WSPARAM_Row row)
        {
            return row.WS_ID.ToInt32(0) == _workstationId && row.WPL_NAM.ToString() == "minimum_bar_length_for_nest";
        }
    }
}
