/*
 * Tracks which feedback master row is selected, refreshes the bar detail panel from it, and reacts
 * to the automatic history load events. Assigning a different row to CurrentSelectedBar calls
 * CalculateMatIcon. That method resets the remote field colours, fills the remote and expected
 * text boxes, and picks the warning box image, colour scheme and text from the row's quarantine
 * State flags. It then marks fields pink from the row's column errors and calls CalculateSIZIcon.
 * During an automatic load, the begin handler disables the filter and detail panels and sets
 * _resetNeeded, the loading handler runs LoadData with UpdateOnly and then clears it, and the
 * completion handler clears _resetNeeded, re-enables the panels and focuses the grid.
 */
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Base;
using NormeLin.Plm.Feedback;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Ship;
using ZalneBex.Base;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Feedback {
  /// <summary>
  /// Manages the synchronization routine for feedback.
  /// </summary>
  public partial class FormFixMissmatchManager : FormStandardManager<FormFixMissmatch> {

    /// <summary>
    /// The panel is refreshed only when the new value differs from the stored row by the !=
    /// operator, so assigning the same row again, or null twice, leaves the panel as it is.
    /// </summary>
    internal FeedbackHMasterRow CurrentSelectedBar {
      get { return feedbackHMasterRow; }
      set {
        if (feedbackHMasterRow != value) {
          feedbackHMasterRow = value;
          CalculateMatIcon();
        }
      }
    }

    /// <summary>
    /// Only settable from inside this class. It is passed to LoadData on the next automatic load
    /// and then reset to false, so a true value applies to at most one LoadData call until it is
    /// set again.
    /// </summary>
    public bool UpdateOnly {
      get { return _updateOnly; }
      private set { _updateOnly = value; }
    }

    #region Events Responders

    /// <summary>
    /// The event's data source is nulled while LoadData runs and only afterwards set to
    /// Form.bsRawFeedback. UpdateOnly is read before it is cleared.
    /// </summary>
    private void Feedback_HistoryLoadingDataAuto(object sender, LoadingDataAutoEventArgs e) {
      e.DataSource = null;
      LoadData(this.UpdateOnly);
      this.UpdateOnly = false;
      e.DataSource = Form.bsRawFeedback;
    }

    /// <summary>
    /// Start of an automatic load: the top filters and bar details panels stay disabled until the
    /// completed handler re-enables them, and _resetNeeded stays true for that span.
    /// </summary>
    private void Feedback_HistoryBeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e) {
      Form.pnlTopFilters.Enabled = false;
      this.Form.pnlBarDetails.Enabled = false;
      _resetNeeded = true;
    }

    /// <summary>
    /// The view is adjusted to the informer state after _resetNeeded is cleared and before the
    /// panels are re-enabled. Grid focus comes last.
    /// </summary>
    private void Feedback_HistoryLoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e) {
      EnableRepNestDependentButtons(false);
      _resetNeeded = false;
      AlterViewAccordingToInformerState();
      Form.pnlTopFilters.Enabled = true;
      this.Form.pnlBarDetails.Enabled = true;
      FocusOnDataGrid();
    }

    #endregion Events Responders

    #region Fonction

    /// <summary>
    /// Gives the focus to the raw feedback grid when possible.
    /// </summary>
    private void FocusOnDataGrid() {
      // CanFocus is false while the grid cannot take focus, for example when it is hidden or
      // disabled, so the call is skipped then rather than failing silently.
      if (Form != null && Form.dgvRawFeedback.CanFocus) {
        Form.dgvRawFeedback.Focus();
        Form.dgvRawFeedback.Select();
      }
    }

    /// <summary>
    /// Re-calculates the icons to be shown depending on the state of the current
    /// </summary>
    private void CalculateMatIcon() {
      // Layout and painting of the details panel stay suspended until the end of the method, where
      // both are restored and the panel is refreshed once.
      Form.pnlBarDetails.SuspendLayout();
      double matDbl; // used to store the quantity for mat
      string value; // used to store the material
      string ffLen; // features final length
      string nsLen; // nesting source length

      Form.pnlBarDetails.SuspendPaint = true;
      // These four backgrounds are reset first because only the flagged-state branch below turns
      // them pink again. Without the reset, pink marks from the previously selected row would
      // remain.
      this.Form.tbRemonteLen.BackColor = SystemColors.Control;
      this.Form.tbRemonteTrt.BackColor = SystemColors.Control;
      this.Form.tbRemontePrf.BackColor = SystemColors.Control;
      this.Form.tbRemonteMat.BackColor = SystemColors.Control;

      // The detail viewer receives the row, null included, before any text box is filled.
      this.Form.feedbackBarDetailViewer.CurrentSelectedBar = feedbackHMasterRow;

      // For a null row all texts and the warning box are cleared, but Panel2Collapsed is not
      // touched, so the split container keeps whatever state the previous row left.
      if (feedbackHMasterRow == null) {
        this.Form.tbRemonteWS.Text = string.Empty;
        this.Form.tbRemontePrf.Text = string.Empty;
        this.Form.tbExpectTrt.Text = string.Empty;
        this.Form.tbExpectMat.Text = string.Empty;
        this.Form.tbExpectLen.Text = string.Empty;
        this.Form.tbRemonteTrt.Text = string.Empty;
        this.Form.tbRemonteLen.Text = string.Empty;
        this.Form.tbRemonteSummary.Text = string.Empty;
        this.Form.tbExpectPrf.Text = string.Empty;
        this.Form.tbRemonteMat.Text = string.Empty;
        this.Form.wbDiaBox.Text = string.Empty;
        this.Form.wbDiaBox.Image = null;
        this.Form.wbDiaBox.ColorScheme = DevComponents.DotNetBar.Controls.eWarningBoxColorScheme.Default;
      } else {
        // Typed properties and string-indexed columns are both turned into text with ToString. A
        // DBNull value becomes an empty string.
        this.Form.tbRemonteWS.Text = feedbackHMasterRow.WS_NAM.ToString();

        // checking for mat
        this.Form.tbExpectMat.Text = feedbackHMasterRow["CN_VOL"].ToString();

        this.Form.tbRemonteTrt.Text = feedbackHMasterRow.TRT_DIS.ToString();
        this.Form.tbRemonteSummary.Text = feedbackHMasterRow.ITM_SUM.ToString();
        this.Form.tbExpectPrf.Text = feedbackHMasterRow["CN_DIM"].ToString();
        this.Form.tbRemonteMat.Text = feedbackHMasterRow.MAT_DIS.ToString();

        this.Form.tbExpectTrt.Text = feedbackHMasterRow["CN_TRT"].ToString();
        this.Form.tbRemontePrf.Text = feedbackHMasterRow.PRF_DIS.ToString();

        // Length. This is easy.
        value = string.Empty;
        // FFX_LEN is formatted as a string and then parsed with double.TryParse. For example,
        // "1200" gives 1200, which is converted by unitConverter.SetVal and shown with the unit
        // label through s_LengthValueFormat. Text that does not parse leaves the box empty.
        FeedbackHMasterRow bar = feedbackHMasterRow;
        ffLen = bar == null ? null : bar.FFX_LEN.ToString();
        if (double.TryParse(ffLen, out matDbl))
          value = String.Format(s_LengthValueFormat, unitConverter.SetVal(matDbl), unitConverter.sLibUnit());
        this.Form.tbRemonteLen.Text = value;

        // Repère
        value = string.Empty;
        // Same conversion as the final length, applied to NST_LEN for the expected length box.
        // matDbl is reused.
        FeedbackHMasterRow bar2 = feedbackHMasterRow;
        nsLen = bar2 == null ? null : bar2.NST_LEN.ToString();
        if (double.TryParse(nsLen, out matDbl))
          value = String.Format(s_LengthValueFormat, unitConverter.SetVal(matDbl), unitConverter.sLibUnit());
        this.Form.tbExpectLen.Text = value;

        // Layout for the QuarantineState is seen here
        if (feedbackHMasterRow.State == QuarantineError.None) {
          this.Form.collapsibleSplitContainer1.Panel2Collapsed = true;
          if (feedbackHMasterRow.NestSource == FbkRowNestSource.Nest)
            this.Form.wbDiaBox.Image = Form.ilLargeIcons.Images["WarningBoxButton.ValidBar"];
          else
            this.Form.wbDiaBox.Image = Form.ilLargeIcons.Images["WarningBoxButton.ValidExtrait"];
          this.Form.wbDiaBox.ColorScheme = DevComponents.DotNetBar.Controls.eWarningBoxColorScheme.Green;
          if (feedbackHMasterRow.Source == FbkRowSource.Manual) {
            this.Form.wbDiaBox.Text =
              string.Format(s_UpperText[QuarantineError.None], Traduction.TradWord("WarningBoxText.BarNomalFBKPerfect")) +
              string.Format(s_BottomText, Traduction.TradWord("WarningBoxText.NewLineVersNomenclature"));
          } else {
            this.Form.wbDiaBox.Text =
                            string.Format(s_UpperText[QuarantineError.None], Traduction.TradWord("WarningBoxText.BarNomalFBKDispo")) +
                            string.Format(s_BottomText, Traduction.TradWord("WarningBoxText.ResolutionVersNewLineVersNomenclature"));
          }
        } else {
          // The flag checks that follow run one after another, and each match overwrites the
          // image, colour and text set by earlier ones, so the last match wins. For example,
          // NoDimensions together with Duplicated shows the Duplicated message. A non-None state
          // matching none of these checks keeps the previous row's warning box content.
          if (feedbackHMasterRow.State.HasFlag(QuarantineError.NoDimensions)) {
            this.Form.collapsibleSplitContainer1.Panel2Collapsed = true;
            this.Form.wbDiaBox.Image = Form.ilLargeIcons.Images["WarningBoxButton.ValidExtrait"];
            this.Form.wbDiaBox.ColorScheme = DevComponents.DotNetBar.Controls.eWarningBoxColorScheme.Yellow;
            this.Form.wbDiaBox.Text =
              string.Format(s_UpperText[QuarantineError.NoDimensions], Traduction.TradWord("WarningBoxText.FBKPasConforme")) +
              string.Format(s_BottomText, Traduction.TradWord("WarningBoxText.ResolutionVersNouveauFBK"));
          }

          if (feedbackHMasterRow.State.HasFlag(QuarantineError.Duplicated))
          {
              this.Form.collapsibleSplitContainer1.Panel2Collapsed = true;
              this.Form.wbDiaBox.Image = Form.ilLargeIcons.Images["WarningBoxButton.Error"];
              this.Form.wbDiaBox.ColorScheme = DevComponents.DotNetBar.Controls.eWarningBoxColorScheme.Yellow;
              this.Form.wbDiaBox.Text =
                string.Format(s_UpperText[QuarantineError.Duplicated], Traduction.TradWord("WarningBoxText.Duplicated")) +
                string.Format(s_BottomText, Traduction.TradWord("WarningBoxText.CheckMultipleFBK"));
          }

          if (feedbackHMasterRow.State.HasFlag(QuarantineError.PartId))
          {
              this.Form.collapsibleSplitContainer1.Panel2Collapsed = true;
              this.Form.wbDiaBox.Image = Form.ilLargeIcons.Images["WarningBoxButton.Error"];
              this.Form.wbDiaBox.ColorScheme = DevComponents.DotNetBar.Controls.eWarningBoxColorScheme.Yellow;
              this.Form.wbDiaBox.Text =
                string.Format(s_UpperText[QuarantineError.PartId], Traduction.TradWord("Missing RENC")) +
                string.Format(s_BottomText, Traduction.TradWord("WarningBoxText.RencMissing"));
          }

          // Unlike the other cases, this message has only an upper part and no bottom line.
          if (feedbackHMasterRow.State.HasFlag(QuarantineError.PartIdChanged))
          {
              this.Form.collapsibleSplitContainer1.Panel2Collapsed = true;
              this.Form.wbDiaBox.Image = Form.ilLargeIcons.Images["WarningBoxButton.Error"];
              this.Form.wbDiaBox.ColorScheme = DevComponents.DotNetBar.Controls.eWarningBoxColorScheme.Yellow;
              this.Form.wbDiaBox.Text =
                string.Format(s_UpperText[QuarantineError.PartIdChanged], Traduction.TradWord("Missmatch RENC"));
          }

          // This is an exact equality test, not HasFlag. FixedrMissmatched combined with any other
          // flag goes to the else branch instead. The pink field checks below also run only in
          // that else branch.
          if (feedbackHMasterRow.State == QuarantineError.FixedrMissmatched) {
            this.Form.collapsibleSplitContainer1.Panel2Collapsed = true;
            if (feedbackHMasterRow.NestSource == FbkRowNestSource.Nest)
              this.Form.wbDiaBox.Image = Form.ilLargeIcons.Images["WarningBoxButton.ValidBar"];
            else
              this.Form.wbDiaBox.Image = Form.ilLargeIcons.Images["WarningBoxButton.ValidExtrait"];
            this.Form.wbDiaBox.ColorScheme = DevComponents.DotNetBar.Controls.eWarningBoxColorScheme.Default;
            this.Form.wbDiaBox.Text =
              string.Format(s_UpperText[QuarantineError.FixedrMissmatched], Traduction.TradWord("WarningBoxText.FBKConformiteCriteresMineurs")) +
              string.Format(s_BottomText, Traduction.TradWord("WarningBoxText.NewLineVersInformer"));
          } else {
            // This is the only place that expands Panel2. A later BarMaxLen or WrongPartCount
            // match collapses it again.
            if (feedbackHMasterRow.State.HasFlag(QuarantineError.InconsistentProfile) ||
                feedbackHMasterRow.State.HasFlag(QuarantineError.BarCuttingStation) ||
                feedbackHMasterRow.State.HasFlag(QuarantineError.InconsistentMaterial)) {
              this.Form.collapsibleSplitContainer1.Panel2Collapsed = false;
              this.Form.wbDiaBox.Image = Form.ilLargeIcons.Images["WarningBoxButton.Error"];
              this.Form.wbDiaBox.ColorScheme = DevComponents.DotNetBar.Controls.eWarningBoxColorScheme.Red;
              if (feedbackHMasterRow.State.HasFlag(QuarantineError.InconsistentProfile) || feedbackHMasterRow.State.HasFlag(QuarantineError.BarCuttingStation))
                this.Form.wbDiaBox.Text =
                  string.Format(s_UpperText[QuarantineError.InconsistentProfile], Traduction.TradWord("WarningBoxText.MauvaisProfileMauvaisAtelier")) +
                  string.Format(s_MiddleText[QuarantineError.InconsistentProfile], Traduction.TradWord("WarningBoxText.InformerModifierProfileCorrectAtelierControlleur"))
                +
                  string.Format(s_BottomText, Traduction.TradWord("WarningBoxText.ResolutionVersNouveauFBK"));
              // When material and profile or station flags are both set, this material text
              // replaces the profile text written just above.
              if (feedbackHMasterRow.State.HasFlag(QuarantineError.InconsistentMaterial))
                this.Form.wbDiaBox.Text =
                  string.Format(s_UpperText[QuarantineError.InconsistentMaterial], Traduction.TradWord("WarningBoxText.MatiereFBKIncorrecteInformer")) +
                  string.Format(s_BottomText, Traduction.TradWord("WarningBoxText.ResolutionVersNoMatchervMatiereVMatiereRENCettNouveauFBK"));
            }

            // Both flags share the BarMaxLen upper and middle texts, with no bottom line.
            if (feedbackHMasterRow.State.HasFlag(QuarantineError.BarMaxLen) ||
                feedbackHMasterRow.State.HasFlag(QuarantineError.WrongPartCount)) {
              this.Form.collapsibleSplitContainer1.Panel2Collapsed = true;
              this.Form.wbDiaBox.Image = Form.ilLargeIcons.Images["WarningBoxButton.Error"];
              this.Form.wbDiaBox.ColorScheme = DevComponents.DotNetBar.Controls.eWarningBoxColorScheme.Red;
              this.Form.wbDiaBox.Text =
                  string.Format(s_UpperText[QuarantineError.BarMaxLen], Traduction.TradWord("WarningBoxText.MatiereEtLongueurFBKInformerNotMatMatched")) +
                  string.Format(s_MiddleText[QuarantineError.BarMaxLen], Traduction.TradWord("WarningBoxText.InformerSelectMatiereDevisLongueurOrRENCOptionVoirDamierRENCPourMatiereMatch"));
            }

            // The row's IDataErrorInfo indexer is queried per column. A result that IsNullOrDbNull
            // does not treat as empty paints a box pink. RENC_MK_NAM errors mark the treatment box
            // and DEV_MK_NAM errors mark the length box.
            if (!((IDataErrorInfo)feedbackHMasterRow)[BlpHBaseMasterTable.Cols.FFX_PRF_NUM].IsNullOrDbNull())
              this.Form.tbRemontePrf.BackColor = Color.Pink;
            if (!((IDataErrorInfo)feedbackHMasterRow)[BlpHBaseMasterTable.Cols.FFX_MAT_NUM].IsNullOrDbNull())
              this.Form.tbRemonteMat.BackColor = Color.Pink;
            if (!((IDataErrorInfo)feedbackHMasterRow)[BlpHBaseMasterTable.Cols.RENC_MK_NAM].IsNullOrDbNull())
              this.Form.tbRemonteTrt.BackColor = Color.Pink;
            if (!((IDataErrorInfo)feedbackHMasterRow)[BlpHBaseMasterTable.Cols.DEV_MK_NAM].IsNullOrDbNull())
              this.Form.tbRemonteLen.BackColor = Color.Pink;
          }
        }
      }
      // Runs for every selection, null included, while painting is still suspended.
      CalculateSIZIcon();
      // Painting is re-enabled before ResumeLayout, and the explicit Refresh repaints the panel
      // once with all changes applied.
      Form.pnlBarDetails.SuspendPaint = false;
      Form.pnlBarDetails.ResumeLayout();
      Form.pnlBarDetails.Refresh();
    }
    #endregion Fonction
  }
}
