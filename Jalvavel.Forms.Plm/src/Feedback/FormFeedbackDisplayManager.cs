/*
 * Loads the current company's raw and consolidated feedback tables, binds them to the form's two
 * grids, and formats the raw grid as its cells are drawn. Open fetches both tables and assigns the
 * binding sources before delegating to base.Open. HandleEvents and UnhandleEvents attach and
 * detach the same two handlers in matching pairs. The formatting handler gives rows that share a
 * GUID the same colour, then overrides individual cells to mark positive quantities and the
 * processing status. The button handler collects a selection from an employee dialog and passes it
 * to a consolidation process.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ElnoRa;
using System.Web;

using Jalvavel.Forms;
using Jalvavel.Forms.Data;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Feedback.FeedbackFbkRaw;
using NormeLin.Plm.Feedback.FeedbackFbkCsl;
using Jalvavel.Processes.Plm.Feedback;

namespace Jalvavel.Forms.Plm.Feedback
{
    public class FormFeedbackDisplayManager : FormStandardManager<FormFeedbackDisplay>
    {
        #region Fields

        /// <summary>
        /// Each table is filled in Open and becomes the data source of a binding source, so both
        /// grids show these objects.
        /// </summary>
        private FeedbackFbkRaw_Table feedbackFbkRawTable;
        private FeedbackFbkCsl_Table feedbackFbkCslTable;
        #endregion

        #region Properties

        /// <summary>
        /// Column helpers built in the constructor around the two grids of the form.
        /// </summary>
        private CslColumns cslColumns;
        private RawColumns rawColumns;

        /// <summary>
        /// Palette that colour allocation cycles through; its length sets how many colours
        /// alternate.
        /// </summary>
        private System.Drawing.Color[] colors = new System.Drawing.Color[] { System.Drawing.Color.LightBlue, System.Drawing.Color.LightSteelBlue };
        /// <summary>
        /// Keeps the colour given to each GUID, so a GUID keeps the same colour each time its cells
        /// are formatted again.
        /// </summary>
        private Dictionary<Guid, System.Drawing.Color> allocatedColors = new Dictionary<Guid, System.Drawing.Color>();
        /// <summary>
        /// Grows by one for each new GUID; taken modulo the palette length it gives LightBlue,
        /// LightSteelBlue, LightBlue for the first, second and third GUID.
        /// </summary>
        private int newColorIndex = 0;
        #endregion

        #region Constructors

        public FormFeedbackDisplayManager()
        {
            this.cslColumns = new CslColumns(this.Form.spdgvxFFC);
            this.rawColumns = new RawColumns(this.Form.spdgvxFFR);
        }
        #endregion

        #region FormStandardManager implementations

        protected override void Open(string Key)
        {
            //Form data
            this.feedbackFbkRawTable = FeedbackFbkRaw_Factory.GetByCpyIdTop(CurrentCompany.ID, 2000);
            this.feedbackFbkCslTable = FeedbackFbkCsl_Factory.GetByCpyIdTop(CurrentCompany.ID, 2000);
            
            this.Form.feedbackFbkRawTableBindingSource.DataSource = this.feedbackFbkRawTable;
            this.Form.feedbackFbkCslTableBindingSource.DataSource = this.feedbackFbkCslTable;

            // The binding sources are set before base.Open runs.
            base.Open(Key);
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();

            //Handle Events
            this.Form.spdgvxFFR.CellFormatting += new NormeLinGridViewCellFormattingEventHandler(spdgvxFFR_CellFormatting);
            this.Form.btnConsolidEmployeeCsl.Click += new EventHandler(btnConsolidEmployeeCsl_Click);
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            //Unhandle Events
            this.Form.btnConsolidEmployeeCsl.Click -= new EventHandler(btnConsolidEmployeeCsl_Click);
            // Removing a new delegate works because it equals the one added, having the same
            // target and method.
            this.Form.spdgvxFFR.CellFormatting -= new NormeLinGridViewCellFormattingEventHandler(spdgvxFFR_CellFormatting);
        }

        #endregion

        #region Events

        private void spdgvxFFR_CellFormatting(object sender, NormeLinGridViewCellFormattingEventArgs e)
        {
            ValvoNia.Base.Enums.QuarantineError quarantineError;

            // A row that is not a FeedbackFbkRaw_Row yields null, and then the cell keeps its
            // default formatting.
            var row = this.Form.spdgvxFFR.Rows[e.RowIndex].DataBoundItem as FeedbackFbkRaw_Row;

            Guid fbkPrtId = Guid.Empty;

            if (row != null)
            {
                //Based on the Feedback Production item the rows are assigned to different colors. 
                //Each Feedback production item, when viewed as a whole are assigned a color from set colors. 
                //Each Row is assigned a number. The colors are assigned based on the number modulus the number of colors available.
                if (Guid.TryParse(row.FFR_GUID.ToString(), out fbkPrtId))
                {
                    // A row whose FFR_GUID text does not parse as a Guid gets no group colour,
                    // though the checks below still apply.
                    System.Drawing.Color col = System.Drawing.Color.Empty;
                    if (this.allocatedColors.ContainsKey(fbkPrtId))
                    {
                        col = this.allocatedColors[fbkPrtId];
                    }
                    else
                    {
                        //Allocate New color;
                        col = this.colors[this.newColorIndex++ % this.colors.Length];
                        this.allocatedColors.Add(fbkPrtId, col);
                    }

                    e.CellStyle.BackColor = col;
                    // The selection colour matches the group colour, so selecting a row does not
                    // hide which group it belongs to.
                    e.CellStyle.SelectionBackColor = col;
                }
                
                //MAPPING QUANTITIES
                bool emptyOrError = false;
                // Only the listed quantity columns are checked. A value above zero flags the cell,
                // so FFR_WS_MM of 3 turns red and 0 keeps the group colour.
                switch (this.Form.spdgvxFFR.Columns[e.ColumnIndex].DataPropertyName)
                {
                    case "FFR_BAR_MM":      emptyOrError = row.FFR_BAR_MM.ToInt32(0) > 0;       break;
                    case "FFR_WS_MM":       emptyOrError = row.FFR_WS_MM.ToInt32(0) > 0;        break;
                    case "FFR_COM_MM":      emptyOrError = row.FFR_COM_MM.ToInt32(0) > 0;       break;
                    case "FFR_DWG_MM":      emptyOrError = row.FFR_DWG_MM.ToInt32(0) > 0;       break;
                    case "FFR_ASS_MM":      emptyOrError = row.FFR_ASS_MM.ToInt32(0) > 0;       break;
                    case "FFR_PCE_MM":      emptyOrError = row.FFR_PCE_MM.ToInt32(0) > 0;       break;
                    case "FFR_PRF_MM":      emptyOrError = row.FFR_PRF_MM.ToInt32(0) > 0;       break;
                    case "FFR_MAT_MM":      emptyOrError = row.FFR_MAT_MM.ToInt32(0) > 0;       break;
                    case "FFR_TRT_MM":      emptyOrError = row.FFR_TRT_MM.ToInt32(0) > 0;       break;
                    case "FFR_EMP_MM":      emptyOrError = row.FFR_EMP_MM.ToInt32(0) > 0;       break;
                    case "FFR_MEF_MM":      emptyOrError = row.FFR_MEF_MM.ToInt32(0) > 0;       break;
                }

                //Set Red color!
                if (emptyOrError)
                {
                    // These colours come after the group colour is set, so they replace it for the
                    // flagged cell only.
                    e.CellStyle.BackColor = System.Drawing.Color.Red;
                    e.CellStyle.SelectionBackColor = System.Drawing.Color.DarkRed;
                    e.CellStyle.ForeColor = System.Drawing.Color.White;
                    e.CellStyle.SelectionForeColor = System.Drawing.Color.Red;
                }

                //ERROR
                if (this.Form.spdgvxFFR.Columns[e.ColumnIndex].DataPropertyName == "FFR_PRC_CNT")
                {
                    // The sign selects the status. Negative values are errors, zero is valid and
                    // positive values are warnings.
                    int feedbackQuarantineError = row.FFR_PRC_CNT.ToInt32(0);
                    if (feedbackQuarantineError < 0)
                    {
                        feedbackQuarantineError *= -1;
                        // A value of -3 becomes 3 and is cast to QuarantineError. The tooltip
                        // shows the member name, or just the number if no member has that value.
                        quarantineError = (ValvoNia.Base.Enums.QuarantineError)feedbackQuarantineError;
                        this.Form.spdgvxFFR.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = "Error " + quarantineError.ToString();
                        // The text shown in the cell is replaced while the stored value stays the
                        // same.
                        e.Value = "INVALID";
                        return;
                    }
                    else if (feedbackQuarantineError == 0)
                    {
                        this.Form.spdgvxFFR.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = "OK";
                        e.Value = "VALID";
                    }
                    else
                    {
                        // Any positive count shows as WARNING, whatever its size.
                        this.Form.spdgvxFFR.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = "Warning!";
                        e.Value = "WARNING";
                    }
                }
            }
        }
        /// <summary>
        /// Runs the consolidation only when the employee dialog closes with OK; a cancel does
        /// nothing.
        /// </summary>
        private void btnConsolidEmployeeCsl_Click(object sender, EventArgs e)
        {
            using (FormConsolidEmployeeCslManager frmEmployee = new FormConsolidEmployeeCslManager())
            {
                // Load is called before ShowDialog, so the dialog is prepared before it is shown.
                frmEmployee.Load();
                // The dialog's Result is handed to ConsolidCslEmployeeProcess through
                // FormProcess.RunWorkerAsync.
                if (frmEmployee.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    using (FormProcess frmProcess = new FormProcess(new ConsolidCslEmployeeProcess(), false, true, false, false))
                        frmProcess.RunWorkerAsync(frmEmployee.Result);
            }
        }
        #endregion
    }
}
