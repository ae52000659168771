/*
 * Shows a Setup's six text fields in the dialog's text boxes and, on OK, writes the edited text
 * back into that same Setup object before closing. With a null argument the manager keeps its own
 * default Setup with every field empty, so callers should read the result through SetupProperty.
 * HandleEvents and UnhandleEvents attach and detach the same two button handlers as a pair.
 */
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using Jalvavel.Forms;
using System;
using System.IO.Compression;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Plm.Zalmeto.Export
{
  public sealed class FormManualSetupManager : FormBaseDialogManager<FormManualSetup>
  {
    #region cl 

    public Setup SetupProperty { get { return _setup; } set { _setup = value; } }
    /// <summary>
    /// Default used only when the constructor receives null; the text boxes then stay blank.
    /// </summary>
    private Setup _setup = new Setup("", "", "", "", "", "");

    #endregion



    #region ct

    public FormManualSetupManager(Setup setup)
    {
      if (setup != null)
      {
        // The caller's object is kept, not rebuilt, so Ok_Click changes it in place and the caller
        // sees the edits.
        _setup = setup;

        this.Form.tbArchive.Text = setup.Archive;
        this.Form.tbJobName.Text = setup.JobName;
        this.Form.tbOrderNumber.Text = setup.OrderNumber;
        this.Form.tbOrderDate.Text = setup.OrderDate;
        this.Form.tbDeliveryDate.Text = setup.DeliveryDate;
        this.Form.tbCustomerCode.Text = setup.CustomerCode;
      }
    }

    #endregion


    protected override void HandleEvents()
    {
      base.HandleEvents();
      // Every handler added here is removed in UnhandleEvents; adding one without the other would
      // leave a second subscription or a stale one.
      this.Form.btnCancel.Click += (Cancel_Click);
      this.Form.btnOK.Click += (Ok_Click);
    }

    protected override void UnhandleEvents()
    {
      base.UnhandleEvents();
      this.Form.btnCancel.Click -= (Cancel_Click);
      this.Form.btnOK.Click -= (Ok_Click);
    }


    void cntArchive_SelectedIndexChanged(object sender, EventArgs e)
    {
      var comboBox = (SpComboBox)sender;
      comboBox.SelectedItem.ToString();
    }


    void Ok_Click(object sender, EventArgs e)
    {
      try
      {
        _setup.Archive = this.Form.tbArchive.Text;
        _setup.JobName = this.Form.tbJobName.Text;
        _setup.OrderNumber = this.Form.tbOrderNumber.Text;
        _setup.OrderDate = this.Form.tbOrderDate.Text;
        _setup.DeliveryDate = this.Form.tbDeliveryDate.Text;
        _setup.CustomerCode = this.Form.tbCustomerCode.Text;
        // Setting DialogResult closes the modal dialog and is only reached after all six fields
        // are copied; if a copy throws, the dialog stays open with the fields copied so far.
        this.Form.DialogResult = DialogResult.OK;
      }
      catch (Exception exe)
      {
        ElnoRa.MessageBox.Show(exe);
      }
    }

    void Cancel_Click(object sender, EventArgs e)
    {
      // Nothing is copied back on cancel, so the Setup keeps its values from before the dialog
      // opened.
      this.Form.DialogResult = DialogResult.Cancel;
    }

    private class cv
    {
      #region cl

      public double Value { get { return _value; } set { _value = value; } }
      private double _value = 0;

      public string Text { get { return _text; } set { _text = value; } }
      private string _text = "";

      #endregion


      #region ct
      public cv() { }

      public cv(double value)
      {
        _value = value;

        UnitConverter uc = new UnitConverter();
        uc.SP_Unite = ValvoNia.Base.Param.Unite;
        uc.SP_Type = ValvoNia.Base.Enums.MeasurementType.Length;

        _text = uc.SetVal(_value);
      }

      #endregion
    }
  }
}
