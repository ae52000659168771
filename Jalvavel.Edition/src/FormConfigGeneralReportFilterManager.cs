/*
 * Drives a dialog for editing a given report filter: the constructor stores the filter and gives
 * its company to the embedded filter control, and Load fills the control from it. The control's
 * Apply and Cancel click events close the dialog; they are wired in HandleEvents and removed in
 * UnhandleEvents.
 */
namespace Jalvavel.Edition;

using System;
using Jalvavel.Forms;
using Jalvavel;
using ValvoNia.Base;
using System.Windows.Forms;

/// <summary>
/// Manages the FormConfigGeneralReportFilter behavior.
/// </summary>
public sealed class FormConfigGeneralReportFilterManager : FormManager<FormConfigGeneralReportFilter>
{
    /// <summary>
    /// Filter given at construction, which Load uses to fill the control.
    /// </summary>
    private ReportFilter _reportFilter;

    /// <summary>
    /// Initializes a new instance of the <see cref="FormConfigGeneralReportFilterManager" /> class.
    /// </summary>
    /// <param name="reportFilter">The report filter.</param>
    public FormConfigGeneralReportFilterManager(ReportFilter reportFilter)
    {
        this._reportFilter = reportFilter;
        // Runs in the constructor, so the company is already set when Load fills the control.
        this.Form.reportFilterControl.SetCompany(this._reportFilter.CpyId);
        this.Form.Controls[af.ahq(18956)].Visible = false;
    }

    /// <summary>
    /// Loads the data.
    /// </summary>
    public override void Load()
    {
        base.Load();

        this.Form.reportFilterControl.LoadDataFrom(this._reportFilter);
    }

    private void OnCancelButtonClick(object? sender, EventArgs e)
    {
        // The form must validate and the control's button must be enabled; otherwise the click
        // does nothing and the dialog stays open.
        if (this.Form.Validate())
            if (this.Form.reportFilterControl.CancelButtonEnabled)
                this.Form.DialogResult = DialogResult.Cancel;
    }

    private void OnApplyButtonClick(object? sender, EventArgs e)
    {
        if (this.Form.Validate())
            if (this.Form.reportFilterControl.ApplyButtonEnabled)
            {
                // Data is saved before the OK result is set, since setting DialogResult closes a
                // modal dialog.
                this.Form.reportFilterControl.SaveData();
                this.Form.DialogResult = DialogResult.OK;
            }
    }

    /// <summary>
    /// Translates the form.
    /// </summary>
    protected override void Trad()
    {
        base.Trad();

        this.Form.Text = Traduction.TradWord(this.Form.Text);
    }

    /// <summary>
    /// Wires the events.
    /// </summary>
    protected override void HandleEvents()
    {
        base.HandleEvents();

        this.Form.reportFilterControl.ApplyButtonClick += this.OnApplyButtonClick;
        this.Form.reportFilterControl.CancelButtonClick += this.OnCancelButtonClick;

    }

    /// <summary>
    /// Unwires the events.
    /// </summary>
    protected override void UnhandleEvents()
    {
        base.UnhandleEvents();

        // Removes the same two handlers HandleEvents added, so the control keeps no references to
        // this manager.
        this.Form.reportFilterControl.ApplyButtonClick -= this.OnApplyButtonClick;
        this.Form.reportFilterControl.CancelButtonClick -= this.OnCancelButtonClick;

    }
}
