/*
 * Shows one feedback row, taken from the binding source's Current item, in a details form and
 * fills three grids (time comparison, composition, alarms and messages) lazily, one grid per
 * selected tab. The constructor caches the current row, sets the title and builds the grid
 * columns, and HandleEvents wires the binding source, the tab strip and each grid's load events. A
 * tab change or a record change calls LoadDataAuto, which asks the visible tab's grid to load.
 * That grid's LoadingDataAuto handler then queries a DataSource from the cached row. Emptying
 * every grid's DataSource on record change is what lets the next LoadDataAuto reload them, and
 * feedbackTypeString records which composition column layout is in place.
 */
namespace Jalvavel.Forms.Plm.Analysis;

using System;
using System.Drawing;
using System.Windows.Forms;
using Jalvavel.Forms.Data;
using ValvoNia;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.NestItem;
using Jalvavel.Forms.Base;
using ElnoRa;
using NormeLin.Plm.Feedback.FeedbackFbkCsl;
using NormeLin.Plm.Feedback.ViewFbkBarTimeCompare;
using NormeLin.Plm.Feedback;
using ValvoNia.Base.Enums;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ValvoNia.Base.Tools;
using Jalvavel.Forms.Plm.Analysis.Workstations;

/// <summary>
/// Manager for the feedback details form, built on the binding-source edit manager and exposing
/// SetReadOnly through the interface it implements.
/// </summary>
public class FormWorkstationFbkDetailsManager : FormEditBindingSourceManager<FormWorkstationFbkDetails>, Jalvavel.Processes.Api.Model.SOLVEVANReadOnly
{
    public FormWorkstationFbkDetailsManager(BindingSource bs) : base(bs)
    {
        // On the general tab LoadDataAuto matches none of its branches, so no grid query runs
        // until another tab is chosen.
        base.Form.tabStrip1.SelectedTab = base.Form.tiGeneral;

        // New and Delete stay disabled for this form, and HandleCurrentItemChanged disables them
        // again on every record change.
        base.Form.btnDelete.Enabled = false;
        base.Form.btnNew.Enabled = false;

        // The cached row is read by every loading handler and by SetTitle. It is null when Current
        // is not a FeedbackFbkCsl_Row, and then the title is left untouched and feedbackTypeString
        // stays null.
        feedbackFbkCslCurrent = base.Form.bsFormEdit.Current as FeedbackFbkCsl_Row;
        if (feedbackFbkCslCurrent != null)
        {
            feedbackTypeString = feedbackFbkCslCurrent.FFC_TYP.ToString();
            SetTitle();
        }

        // Columns are built once here, and the composition layout depends on feedbackTypeString,
        // so a null type gives the bar layout.
        BuildWorkstationsFbkColumns.WorkstationFeedbackBarTimeCompare(base.Form.dgvCompare);
        SetCompositionColumns();

        BuildAlarmsColumns.AlarmsAndMessages(base.Form.dgvAlrMsg);
    }

    /// <summary>
    /// Only the exact string "Bundle" selects the bundle columns, and any other value, null
    /// included, selects the bar columns. LoadDataAuto calls this again whenever the row's type
    /// differs from feedbackTypeString.
    /// </summary>
    private void SetCompositionColumns()
    {
        if (feedbackTypeString == "Bundle")
        {
            BuildWorkstationsFbkColumns.BundleComposition(base.Form.dgvComposition);
        }
        else
        {
            BuildWorkstationsFbkColumns.BarComposition(base.Form.dgvComposition);
        }
    }

    /// <summary>
    /// Type string of the row whose composition column layout is currently built, compared against
    /// the current row in LoadDataAuto.
    /// </summary>
    private string feedbackTypeString;
    private FeedbackFbkCsl_Row feedbackFbkCslCurrent;
    /// <summary>
    /// Bold font for total rows, created on the first total row met and reused afterwards.
    /// </summary>
    private Font boldCompareFont;

    /// <summary>
    /// Acts only for true, and false leaves every control as it is. It walks pnlPrincipal with
    /// disable set to false and then keeps the panel itself enabled.
    /// </summary>
    public void SetReadOnly(bool value)
    {
        if (value)
        {
            SetReadOnly(base.Form.pnlPrincipal, false);
            base.Form.pnlPrincipal.Enabled = true;
        }
    }

    /// <summary>
    /// A child with no binding counts as read-only, while a bound child asks the current row
    /// whether the field of its first binding is read-only, so any later bindings are ignored. This
    /// needs feedbackFbkCslCurrent to be non-null as soon as a bound child is met.
    /// </summary>
    private void SetReadOnly(Control ctrl, bool disable = false)
    {
        foreach (Control childControl in ctrl.Controls)
        {
            var isReadOnly = true;

            if (childControl.DataBindings.Count > 0 && childControl.DataBindings[0] != null)
            {
                var binding = childControl.DataBindings[0];
                isReadOnly = feedbackFbkCslCurrent.IsReadOnlyProperty(binding.BindingMemberInfo.BindingField);
            }

            if (isReadOnly)
            {
                // Recursion into the child's own controls happens only when this helper returns
                // true.
                if (SP_Fonction_Form.ControlReadOnlyRecursif(disable, childControl))
                {
                    SetReadOnly(childControl, disable);
                }
            }
        }
    }

    #region Events

    private void HandleTabSelectedTabChanged(object sender, TabStripTabChangedEventArgs e)
    {
        // Only the newly visible tab's grid is considered, and a grid that already holds data is
        // not reloaded.
        LoadDataAuto();
    }

    private void HandleCompareTableBeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
    {
    }

    private void HandleCompareTableLoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
    {
        if (feedbackFbkCslCurrent != null)
        {
            // Comparison rows are queried by the row's FFC_ID, WS_ID and BAR_ID, and LoadDataAuto
            // only reaches this for a "Bar" row whose bar belongs to the same workstation.
            e.DataSource = ViewFbkBarTimeCompare_Factory.GetCompareTimesByWsIdAndBarId(feedbackFbkCslCurrent.FFC_ID.ToInt32(0),
                feedbackFbkCslCurrent.WS_ID.ToInt32(0),
                feedbackFbkCslCurrent.BAR_ID.ToInt32(0));
        }
        else
        {
            e.DataSource = null;
        }
    }

    private void HandleCompareTableLoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
    {
    }

    private void HandleCompareCellFormatting(object sender, NormeLinGridViewCellFormattingEventArgs e)
    {
        // The condition requires an index above zero, so row 0 is never checked for the total
        // style.
        if (e.RowIndex > 0)
        {
            var viewFbkBarTimeCompareRow = base.Form.dgvCompare.Rows[e.RowIndex].DataBoundItem as ViewFbkBarTimeCompare_Row;

            if (viewFbkBarTimeCompareRow != null && viewFbkBarTimeCompareRow.IsTotalRow())
            {
                // The bold font is derived from the grid's own font so only the weight changes.
                e.CellStyle.Font = boldCompareFont ??= new Font(base.Form.dgvCompare.Font, FontStyle.Bold);
            }
        }
    }

    private void HandleCompositionTableBeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
    {
        // The panel is disabled while the grid fills and re-enabled in
        // HandleCompositionTableLoadDataAutoCompleted.
        this.Form.pnlComposition.Enabled = false;
    }

    private void HandleCompositionTableLoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
    {
        if (feedbackFbkCslCurrent != null)
        {
            // The source follows FFC_TYP: "Bar" loads nest items by BAR_ID, and "Bundle" loads by
            // BDL_ID only when BDL_ID is present. Every other case, a null row included, gives a
            // null DataSource.
            if (feedbackFbkCslCurrent.FFC_TYP.ToString() == "Bar")
            {
                e.DataSource = NestItem_Factory.GetCompositionByBarId(feedbackFbkCslCurrent.BAR_ID.ToInt32(0));
            }
            else if (feedbackFbkCslCurrent.FFC_TYP.ToString() == "Bundle")
            {
                if (feedbackFbkCslCurrent.BDL_ID.IsNullOrDbNull() == false)
                {
                    e.DataSource = FeedbackFbkCsl_Factory.GetCompositionByBdlId(feedbackFbkCslCurrent.BDL_ID.ToInt32(0));
                }
                else
                {
                    e.DataSource = null;
                }
            }
            else
            {
                e.DataSource = null;
            }
        }
        else
        {
            e.DataSource = null;
        }
    }

    private void HandleCompositionTableLoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
    {
        this.Form.pnlComposition.Enabled = true;
    }

    private void HandleAlrMsgTableBeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
    {
        // Paired with HandleAlrMsgTableLoadDataAutoCompleted, which enables the panel again once
        // loading ends.
        this.Form.pnlAlrMsg.Enabled = false;
    }

    private void HandleAlrMsgTableLoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
    {
        DateTime? feedBeginning = null;
        DateTime? feedFinish = null;
        if (feedbackFbkCslCurrent != null)
        {
            // Both period bounds come from the row's FFC_DAT_DEB and FFC_DAT_FIN, and the query
            // runs only when both have a value. When either is missing, this handler assigns no
            // DataSource.
            feedBeginning = feedbackFbkCslCurrent.FFC_DAT_DEB.ToDateTimeNullable();
            feedFinish = feedbackFbkCslCurrent.FFC_DAT_FIN.ToDateTimeNullable();

            if (feedBeginning.HasValue && feedFinish.HasValue)
            {
                // Alarms and messages are selected by the row's workstation and the period between
                // the two dates.
                e.DataSource = NormeLin.Plm.Feedback.FeedbackAlrCsl.FeedbackAlrCsl_Factory.GetByWsIdAndPeriod(
                    feedbackFbkCslCurrent.WS_ID.ToInt32(0),
                    feedBeginning.Value, feedFinish.Value,
                    -1, -1);
            }
        }
        else
        {
            e.DataSource = null;
        }
    }

    private void HandleAlrMsgTableLoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
    {
        this.Form.pnlAlrMsg.Enabled = true;
    }

    private void SetTitle()
    {
        // Each call overwrites Text before appending, so repeated calls do not accumulate. A row
        // without BDL_ID shows FFC_NEST alone, while a bundle row prefixes it with the translated
        // word "Bundle".
        if (feedbackFbkCslCurrent.BDL_ID.IsNullOrDbNull())
        {
            this.Form.Text = ValvoNia.Base.Extensions.ObjectExtensions.ToStringValue(feedbackFbkCslCurrent.FFC_NEST, null);
        }
        else
        {
            this.Form.Text = $"{ValvoNia.Base.Traduction.TradWord("Bundle")} - {ValvoNia.Base.Extensions.ObjectExtensions.ToStringValue(feedbackFbkCslCurrent.FFC_NEST, null)}";
        }

        // In technical debug mode the identifiers are appended, BDL_ID and FFC_ID for a bundle row
        // or BAR_ID and FFC_ID otherwise.
        if (Variables.IsModeDebugTech)
        {
            if (feedbackFbkCslCurrent.BDL_ID.IsNullOrDbNull() == false)
            {
                this.Form.Text += $"(BDL_ID: {feedbackFbkCslCurrent.BDL_ID.ToString()} FFC_ID: {feedbackFbkCslCurrent.FFC_ID.ToInt32(0)})";
            }
            else
            {
                this.Form.Text += $"(BAR_ID: {feedbackFbkCslCurrent.BAR_ID.ToStringValue("Global")} FFC_ID: {feedbackFbkCslCurrent.FFC_ID.ToInt32(0)})";
            }
        }

        // The period is always appended, so a bar row with FFC_NEST "N12" outside debug mode reads
        // "N12 de <start> à <end>".
        this.Form.Text += $" de {feedbackFbkCslCurrent.FFC_DAT_DEB} à {feedbackFbkCslCurrent.FFC_DAT_FIN}";
    }

    private void HandleFormKeyDown(object sender, KeyEventArgs e)
    {
        // Escape goes through the base close handler, just as a click on the close button does.
        if (e.KeyData == Keys.Escape)
        {
            base.BtnCloseClick(base.Form.btnClose, new EventArgs());
        }
    }

    private void HandleCurrentItemChanged(object sender, EventArgs e)
    {
        base.Form.btnDelete.Enabled = false;
        base.Form.btnNew.Enabled = false;

        // Emptying the grids is what lets LoadDataAuto reload them, because it loads only a grid
        // whose DataSource is null.
        base.Form.dgvCompare.DataSource = null;
        base.Form.dgvComposition.DataSource = null;
        base.Form.dgvAlrMsg.DataSource = null;

        // The type is taken from the outgoing row before it is replaced, so LoadDataAuto compares
        // old against new. For example, moving from a "Bar" row to a "Bundle" row leaves "Bar"
        // here, LoadDataAuto sees the difference and rebuilds the bundle columns.
        if (feedbackFbkCslCurrent != null) feedbackTypeString = feedbackFbkCslCurrent.FFC_TYP.ToString();

        // When the new Current is not a feedback row, the grids stay empty and the previous title
        // remains.
        feedbackFbkCslCurrent = base.Form.bsFormEdit.Current as FeedbackFbkCsl_Row;
        if (feedbackFbkCslCurrent != null)
        {
            SetTitle();
            LoadDataAuto();
        }
    }

    private void HandleTimeBindingFormat(object sender, ConvertEventArgs e)
    {
        // The bound value is read as a number of seconds, so 90 becomes a TimeSpan of 1 minute 30
        // before it is formatted.
        e.Value = ConversionFunctions.TimeSpanToString(TimeSpan.FromSeconds(e.Value.ToDouble(0)),
            true, true);
    }
    #endregion

    #region Functions

    /// <summary>
    /// Acts on the visible tab only, and skips a grid that is busy loading or already has a
    /// DataSource. The general tab matches no branch.
    /// </summary>
    private void LoadDataAuto()
    {
        if (feedbackFbkCslCurrent == null) return;

        if (base.Form.tabStrip1.SelectedTab == base.Form.tiCompare)
        {
            if (base.Form.dgvCompare.IsBusy == false)
            {
                if (base.Form.dgvCompare.DataSource == null)
                {
                    if (feedbackFbkCslCurrent.BAR_ID.IsNullOrDbNull() == false)
                    {
                        // The bar is fetched by BAR_ID each time the empty comparison grid is
                        // shown. Loading starts only when that bar's WS_ID equals the row's WS_ID
                        // and the type is "Bar".
                        if (((NestBar_Row)NestBar_Factory.GetById(feedbackFbkCslCurrent.BAR_ID.ToInt32(0), false).GetFirst()).WS_ID
                            .ToInt32(0) == feedbackFbkCslCurrent.WS_ID.ToInt32(0) 
                            && feedbackFbkCslCurrent.FFC_TYP.ToString() == "Bar")
                        {
                            base.Form.dgvCompare.LoadDataAuto();
                            return;
                        }
                    }
                    base.Form.dgvCompare.DataSource = null;
                }
            }
        }
        else if (base.Form.tabStrip1.SelectedTab == base.Form.tiComposition)
        {
            if (base.Form.dgvComposition.IsBusy == false)
            {
                if (base.Form.dgvComposition.DataSource == null)
                {
                    // The composition grid needs either a BAR_ID or a BDL_ID, and its loading
                    // handler then picks the query from FFC_TYP.
                    if (feedbackFbkCslCurrent.BAR_ID.IsNullOrDbNull() == false ||  feedbackFbkCslCurrent.BDL_ID.IsNullOrDbNull() == false)
                    {
                        // The columns must match the row type before loading, so the layout is
                        // rebuilt first whenever the type changed.
                        if (feedbackTypeString != feedbackFbkCslCurrent.FFC_TYP.ToString())
                        {
                            feedbackTypeString = feedbackFbkCslCurrent.FFC_TYP.ToString();
                            SetCompositionColumns();
                        }
                        base.Form.dgvComposition.LoadDataAuto();
                        return;
                    }
                    base.Form.dgvComposition.DataSource = null;
                }
            }
        }
        else if (base.Form.tabStrip1.SelectedTab == base.Form.tiAlrMsg)
        {
            if (base.Form.dgvAlrMsg.IsBusy == false)
            {
                if (base.Form.dgvAlrMsg.DataSource == null)
                {
                    // Only WS_ID is checked here, and the period dates are checked later in the
                    // loading handler.
                    if (feedbackFbkCslCurrent.WS_ID.IsNullOrDbNull() == false)
                    {
                        base.Form.dgvAlrMsg.LoadDataAuto();
                        return;
                    }
                    base.Form.dgvAlrMsg.DataSource = null;
                }
            }
        }
    }

    #endregion

    #region Overrides

    /// <summary>
    /// Any subscription added here must have a matching removal in UnhandleEvents.
    /// </summary>
    protected override void HandleEvents()
    {
        base.HandleEvents();

        // Cconnecte l'événement à la base sur l'anciennement de l'enregistrement courrrant
        base.Form.bsFormEdit.CurrentItemChanged += HandleCurrentItemChanged;

        // Only TextBoxX controls placed directly inside a GroupPanel of pnlInformation are
        // visited, and deeper nesting is not searched. Each must have exactly one binding whose
        // member starts with "Date" or "Time".
        foreach (Control ctrl in base.Form.pnlInformation.Controls)
        {
            if (ctrl is GroupPanel)
            {
                foreach (Control childCtrl in ctrl.Controls)
                {
                    if (childCtrl is TextBoxX)
                    {
                        var txtbox = (TextBoxX)childCtrl;
                        if (txtbox.DataBindings.Count == 1)
                        {
                            var bindingMemberInfo = txtbox.DataBindings[0].BindingMemberInfo;
                            if (bindingMemberInfo.BindingMember != null)
                            {
                                bindingMemberInfo = txtbox.DataBindings[0].BindingMemberInfo;
                                if (bindingMemberInfo.BindingMember.StartsWith("Date") ||
                                    bindingMemberInfo.BindingMember.StartsWith("Time"))
                                {
                                    // This converts the bound seconds into a duration string for
                                    // display.
                                    txtbox.DataBindings[0].Format += HandleTimeBindingFormat;
                                }
                            }
                        }
                    }
                }
            }
        }

        // On enregistre l'événement de changement de tab de la TabStrip
        base.Form.tabStrip1.SelectedTabChanged += HandleTabSelectedTabChanged;

        //Table mesurée
        base.Form.dgvCompare.BeginLoadDataAuto += HandleCompareTableBeginLoadDataAuto;
        base.Form.dgvCompare.LoadingDataAuto += HandleCompareTableLoadingDataAuto;
        base.Form.dgvCompare.LoadDataAutoCompleted += HandleCompareTableLoadDataAutoCompleted;

        // Gestion d'affichage de la ligne total du temps mesuré
        base.Form.dgvCompare.CellFormatting += HandleCompareCellFormatting;


        //Composition
        base.Form.dgvComposition.BeginLoadDataAuto += HandleCompositionTableBeginLoadDataAuto;
        base.Form.dgvComposition.LoadingDataAuto += HandleCompositionTableLoadingDataAuto;
        base.Form.dgvComposition.LoadDataAutoCompleted += HandleCompositionTableLoadDataAutoCompleted;

        //Alarme et Message
        base.Form.dgvAlrMsg.BeginLoadDataAuto += HandleAlrMsgTableBeginLoadDataAuto;
        base.Form.dgvAlrMsg.LoadingDataAuto += HandleAlrMsgTableLoadingDataAuto;
        base.Form.dgvAlrMsg.LoadDataAutoCompleted += HandleAlrMsgTableLoadDataAutoCompleted;

        ((Control)base.Form).KeyDown += HandleFormKeyDown;
    }

    /// <summary>
    /// Mirrors HandleEvents so every handler is detached. Keep the control walk identical to the
    /// one in HandleEvents, or some Format subscriptions stay attached.
    /// </summary>
    protected override void UnhandleEvents()
    {
        base.UnhandleEvents();

        // Déconnextecte l'événement de la base de données de l'enregistement courrant
        base.Form.bsFormEdit.CurrentItemChanged -= HandleCurrentItemChanged;

        // Uses the same filter as in HandleEvents, so each Format handler added there is removed
        // here.
        foreach (Control ctrl in base.Form.pnlInformation.Controls)
        {
            if (ctrl is GroupPanel)
            {
                foreach (Control childCtrl in ctrl.Controls)
                {
                    if (childCtrl is TextBoxX)
                    {
                        var txtbox = (TextBoxX)childCtrl;
                        if (txtbox.DataBindings.Count == 1)
                        {
                            var bindingMemberInfo = txtbox.DataBindings[0].BindingMemberInfo;
                            if (bindingMemberInfo.BindingMember != null)
                            {
                                bindingMemberInfo = txtbox.DataBindings[0].BindingMemberInfo;
                                if (bindingMemberInfo.BindingMember.StartsWith("Date") ||
                                    bindingMemberInfo.BindingMember.StartsWith("Time"))
                                {
                                    txtbox.DataBindings[0].Format -= HandleTimeBindingFormat;
                                }
                            }
                        }
                    }
                }
            }
        }

        // Déconnecte l'événement de changement de tab de la TabStrip
        base.Form.tabStrip1.SelectedTabChanged -= HandleTabSelectedTabChanged;

        //Table mesurée
        base.Form.dgvCompare.BeginLoadDataAuto -= HandleCompareTableBeginLoadDataAuto;
        base.Form.dgvCompare.LoadingDataAuto -= HandleCompareTableLoadingDataAuto;
        base.Form.dgvCompare.LoadDataAutoCompleted -= HandleCompareTableLoadDataAutoCompleted;

        // Gestion d'affichage de la ligne total du temps mesuré
        base.Form.dgvCompare.CellFormatting -= HandleCompareCellFormatting;

        //Composition
        base.Form.dgvComposition.LoadingDataAuto -= HandleCompositionTableLoadingDataAuto;
        base.Form.dgvComposition.LoadDataAutoCompleted -= HandleCompositionTableLoadDataAutoCompleted;
        base.Form.dgvComposition.BeginLoadDataAuto -= HandleCompositionTableBeginLoadDataAuto;

        //Alarme et Message
        base.Form.dgvAlrMsg.LoadingDataAuto -= HandleAlrMsgTableLoadingDataAuto;
        base.Form.dgvAlrMsg.LoadDataAutoCompleted -= HandleAlrMsgTableLoadDataAutoCompleted;
        base.Form.dgvAlrMsg.BeginLoadDataAuto -= HandleAlrMsgTableBeginLoadDataAuto;

        ((Control)base.Form).KeyDown -= HandleFormKeyDown;
    }

    #endregion

}
