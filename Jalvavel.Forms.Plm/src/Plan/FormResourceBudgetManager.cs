/*
 * Drives the resource year budget form. Before opening or creating, a year dialog picks the budget
 * year for the company and resource keyed on the form, and dismissing it cancels the operation by
 * exception. Open loads an existing year row and its week rows, while New builds a year row with
 * default limits and the year's week count; either path generates default week rows when none
 * exist. When the form becomes visible, one RscWeekBudget control per week row is laid out and
 * bound to that row's hours and tons columns, under a strip of month panels scaled in 15-pixel
 * days. The per-week tons/hours constraint flags are snapshotted after save and in BeforeCancel,
 * switched off, then restored in Cancel, and the apply button writes the year limits into each
 * week with the flag off.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using Jalvavel.Forms.Data;
using ElnoRa.Data.Alridex.Plan.Budget;
using NormeLin.Plm.Plan.ResourceYearBudget;
using NormeLin.Plm.Plan.ResourceWeekBudget;
using System.Collections.Generic;
using DevComponents.DotNetBar;

namespace Jalvavel.Forms.Plm.Plan
{
    public sealed class FormResourceBudgetManager : FormStandardManager<FormResourceBudget>
    {
        // Local variables
        private int                LocalI_CpyId       = -1;
        private int                LocalI_RscId       = -1;
        private int                LocalI_BdgYear     = -1;
        /// <summary>
        /// Year budget row id: taken from the year dialog when opening, or from the freshly added
        /// row in New; Open relies on it being set first.
        /// </summary>
        private int                LocalI_iRybId      = -1;
        /// <summary>
        /// Week editor controls, indexed by week number minus one, reused across calls to
        /// LocalS_SetWeeksWidth and read by save, cancel and apply.
        /// </summary>
        private List<RscWeekBudget>LocalLW_RscWkBdgBradavan = null;
        /// <summary>
        /// Month header panels from the last layout, kept so they can be removed and disposed
        /// before the next one.
        /// </summary>
        private PanelEx     []     LocalLp_Months      = null;
        private ResourceYearBudget_Table LocalT_Bdg;
        private ResourceYearBudget_Row   LocalR_Bdg;
        private ResourceWeekBudget_Table LocalT_WkBdg;
        /// <summary>
        /// Snapshot of each week's ConstrainTonsHours flag, filled after save or at the start of a
        /// cancel, and restored by Cancel.
        /// </summary>
        private List<bool>               LocalLB_CstrTnsHrsGot = new List<bool>();

        // Local constants
        private const int LocalC_WeekWidth  = 105;
        /// <summary>
        /// Pixels per calendar day in the month header; seven of them equal LocalC_WeekWidth (7 ×
        /// 15 = 105), so month panels line up with the week columns.
        /// </summary>
        private const int LocalC_WeekMargin = 15;
        /// <summary>
        /// Default year limits and default week values used when a budget or its weeks are
        /// generated.
        /// </summary>
        private const double LocalC_DefaultHoursMax     = 40;
        private const double LocalC_DefaultTonsMax      = 40;
        private const double LocalC_DefaultWeekOvertime = 10;

        // Local properties
        private int          LocalI_YearWeekCount = 0;
        /// <summary>
        /// Replaced by Open with the stored RYB_HMAX and RYB_PMAX; New leaves the defaults, which
        /// match the values it writes to the new row.
        /// </summary>
        private double       LocalDbl_HoursMax    = LocalC_DefaultHoursMax;
        private double       LocalDbl_PlnTonsMax  = LocalC_DefaultTonsMax;


        // Public methods
        public FormResourceBudgetManager() : base()
        {
        }

        protected override void BeforeOpenAndNew()
        {
            // Local variables
            var LF_EnCreation = new bool();

            // Get company
            LocalI_CpyId = Form.ecCle0.ValeurCleInt.ToInt32(0);

            // Get resource
            LocalI_RscId = Form.ecCle1.ValeurCleInt.ToInt32(0);

            // Get year
            var LF_MFY = new FormBudgetYearManager(LocalI_CpyId, LocalI_RscId);

            // The dialog is disposed in the finally block whatever the outcome, so an exception
            // from Load or ShowDialog does not leak it.
            try
            {
                LF_MFY.Load();
                if (LF_MFY.ShowDialog() != DialogResult.OK)
                {
                    LF_EnCreation = true;
                }
                else
                {
                    LocalI_BdgYear = LF_MFY.BdgYear;
                    // The dialog reports whether the chosen year has no budget yet; in that case
                    // the manager switches to creation and New runs, otherwise the existing id is
                    // kept for Open.
                    if (LF_MFY.Creating)
                    {
                        SetEnCreation();
                    }
                    else
                    {
                        LocalI_iRybId = LF_MFY.RybId;
                    }
                }
            }
            finally
            {
                if (LF_MFY != null)
                {
                    LF_MFY.Dispose();
                }
            }

            // Cancel when the year was not chosen
            if (LF_EnCreation)
            {
                // bEnCreation picks the exception type, so the base class can tell whether a new
                // or an open was abandoned.
                if (bEnCreation)
                {
                    throw new CancelNewException("");
                }
                else
                {
                    throw new CancelOpenException("");
                }
            }
        }

        protected override void Open(string Key1 = "", string Key2 = "")
        {
            // Get resource year budget information
            LocalT_Bdg = ResourceYearBudget_Factory.GetById(LocalI_iRybId);
            // Only the first row of the table returned for the id is used.
            LocalR_Bdg = LocalT_Bdg[0];

            // Week count
            LocalI_YearWeekCount = LocalR_Bdg.RYB_WCOUNT.ToInt32(0);

            // Week limit
            LocalDbl_HoursMax = LocalR_Bdg.RYB_HMAX.ToDouble(0);
            LocalDbl_PlnTonsMax = LocalR_Bdg.RYB_PMAX.ToDouble(0);

            // Get weeks
            LocalT_WkBdg = ResourceWeekBudget_Factory.GetByRybId(LocalR_Bdg.RYB_ID.ToInt32(0));
            // A year row with no stored weeks gets one default row per week, so the week controls
            // always have rows to bind to.
            if (LocalT_WkBdg.Count <= 0)
            {
                LocalS_LoadWeeks();
            }
        }

        protected override void New(string Key1 = "", string Nom = "")
        {
            // Get year resource budget for company, resource and year
            LocalT_Bdg = ResourceYearBudget_Factory.GetByCpyRscYear((int)LocalI_CpyId,
                                                                (int)LocalI_RscId,
                                                                (int)LocalI_BdgYear);
            // The new row is built on the table returned for company, resource and year, and then
            // added to it, so its RYB_ID is read only after NewRow.
            LocalR_Bdg = new ResourceYearBudget_Row(LocalT_Bdg.GetTable());
            LocalR_Bdg.RSC_ID    = (int)LocalI_RscId;
            LocalR_Bdg.CPY_ID    = (int)LocalI_CpyId;
            LocalR_Bdg.RYB_YEAR  = LocalI_BdgYear;
            // The week count comes from the calendar year; for a year with 53 weeks, 53 week rows
            // and 53 controls are produced.
            LocalR_Bdg.RYB_WCOUNT = DateTimeFunctions.GetYearWeekCount((int)LocalI_BdgYear);
            LocalR_Bdg.RYB_HMAX  = LocalC_DefaultHoursMax;
            LocalR_Bdg.RYB_PMAX  = LocalC_DefaultTonsMax;
            LocalT_Bdg.NewRow(LocalR_Bdg);
            LocalI_iRybId        = LocalR_Bdg.RYB_ID.ToInt32(0);
            LocalI_YearWeekCount = LocalR_Bdg.RYB_WCOUNT.ToInt32(0);

            // Load weeks
            LocalT_WkBdg = ResourceWeekBudget_Factory.GetByRybId((int)LocalI_iRybId);
            // The week query uses the new row's id; when it finds nothing, default weeks are
            // generated with that id.
            if (LocalT_WkBdg.Count <= 0)
            {
                LocalS_LoadWeeks();
            }
        }

        protected override void AfterOpenAndNew()
        {
            // Initialize the tables
            SpDatabase.Add(LocalT_Bdg);
            SpDatabase.Add(LocalT_WkBdg);

            // Dependencies between the tables
            if (bEnCreation)
            {
                // Only a budget being created gets this link between the week table's RYB_ID and
                // the year table's RYB_ID, since its week rows were generated with the id of a row
                // not yet saved.
                SpDatabase.AddDependency(LocalT_WkBdg, new string[] { "RYB_ID" }, LocalT_Bdg, new string[] { "RYB_ID" }, "");
            }
            // Bind year budget row to form
            Form.resourceYearBudget_RowBindingSource.DataSource = LocalR_Bdg;

            // Prepare the hours and tons booleans list
            LocalLB_CstrTnsHrsGot.Clear();
        }

        /// <summary>
        /// Week rows are deleted before the year row they belong to.
        /// </summary>
        protected override void Delete(CancelEventArgs e)
        {
            // Delete global information
            LocalT_WkBdg.Delete(false);
            LocalT_Bdg.DeleteRowCourant();
        }

        /// <summary>
        /// Records the constraint flags as they stand after a save, so a later cancel goes back to
        /// the saved state; it assumes the week controls exist for every week.
        /// </summary>
        protected override void AfterSave()
        {
            // Local variables
            var LI_WeekIdx = new int();

            // Save the states in the booleans list
            LocalLB_CstrTnsHrsGot.Clear();
            for (LI_WeekIdx = 0; LI_WeekIdx < LocalI_YearWeekCount; LI_WeekIdx = LI_WeekIdx + 1)
            {
                LocalLB_CstrTnsHrsGot.Add(LocalLW_RscWkBdgBradavan[LI_WeekIdx].ConstrainTonsHours);
            }
            // Handle form event
            base.AfterSave();
        }

        /// <summary>
        /// Each week's flag is captured here if no snapshot exists yet at that index, then switched
        /// off so the cancel can revert the bound values with the constraint released, as the apply
        /// button does.
        /// </summary>
        protected override void BeforeCancel()
        {
            // Local variables
            var LI_WeekIdx = 0;

            // Release the constraints
            for (LI_WeekIdx = 0; LI_WeekIdx < LocalI_YearWeekCount; LI_WeekIdx = LI_WeekIdx + 1)
            {
                if (LocalLB_CstrTnsHrsGot.Count <= LI_WeekIdx)
                {
                    LocalLB_CstrTnsHrsGot.Add(LocalLW_RscWkBdgBradavan[LI_WeekIdx].ConstrainTonsHours);
                }
                LocalLW_RscWkBdgBradavan[LI_WeekIdx].ConstrainTonsHours = false;
            }

            // Handle form event
            base.BeforeCancel();
        }

        /// <summary>
        /// Puts back the flags captured after save or in BeforeCancel; with an empty snapshot
        /// nothing is restored.
        /// </summary>
        protected override void Cancel()
        {
            // Local variables
            var LI_WeekIdx = new int();

            // Restore the states from the booleans list
            if (LocalLB_CstrTnsHrsGot.Count > 0)
            {
                for (LI_WeekIdx = 0; LI_WeekIdx < LocalI_YearWeekCount; LI_WeekIdx = LI_WeekIdx + 1)
                {
                    LocalLW_RscWkBdgBradavan[LI_WeekIdx].ConstrainTonsHours = LocalLB_CstrTnsHrsGot[LI_WeekIdx];
                }
            }
        }

        /// <summary>
        /// Hooks and unhooks the same two handlers, so each subscription in HandleEvents has its
        /// match in UnhandleEvents.
        /// </summary>
        protected override void HandleEvents()
        {
            // Inherited events
            base.HandleEvents();

            // Resource budget
            Form.ecCle1.Enter += this.LocalSL_ecCptDisp_Enter;
            Form.btnApply.Click += this.LocalS_btnApply_Click;
        }

        protected override void UnhandleEvents()
        {
            // Inherited events
            base.UnhandleEvents();

            // Resource Budget
            Form.ecCle1.Enter -= this.LocalSL_ecCptDisp_Enter;
            Form.btnApply.Click -= this.LocalS_btnApply_Click;
        }

        /// <summary>
        /// Layout waits until the form is visible, because week heights depend on the current panel
        /// sizes.
        /// </summary>
        protected override void FormVisible()
        {
            // Inherited event
            base.FormVisible();

            // Reload week widths
            LocalS_SetWeeksWidth();

            // Reload months
            LocalS_LoadMonths();

            // Set the first control
            if (!Form.diWeekHoursCnt.Focus())
            {
                // When Focus fails, making the control active still makes it the first one to get
                // focus.
                Form.ActiveControl = Form.diWeekHoursCnt;
            }
        }
        /// <summary>
        /// Sizes the scroll content to the weeks and builds one bound editor per week row. Each
        /// control sits at week index × 105 px, so week 10 (index 9) starts at x = 945. Existing
        /// controls are reused and rebound, and only missing entries are created.
        /// </summary>
        private void LocalS_SetWeeksWidth()
        {
            // Pnl content width
            Form.pnlContent.Width = LocalC_WeekWidth * LocalI_YearWeekCount;

            // Refreshing
            Form.SuspendLayout();

            // Delete the previous controls
            if (LocalLW_RscWkBdgBradavan == null)
            {
                // The first call creates the list; later calls reuse its controls and remove the
                // trailing one when it holds more entries than the year has weeks.
                LocalLW_RscWkBdgBradavan = new List<RscWeekBudget>();
            }
            else if (LocalLW_RscWkBdgBradavan.Count > LocalI_YearWeekCount)
            {
                Form.pnlWeeks.Controls.Remove(LocalLW_RscWkBdgBradavan[LocalLW_RscWkBdgBradavan.Count - 1]);
                LocalLW_RscWkBdgBradavan[LocalLW_RscWkBdgBradavan.Count - 1].DataBindings.Clear();
                LocalLW_RscWkBdgBradavan[LocalLW_RscWkBdgBradavan.Count - 1].Dispose();
                LocalLW_RscWkBdgBradavan[LocalLW_RscWkBdgBradavan.Count - 1] = null;
                LocalLW_RscWkBdgBradavan.RemoveAt((LocalLW_RscWkBdgBradavan.Count - 1));
            }

            // It creates week budget panels
            int LocalL_WeekHeight = Form.pnlContent.Height - Form.pnlMonths.Height;
            int LocalI_WeekCount = 0;

            foreach (ResourceWeekBudget_Row LocalR_WkBdg in LocalT_WkBdg)
            {
                // New control
                if (LocalLW_RscWkBdgBradavan.Count < LocalI_WeekCount + 1)
                {
                    LocalLW_RscWkBdgBradavan.Add(null);
                }

                if (LocalLW_RscWkBdgBradavan[LocalI_WeekCount] == null)
                {
                    LocalLW_RscWkBdgBradavan[LocalI_WeekCount] = new RscWeekBudget()
                    {
                        Dock = DockStyle.None,
                        Size = new Size(LocalC_WeekWidth, LocalL_WeekHeight),
                        Location = new Point(LocalI_WeekCount * LocalC_WeekWidth, 0),
                        BorderStyle = BorderStyle.None
                    };
                }

                // Remove bindings
                LocalLW_RscWkBdgBradavan[LocalI_WeekCount].DataBindings.Clear();

                // Datasetting
                LocalLW_RscWkBdgBradavan[LocalI_WeekCount].InitFromRow(LocalR_WkBdg, LocalDbl_HoursMax, LocalDbl_PlnTonsMax);
                // OnPropertyChanged pushes edits in a week control into the row at once, instead
                // of waiting for validation.
                LocalLW_RscWkBdgBradavan[LocalI_WeekCount].DataBindings.Add(
                    new Binding("HoursValue", LocalR_WkBdg, "RWB_HCOUNT",
                    false, DataSourceUpdateMode.OnPropertyChanged));
                LocalLW_RscWkBdgBradavan[LocalI_WeekCount].DataBindings.Add(
                    new Binding("TonsValue", LocalR_WkBdg, "RWB_PCOUNT",
                    false, DataSourceUpdateMode.OnPropertyChanged));
                LocalI_WeekCount = LocalI_WeekCount + 1;
            }

            // Add weeks controls
            Form.pnlWeeks.Controls.AddRange(LocalLW_RscWkBdgBradavan.ToArray());

            // Stop refreshing
            Form.ResumeLayout();
        }

        /// <summary>
        /// Generates week rows 1 to N for the current year budget id, each set to the default hours
        /// and tons, not to the year row's stored limits.
        /// </summary>
        private void LocalS_LoadWeeks()
        {
            int weekCount = 0;

            while (weekCount < LocalI_YearWeekCount)
            {
                var newRscBdgWk = new ResourceWeekBudget_Row(LocalT_WkBdg.GetTable());
                newRscBdgWk.RYB_ID = (int)LocalI_iRybId;
                newRscBdgWk.RWB_WEEK = weekCount + 1;
                newRscBdgWk.RWB_HCOUNT = LocalC_DefaultHoursMax;
                newRscBdgWk.RWB_PCOUNT = LocalC_DefaultTonsMax;
                LocalT_WkBdg.NewRow(newRscBdgWk);
                weekCount = weekCount + 1;
            }
        }
        /// <summary>
        /// Builds 14 header panels laid out left to right by accumulating widths. Panel 0 is the
        /// lead-in before January, panels 1 to 12 are the months and panel 13 has zero width. With
        /// a lead-in offset of 3, January starts at x = 45 and is 31 × 15 = 465 px wide, so
        /// February starts at x = 510.
        /// </summary>
        private void LocalS_LoadMonths()
        {
            // Local variables
            var LocalC_MonthCount = new int();
            var LocalL_JanX = new int();
            var LocalL_WeekPosActif = new int();
            var LocalL_WeekWidthActif = new int();
            string LocalStr_MonthName = "";

            // Refreshing
            Form.SuspendLayout();

            // Delete previous controls
            if (LocalLp_Months != null)
            {
                int LI_Idx;
                for (LI_Idx = 0; LI_Idx < LocalLp_Months.Length; LI_Idx++)
                {
                    if (LocalLp_Months[LI_Idx] != null)
                    {
                        Form.pnlMonths.Controls.Remove(LocalLp_Months[LI_Idx]);
                        LocalLp_Months[LI_Idx].Dispose();
                        LocalLp_Months[LI_Idx] = null;
                    }
                }
                LocalLp_Months = null;
            }

            // It creates labels, one by month
            LocalLp_Months = new PanelEx[14];

            // Offset of the first week of the year
            LocalL_JanX = DateTimeFunctions.GetJan1stWeekOffset(LocalI_BdgYear);

            for (LocalC_MonthCount = 0; LocalC_MonthCount < 14; LocalC_MonthCount++)
            {
                // Width of the actual month
                switch (LocalC_MonthCount)
                {
                    case 0:
                        // The offset for January 1st is scaled by the same 15 pixels per day as
                        // the months.
                        LocalL_WeekWidthActif = LocalC_WeekMargin * LocalL_JanX;
                        LocalStr_MonthName = "";
                        break;
                    case 13:
                        LocalL_WeekWidthActif = 0;
                        LocalStr_MonthName = "";
                        break;
                    default:
                        // Month width follows the real day count, so February is 435 px in a leap
                        // year and 420 px otherwise.
                        LocalL_WeekWidthActif = LocalC_WeekMargin * System.DateTime.DaysInMonth((int)LocalI_BdgYear, LocalC_MonthCount);
                        // MonthNames is zero-based, hence the minus one, and it follows the
                        // current UI culture.
                        LocalStr_MonthName = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.MonthNames[LocalC_MonthCount - 1];
                        break;
                }

                // New control
                var LocalP_Month = new PanelEx()
                {
                    ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014,
                    Style =
                    {
                        Alignment = StringAlignment.Center,
                        BackColor1 = { ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground },
                        BackColor2 = { ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2 },
                        Border = DevComponents.DotNetBar.eBorderType.Sunken,
                        BorderColor = { ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder },
                        ForeColor = { ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText },
                    },
                    Text = LocalStr_MonthName

                };

                // Apply the gradient style
                LocalP_Month.Style.GradientAngle = 90;


                // Position
                LocalP_Month.Location = new Point(LocalL_WeekPosActif, 0);

                // Size
                LocalP_Month.Size = new Size(LocalL_WeekWidthActif, Form.pnlMonths.Height);


                // Background color
                LocalP_Month.CanvasColor = SystemColors.Control;

                // Miscelaneous alignment
                LocalP_Month.Dock = DockStyle.None;

                // Control name
                LocalP_Month.Name = "pnlMois" + LocalC_MonthCount.ToString();

                // Save the new control
                LocalLp_Months[LocalC_MonthCount] = LocalP_Month;

                // Next position
                LocalL_WeekPosActif = LocalL_WeekPosActif + LocalL_WeekWidthActif;
            }

            // Add days and months controls
            Form.pnlMonths.Controls.AddRange(LocalLp_Months);

            // Stop refreshing
            Form.ResumeLayout();
        }

        /// <summary>
        /// Each time the resource key is entered, its lookup is switched to a query of the
        /// resources that have a schedule for the company currently in ecCle0, or -1 when that key
        /// is not numeric.
        /// </summary>
        private void LocalSL_ecCptDisp_Enter(object sender, EventArgs e)
        {
            // Handle events control
            Form.ecCle1.ModeRequete = true;
            Form.ecCle1.Requete = NormeLin.Plm.WorkResource.ResourceCompanySchedule.ResourceCompanySchedule_Factory.QryResourceWithSchedule4Cpy(Form.ecCle0.ValeurCleInt.ToInt32(-1));
        }

        /// <summary>
        /// Copies the year row's hours and tons limits into every week. Each week's constraint flag
        /// is switched off while both values are written and then set back, so the two values are
        /// written as given.
        /// </summary>
        private void LocalS_btnApply_Click(object sender, EventArgs e)
        {
            // Local variables
            var LocalDbl_Hrs = LocalR_Bdg.RYB_HMAX.ToDouble(0);
            var LocalDbl_Tons = LocalR_Bdg.RYB_PMAX.ToDouble(0);
            var LocalI_WeekIdx = new int();
            var LocalB_Tons = new bool();

            // Stock the info from the form into our list
            for (LocalI_WeekIdx = 0; LocalI_WeekIdx < LocalI_YearWeekCount; LocalI_WeekIdx = LocalI_WeekIdx + 1)
            {
                LocalB_Tons = LocalLW_RscWkBdgBradavan[LocalI_WeekIdx].ConstrainTonsHours;
                LocalLW_RscWkBdgBradavan[LocalI_WeekIdx].ConstrainTonsHours = false;
                LocalLW_RscWkBdgBradavan[LocalI_WeekIdx].HoursValue = LocalDbl_Hrs;
                LocalLW_RscWkBdgBradavan[LocalI_WeekIdx].TonsValue = LocalDbl_Tons;
                LocalLW_RscWkBdgBradavan[LocalI_WeekIdx].ConstrainTonsHours = LocalB_Tons;
            }
        }
    }
}
