/*
 * Runs the export options dialog: it fills the format and communication-type combo boxes with
 * translated entries and binds the form to an ExportOptions instance. HandleEvents and
 * UnhandleEvents attach and detach the same four handlers as a pair. Choosing a communication
 * type, and showing the form, both run EnableFields. That method first disables every Web and File
 * control and then re-enables only the group for the current type. Accept goes through Verify, so
 * the base accept step runs only when the settings for the chosen type pass their checks.
 */
using DevComponents.DotNetBar;
using ValvoNia.Base;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Forms.Plm.WebApiTools;
using Jalvavel.Interfaces.Solvivan.Base;
using Jalvavel.Interfaces.Solvivan.JobExport;
using Jalvavel.Interfaces.Solvivan.StockCommon;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Plm.WebApiTools.BaseData;
using System;
using System.Windows.Forms;
using Core = ValvoNia;

namespace Jalvavel.Interfaces.Solvivan
{
  namespace JobExport
  {
    public class FormExportOptionsManager : FormBaseOptionsManager<FormExportOptions>, SOLVEVANReadOnly
    {
      #region Fields

      /// <summary>
      /// This is the same instance the caller passed in, so edits from the bindings, the path
      /// picker and the authentication dialog land directly in the caller's object.
      /// </summary>
      private ExportOptions options;

      private enCallerName callerName;
      #endregion

      #region Properties

      /// <summary>
      /// This is read only by EnableFields, which first runs when the form is shown, so it must be
      /// set before then to hide the Project-only controls.
      /// </summary>
      public enCallerName CallerName
      {
        get => callerName;
        set
        {
          callerName = value;
        }
      }

      #endregion
      #region Ctor

      public FormExportOptionsManager(ExportOptions options,bool isReadOnly) : base(isReadOnly)
      {
        this.options = options;
        var exportFormatCollection = ExportFormatCollection.GetAll();
        exportFormatCollection.DoTrad();
        this.Form.cbFormat.DataSource = exportFormatCollection;
        // The DSTV header and tooling editors receive the option objects themselves, so their
        // edits also go straight into options.DstvOptions.
        this.Form.dstvHeaderOptions.Options = this.options.DstvOptions.Header;
        this.Form.dstvToolingsOptions.Options = this.options.DstvOptions.Toolings;
        this.Form.superTabControl.SelectedTab = this.Form.stiExport;
        this.Form.cbComType.DisplayMember = nameof(TradComboListItem.TradText);
        this.Form.cbComType.ValueMember = nameof(TradComboListItem.Value);
        var comTypeCollection= Core.Base.Tools.TradComboListHelper.GetAll<CommunicationType>();
        comTypeCollection.DoTrad();
        this.Form.cbComType.DataSource = comTypeCollection;
        // The options binding source is assigned only after both combo boxes have their item
        // lists.
        this.Form.bsOptions.DataSource = this.options;
      }

    

      #endregion

      #region Methods

      protected override void HandleEvents()
      {
        base.HandleEvents();
        this.Form.btnValidate.Click += this.BtnValidateClick;
        this.Form.cbComType.SelectedIndexChanged += this.CbComTypeSelectedIndexChanged;
        this.Form.Shown += this.FormShown;
        this.Form.btnSelPath.Click += this.BtnSelPathClick;
      }

      protected override void UnhandleEvents()
      {
        base.UnhandleEvents();
        this.Form.cbComType.SelectedIndexChanged -= this.CbComTypeSelectedIndexChanged;
        this.Form.Shown -= this.FormShown;
        this.Form.btnSelPath.Click -= this.BtnSelPathClick;
        this.Form.btnValidate.Click -= this.BtnValidateClick;
      }
      /// <summary>
      /// If Verify fails, base.Accept is not called.
      /// </summary>
      protected override void Accept()
      {
        if (Verify()) base.Accept();

      }


      /// <summary>
      /// This returns false when options is null. For the Web type, it builds WaBaseData from the
      /// PC name, port and output entry point and needs IsValid(false) to pass. For the File type,
      /// a null, empty or whitespace-only path is rejected. Any other communication type passes
      /// without checks.
      /// </summary>
      public bool Verify()
      {
        if (this.options != null)
        {
          if (this.options.CommType == CommunicationType.Web && !new WaBaseData(this.options.PcName, this.options.PcPort, this.options.EntryPointOut, false, null, null).IsValid(false))
          {
            return false;
          }

          if (this.options.CommType == CommunicationType.File && (string.IsNullOrEmpty(this.options.FilePath) || string.IsNullOrWhiteSpace(this.options.FilePath)))
          {
            return false;
          }
          return true;
        }
        return false;
      }

      #endregion

      #region Event Handler

      private void CbComTypeSelectedIndexChanged(object sender, EventArgs e)
      {
        // This stores the combo's selected position as the integer form of the type. EnableFields
        // then reads options.CommType to decide which group to enable.
        this.options.CommTypeInt = this.Form.cbComType.SelectedIndex;
        this.EnableFields();
      }

      private void BtnSelPathClick(object sender, EventArgs e)
      {
        // The folder browser starts at the current FilePath. Only OK updates both the text box and
        // the options; canceling leaves both unchanged.
        using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog
        {
          SelectedPath = this.options.FilePath
        })
        {
          if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
          {
            this.Form.tbPath.Text = folderBrowserDialog.SelectedPath;
            this.options.FilePath = folderBrowserDialog.SelectedPath;
          }
        }
      }

      private void BtnValidateClick(object sender, EventArgs e)
      {
        // The stored Vld* authentication values seed the dialog, and Load runs before ShowDialog.
        // Values are copied back only on OK, so canceling keeps the previous settings.
        using (FormAuthenticationTypeManager formManager = new FormAuthenticationTypeManager())
        {
          formManager.FldAuthMethod = this.options.VldAuthMethod;
          formManager.FldBearerFormat = this.options.VldBearerType;
          formManager.FldCallType = this.options.VldCallType;
          formManager.FldPwd = this.options.VldPwd;
          formManager.FldUrl = this.options.VldUrl;
          formManager.FldUser = this.options.VldUsr;
          formManager.Load();
          if (formManager.ShowDialog() == DialogResult.OK)
          {
            this.options.VldAuthMethod = formManager.FldAuthMethod;
            this.options.VldBearerType = formManager.FldBearerFormat;
            this.options.VldUrl = formManager.FldUrl;
            this.options.VldCallType = formManager.FldCallType;
            this.options.VldUsr = formManager.FldUser;
            this.options.VldPwd = formManager.FldPwd;
          }
        }
      }

      private void FormShown(object sender, EventArgs e)
      {
        this.EnableFields();
      }

      private void EnableFields()
      {
        // These controls are only ever hidden here, never shown again, so a manager whose caller
        // is Project keeps them hidden for its lifetime.
        if (this.callerName== enCallerName.Project)
        {
          this.Form.chbPreview.Visible = false;
          
            this.Form.cbExpTooling.Visible = false;
            this.Form.cbUnitEntity.Visible = false;
          
        }

        // Everything is disabled first so that switching types never leaves the other group's
        // controls enabled. A type other than Web or File matches no case below and leaves all of
        // them disabled.
        this.Form.lblPcName.Enabled = false;
        this.Form.lblEntryPointInp.Enabled = false;
        this.Form.tbPcName.Enabled = false;
        this.Form.btnValidate.Enabled = false;
        this.Form.tbEntryPointInp.Enabled = false;
        this.Form.iiPortNum.Enabled = false;
        this.Form.lblPortNum.Enabled = false;
        this.Form.lblPath.Enabled = false;
        this.Form.chkUsePrjName.Enabled = false;
        this.Form.tbPath.Enabled = false;
        this.Form.btnSelPath.Enabled = false;
        CommunicationType comType = this.options.CommType;
        switch (comType)
        {
          // Only the Web type enables the validate button, which opens the authentication settings
          // dialog.
          case CommunicationType.Web:
            this.Form.lblPcName.Enabled = true;
            this.Form.lblEntryPointInp.Enabled = true;
            this.Form.tbPcName.Enabled = true;
            this.Form.btnValidate.Enabled = true;
            this.Form.tbEntryPointInp.Enabled = true;
            this.Form.iiPortNum.Enabled = true;
            this.Form.lblPortNum.Enabled = true;
            break;
          case CommunicationType.File:
            this.Form.lblPath.Enabled = true;
            this.Form.chkUsePrjName.Enabled = true;
            this.Form.tbPath.Enabled = true;
            this.Form.btnSelPath.Enabled = true;
            break;
        }
      }
      #endregion
    }
  }
}
