/*
 * Sets which feedback-form controls are shown, and what their captions say, according to the
 * entity type returned by GetType() and a few flags of the manager. SetControlsVisible runs one
 * branch per type and, for parts, nestings and assemblies, then applies a shared tail: fab job
 * fields, the previous-count checkboxes tied to _autoControlEnabled, the day schedule tied to
 * _isReleased, a layout change and the workstation picker's data source chosen from DefaultWsRow.
 * The smaller helpers bind the employee mood control and switch the previous-count labels between
 * a plain style and an underlined, hand-cursor style. They also attach or detach one SuperTooltip
 * shared by those two labels; RemoveTolTip only detaches something after CreateTolTip has run.
 */
using System;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Forms.Metro;
using Jalvavel.WorkshopAssistant.Modules;

namespace Jalvavel.WorkshopAssistant.Forms
{
    internal sealed partial class FormFeedbackManager : MetroUserControlManager<FormFeedback, Context>, IWorkstationSwitch
    {
        #region Produced_Quantity

        /// <summary>
        /// The default branch is valid only while the operations tab is selected; it hides nearly
        /// everything and returns early, so the shared tail after the switch runs only for Part,
        /// Nesting and Assembly. Any other type outside the operations tab ends in an
        /// InvalidOperationException.
        /// </summary>
        private void SetControlsVisible()
        {

            // Phase and job fields appear only when the company parameter is on and the phase
            // column of the filter layout (_columnStyle) exists with a positive width, so a
            // hidden or collapsed column also hides them.
            bool enableFinance = Context.Company.Parameters.bPhase && _columnStyle != null && _columnStyle.Width > 0;

            switch (GetType())
            {
                case ProductionEntityType.Part:
                    // SetControlsForPart runs before the assignments below, so any of these same
                    // controls that it touches end with the values set here.
                    SetControlsForPart();
                    Form.dbstbProject.Visible = true;
                    Form.dbstbProject.Enabled = true;

                    Form.lblDrawingBarTyp.Visible = true;
                    Form.dbstbDrawing.Visible = true;

                    // Phase and job labels and boxes follow enableFinance for parts and nestings,
                    // while assemblies always hide them.
                    Form.lblPhase.Visible = enableFinance;
                    Form.lblJob.Visible = enableFinance;
                    Form.dbstbPhase.Visible = enableFinance;
                    Form.dbstbJob.Visible = enableFinance;

                    Form.lblAssembly.Visible = true;
                    Form.lblAssembly.Text = Traduction.TradWord("Assemblage");
                    
                    Form.dbstbAssembly.Visible = true;
                    Form.dbstbNesting.Visible = false;
                    Form.lblProfil.Visible = true;
                    Form.dbstbProfile.Visible = true;
                    Form.lblThickness.Visible = true;
                    Form.dbstbThickness.Visible = true;
                    Form.dbstbBarTyp.Visible = false; // for part visualization
                    Form.lblProjectNesting.Text = Traduction.TradWord("Projet");

                    Form.lblDrawingBarTyp.Text = Traduction.TradWord("Plan");

                    // Storage and location boxes are hidden for parts and shown for nestings and
                    // assemblies.
                    Form.tbStorage.Visible = false;
                    Form.tbLocation.Visible = false;
                    break;
                case ProductionEntityType.Nesting:

                    // Nestings hide the project box and the assembly box and show the nesting,
                    // profile and thickness boxes instead; the assembly label stays visible with
                    // the profile bar caption.
                    Form.dbstbProject.Visible = false;
                    Form.lblProfil.Visible = true;
                    Form.lblAssembly.Text = Traduction.TradWord("Barre de profilé");
                    Form.dbstbJob.Visible = enableFinance;
                    Form.dbstbAssembly.Visible = false;
                    // The bar type box depends on _isActivated, and unlike its label nothing later
                    // in this branch overrides it.
                    Form.dbstbBarTyp.Visible = _isActivated;
                    Form.lblPhase.Visible = enableFinance;
                    Form.lblJob.Visible = enableFinance;
                    
                    Form.lblAssembly.Visible = true;
                    
                    Form.dbstbPhase.Visible = enableFinance;
                    
                    Form.lblProjectNesting.Text = Traduction.TradWord("Nesting");

                    Form.lblDrawingBarTyp.Text = Traduction.TradWord("Barre de profilé");

                    Form.dbstbProject.Enabled = true;
                    Form.lblDrawingBarTyp.Visible = _isActivated;
                    Form.dbstbDrawing.Visible = false;

                    Form.tbStorage.Visible = true;
                    Form.dbstbNesting.Visible = true;
                    Form.lblProfil.Visible = true;
                    Form.dbstbProfile.Visible = true;
                    Form.lblThickness.Visible = true;
                    Form.dbstbThickness.Visible = true;
                    Form.tbLocation.Visible = true;

                    // This overrides the earlier _isActivated setting and the "Barre de
                    // profilé" text, so for a nesting the label is always visible and reads
                    // "Plans".
                    Form.lblDrawingBarTyp.Visible = true;
                    Form.lblDrawingBarTyp.Text = Traduction.TradWord("Plans");
                    
                    break;
                case ProductionEntityType.Assembly:
                    // Assemblies show the nesting box but hide project, phase, job, profile and
                    // thickness, whatever enableFinance says.
                    Form.dbstbProject.Visible = false;
                    Form.lblAssembly.Visible = true;
                    Form.dbstbAssembly.Visible = false;
                    Form.lblAssembly.Text = Traduction.TradWord("Assemblage");
                    Form.lblJob.Visible = false;

                    Form.lblProfil.Visible = false;

                    Form.dbstbPhase.Visible = false;
                    Form.lblPhase.Visible = false;

                    Form.dbstbJob.Visible = false;
                    Form.dbstbProfile.Visible = false;

                    Form.dbstbNesting.Visible = true;
                    Form.lblDrawingBarTyp.Visible = true;
                    Form.lblDrawingBarTyp.Text = Traduction.TradWord("Plan");
                    // This second assignment replaces the text set just above, so the assembly
                    // label reads "Plans", as it does for nestings.
                    Form.lblDrawingBarTyp.Text = Traduction.TradWord("Plans");
                    Form.dbstbProject.Enabled = true;
                    Form.lblProjectNesting.Text = Traduction.TradWord("Nesting");

                    Form.lblDrawingBarTyp.Visible = true;
                    Form.dbstbDrawing.Visible = false;

                    Form.dbstbAssembly.Visible = false;
                    
                    Form.dbstbBarTyp.Visible = false;
                    
                    Form.dbstbThickness.Visible = false;
                    Form.lblThickness.Visible = false;
                    Form.tbStorage.Visible = true;
                    Form.tbLocation.Visible = true;
                    break;
                default:
                    if (IsOperationsTabSelected())
                    {
                        Form.dbstbProject.Visible = true;
                        // The null-conditional makes a null operation list compare as not greater
                        // than zero, so a null or empty list leaves the project box enabled; it is
                        // disabled only while some operation is in checking progress.
                        if (_operations?.Count > 0 && _operations.HasOperationInCheckingProgress())
                            Form.dbstbProject.Enabled = false;
                        else
                            Form.dbstbProject.Enabled = true;

                        SetControlsForPart();

                        Form.lblDrawingBarTyp.Visible = false;
                        Form.dbstbDrawing.Visible = false;
                        Form.dbstbPhase.Visible = false;
                        Form.dbstbJob.Visible = false;
                        Form.lblPhase.Visible = false;
                        Form.lblJob.Visible = false;
                        Form.lblAssembly.Visible = false;
                        Form.dbstbAssembly.Visible = false;
                        Form.dbstbNesting.Visible = false;
                        Form.lblProfil.Visible = false;
                        Form.dbstbProfile.Visible = false;
                        Form.lblThickness.Visible = false;
                        Form.dbstbThickness.Visible = false;
                        Form.lblPartialPrevious.Visible = false;
                        Form.lblTotalPrevious.Visible = false;
                        Form.chbPartialPrevious.Visible = false;
                        Form.chbTotalPrevious.Visible = false;
                        Form.lblDaySchedule.Visible = false;
                        Form.chbDaySchedule.Visible = false;
                        Form.dbstbBarTyp.Visible = false;
                        Form.lblProjectNesting.Text = Traduction.TradWord("Projet");
                        Form.lblDrawingBarTyp.Text = Traduction.TradWord("Plan");
                        Form.lbFabJob.Visible = false;
                        Form.dbstbFabjob.Visible = false;
                        Form.lbWorkstation.Visible = false;
                        Form.dbstbWorkstation.Visible = false;
                        Form.tbStorage.Visible = false;
                        Form.tbLocation.Visible = false;
                        // Returning here skips the shared tail, so the fab job and workstation
                        // controls hidden just above stay hidden on the operations tab.
                        return;
                    }
                    throw new InvalidOperationException();
            }

            // Only the three entity branches reach this point, and for all of them the fab job
            // pair is shown.
            Form.lbFabJob.Visible = true;           
            Form.dbstbFabjob.Visible = true;           
            Form.lblPartialPrevious.Visible = _autoControlEnabled;
            Form.lblTotalPrevious.Visible = _autoControlEnabled;
            Form.chbPartialPrevious.Visible = _autoControlEnabled;
            Form.chbTotalPrevious.Visible = _autoControlEnabled;
            Form.lblDaySchedule.Visible = _isReleased;
            Form.chbDaySchedule.Visible = _isReleased;

            // With auto control off and the entity released, panels 4, 5 and 6 are taken out of
            // tableLayoutPanel1 and only panel 6 is put back, at column 4, row 2; panels 4 and 5
            // stay out of that layout.
            if ((!_autoControlEnabled) && _isReleased)
            {
                //Re-Edit the layout for others normal screens
                Form.tableLayoutPanel1.Controls.Remove(Form.tableLayoutPanel4);
                Form.tableLayoutPanel1.Controls.Remove(Form.tableLayoutPanel5);
                Form.tableLayoutPanel1.Controls.Remove(Form.tableLayoutPanel6);

                Form.tableLayoutPanel1.Controls.Add(Form.tableLayoutPanel6, 4, 2);
            }
            // A default workstation row whose WS_CON converts to 1 switches the picker to
            // PLM_WS_CON, showing WS_ALIAS and keyed by WS_ID; no row or any other value uses
            // ST_DEPARTMENT_ONLY keyed by SDO_ID.
            if (DefaultWsRow != null && DefaultWsRow.WS_CON.ToInt32(0) == 1)
            {
                Form.lbWorkstation.Visible = true;
                Form.lbWorkstation.Text = Traduction.TradWord("Processkonfiguration");
                Form.dbstbWorkstation.Champ = "WS_ALIAS";
                Form.dbstbWorkstation.ChampCle = "WS_ID";
                Form.dbstbWorkstation.Table = "PLM_WS_CON";
            }
            else
            {
                Form.lbWorkstation.Text = "Ma station" + ":";
                Form.dbstbWorkstation.Champ = "SDO_ALIAS";
                Form.dbstbWorkstation.ChampCle = "SDO_ID";
                Form.dbstbWorkstation.Table = "ST_DEPARTMENT_ONLY";

                // The label shows when there is no default row or when that row has an alias; a
                // row whose WS_ALIAS is null or DBNull hides it.
                Form.lbWorkstation.Visible = (DefaultWsRow == null || !DefaultWsRow.WS_ALIAS.IsNullOrDbNull());
            }
            // The picker box mirrors the label in both branches, so it is shown whenever the label
            // is.
            Form.dbstbWorkstation.Visible = Form.lbWorkstation.Visible;
        }

        private void ProcessEmployeeMood()
        {
            // The mood control is shown and bound only when TodayMoodParam is not None; otherwise
            // it is left as it was.
            if (Context.Employee.TodayMoodParam != MoodStatus.None)
            {
                Form.rmEmployeeMood.Visible = true;
                var bs = new BindingSource();
                Form.rmEmployeeMood.EmployeeId = Context.Employee.Id;
                bs.DataSource = Context.Employee;
                // The two-way binding with OnPropertyChanged writes the control's MoodStatus back
                // to the employee's TodayMoodParam as soon as it changes. WinForms rejects a
                // second binding to the same property, so this must run at most once per control.
                Form.rmEmployeeMood.DataBindings.Add(new Binding("MoodStatus", bs, "TodayMoodParam", true,
                    DataSourceUpdateMode.OnPropertyChanged));
            }
        }

        private void ProcessPartiallNumberPrevious()
        {
            // The hand cursor and the underline tags mark the previous-count labels as clickable;
            // ProcessNormalNumberPrevious restores the plain captions.
            Form.chbTotalPrevious.Cursor = Cursors.Hand;
            Form.lblTotalPrevious.Text = "<u>" + Traduction.TradWord("Cumb.jqd'à pces.") + "</u>";
            Form.chbPartialPrevious.Cursor = Cursors.Hand;
            Form.lblPartialPrevious.Text = "<u>" + Traduction.TradWord("Cumb.jqd'à l\'op.") + "</u>";

        }

        private void ProcessNormalNumberPrevious()
        {
            // Setting Cursor to null resets it, so the checkbox shows the cursor it inherits
            // instead of the hand.
            Form.chbTotalPrevious.Cursor = null;
            Form.lblTotalPrevious.Text = Traduction.TradWord("Cumb.jqd'à pces.");
            Form.chbPartialPrevious.Cursor = null;
            Form.lblPartialPrevious.Text = Traduction.TradWord("Cumb.jqd'à l\'op.");
        }

        /// <summary>
        /// Both labels share one tooltip info object. The null check on _superTooltipInfo keeps
        /// repeat calls from attaching it twice.
        /// </summary>
        private void CreateTolTip()
        {
            if (_superTooltip == null)
            {
                _superTooltip = new DevComponents.DotNetBar.SuperTooltip();
            }
            if (_superTooltipInfo == null)
            {
                _superTooltipInfo = new DevComponents.DotNetBar.SuperTooltipInfo
                {
                    HeaderText = Traduction.TradWord("Détail du compteur"), 
                    BodyText = Traduction.TradWord("Le compteur détaillé avec la quantité de l'ordre correspondant à c'est opération"),
                    BodyImage = Properties.Resources.Lock
                };
                // The position is set only when the info object is created, which happens together
                // with the attachment to both labels.
                _superTooltip.PositionBelowControl = true;

                _superTooltip.SetSuperTooltip(Form.lblTotalPrevious, _superTooltipInfo);
                _superTooltip.SetSuperTooltip(Form.lblPartialPrevious, _superTooltipInfo);
            }
        }

      /// <summary>
      /// Detaches the shared tooltip from both labels, then clears both fields whether or not
      /// anything was attached, so the next CreateTolTip builds a new tooltip and info and attaches
      /// them again.
      /// </summary>
      private void RemoveTolTip()
      {
            if (_superTooltipInfo != null)
            {
                  // This relies on _superTooltip being non-null whenever _superTooltipInfo is, which
                  // CreateTolTip ensures by creating the tooltip first.
                  _superTooltip.SetSuperTooltip(Form.lblTotalPrevious, null);
                  _superTooltip.SetSuperTooltip(Form.lblPartialPrevious, null);
            }
            _superTooltipInfo = null;
            _superTooltip = null;
      }

        #endregion Produced_Quantity
    }
}
