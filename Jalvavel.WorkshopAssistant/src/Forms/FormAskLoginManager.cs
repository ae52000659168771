/*
 * Collects a login text through a dialog, either typed or scanned, and closes it with OK or
 * Cancel. The Enter key and the OK button follow one path: blank input is ignored, then
 * LoginValidating subscribers may cancel, which refocuses the text box; otherwise the dialog
 * closes with OK. A scanned barcode goes to the base manager first; an unhandled cut label fills
 * the text box and closes with OK directly, without raising LoginValidating. Button handlers are
 * attached in HandleEvents and detached in UnhandleEvents.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Base.Enums;
using ValvoNia.UI;
using Jalvavel.Forms.Base.WA;
using Jalvavel.Forms.Metro;
using Jalvavel.WorkshopAssistant.Modules;

namespace Jalvavel.WorkshopAssistant.Forms;

public class FormAskLoginManager : FormDialogManager<FormAskLogin> {
    /**************************************************************************/
    #region Declarations

    private Context _context;
    /// <summary>
    /// Backing delegate for LoginValidating; it is null while nobody subscribes, and BtnOk_Clic
    /// checks for that before raising it.
    /// </summary>
    private System.ComponentModel.CancelEventHandler LoginValidatingEvent;

    public event CancelEventHandler LoginValidating {
        add {
            LoginValidatingEvent += value;
        }
        remove {
            LoginValidatingEvent -= value;
        }
    }

    /// <summary>
    /// Reads the text box live, so after an OK close it returns the accepted text, because
    /// BtnOk_Clic clears the field only when it does not close.
    /// </summary>
    public string EnteredText {
        get { return Form.tbData.Text; }
    }

    #endregion
    /**************************************************************************/
    #region Constructors

    public FormAskLoginManager(Context context, string title = null)
        : base(context) {
        // A null, empty or whitespace title leaves the form's own title unchanged.
        bool titleIsEmpty = string.IsNullOrWhiteSpace(title);
        if (!titleIsEmpty)
            Form.Title = title;
        _context = context;
    }
    #endregion
    /**************************************************************************/
    #region Methods

    protected override void HandleEvents() {
        base.HandleEvents();

        Form.BtnOk.Click += BtnOk_Clic;
        Form.BtnCancel.Click += BtnCancel_Clic;
    }

    protected override void UnhandleEvents() {
        base.UnhandleEvents();

        Form.BtnOk.Click -= BtnOk_Clic;
        Form.BtnCancel.Click -= BtnCancel_Clic;
    }

    public override bool ProcessBarCode(string barCode) {
        string barCodeValue;

        // The base manager gets the first chance; when it returns true, the barcode type is never
        // checked.
        bool isBaseManagerProcessBarCodeIsTrue = base.ProcessBarCode(barCode);
        if (!isBaseManagerProcessBarCodeIsTrue) {
            BarcodeType barcodeType = Helper.GetBarcodeType(barCode);

            // Only cut labels are handled here; any other type returns false, so the scan stays
            // unhandled.
            switch (barcodeType) {
                case BarcodeType.CutLabel:
                    barCodeValue = barCode.InnerValue();

                    // Despite its name, this is true when the value is blank, so the branch below
                    // runs only for a non-blank value.
                    bool barCodeValueIsNotNull = string.IsNullOrWhiteSpace(barCodeValue);
                    if (barCodeValueIsNotNull == false) {
                        Form.tbData.Text = barCodeValue;
                        Close(DialogResult.OK);
                    }
                    else {
                        Helper.AlertUnavailableItem(
                            barcodeType,
                            Context.FormMainManager.Form);
                    }

                    // The scan counts as handled even when only the alert was shown.
                    return true;
            }

            return false;
        }

        return true;
    }

    /// <summary>
    /// The empty override means the base class's closing logic does not run.
    /// </summary>
    protected override void OnClosing(ClosingEventArgs e) {
        // do nothing!
    }

    public override void ManageKeyDown(Keys keyCode) {
        base.ManageKeyDown(keyCode);

        switch (keyCode) {
            case Keys.Enter:
                // Enter reuses the button's path, so the blank check and validation apply to it
                // too.
                Form.BtnOk.PerformClick();
                break;
        }
    }

    private void BtnOk_Clic(object sender, EventArgs e) {
        Log.WriteLogClickButton(Form.BtnOk);

        bool closedWithOk = false;
        try {
            bool textBoxIsEmpty = true;
            textBoxIsEmpty = string.IsNullOrWhiteSpace(Form.tbData.Text);
            if (textBoxIsEmpty)
                return;

            bool loginValidatingIsNotNull = LoginValidatingEvent != null;
            if (loginValidatingIsNotNull) {
                CancelEventArgs validatingEventArgs = new CancelEventArgs();
                // All subscribers share one args object, so the value of Cancel after the last one
                // runs decides the outcome.
                LoginValidatingEvent(this, validatingEventArgs);

                if (validatingEventArgs.Cancel) {
                    Form.tbData.Focus();
                    return;
                }
            }

            closedWithOk = true;
            Close(DialogResult.OK);
        }
        catch (Exception exception) {
            ElnoRa.MessageBox.Show(exception);
        }
        finally {
            // Runs after every attempt, including a rejected or empty one; the field is kept
            // only when Close(DialogResult.OK) has been called, so EnteredText stays readable.
            if (!closedWithOk)
                Form.tbData.Clear();
        }
    }

    private void BtnCancel_Clic(object sender, EventArgs e) {
        Log.WriteLogClickButton(Form.BtnCancel);

        try {
            // Cancel leaves the text box content as it is.
            Close(DialogResult.Cancel);
        }
        catch (Exception exception) {
            ElnoRa.MessageBox.Show(exception);
        }
    }
    #endregion
}
