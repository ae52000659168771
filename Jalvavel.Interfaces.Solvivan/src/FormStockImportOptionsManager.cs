/*
 * Drives the stock-import options dialog: the constructor fills the communication-type combo and
 * binds the form to a StockImportOptions instance, HandleEvents wires the buttons, the combo and
 * the Shown event, and EnableFields turns controls on or off to match the chosen communication
 * type whenever the form is shown or the selection changes. The path button and the validation
 * button open secondary dialogs whose results go into the path text box or into the options'
 * validation settings. Accept lets the base class accept only after Verify has checked the
 * settings the current type needs, and Verify may also fill in a default plate prefix.
 */
using System;
using System.Windows.Forms;
using ValvoNia.Base.Tools;
using Jalvavel.Forms;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Forms.Plm.WebApiTools;
using Jalvavel.Interfaces.Solvivan.StockCommon;
using Jalvavel.Processes.Plm.WebApiTools.BaseData;

#pragma warning disable SP105 
#pragma warning disable SP304

namespace Jalvavel.Interfaces.Solvivan
{
    namespace StockImport
    {
        #region class FormStockImportOptionsManager

        public class FormStockImportOptionsManager : FormBaseOptionsManager<FormStockImportOptions>
        {
            /// <summary>
            /// Options object shared by the binding source, Verify and every handler; all of them
            /// read and write this same instance. EnableFields and the two button handlers use it
            /// without a null check, so it must be set for them; only Verify returns false on null.
            /// </summary>
            private StockImportOptions importOptions;

            public FormStockImportOptionsManager(StockImportOptions options, bool isReadOnly)
                : base(isReadOnly)
            {
                importOptions = options;

                //setup the stockImport dropdown control
                Form.cbComType.DisplayMember =
                    nameof(ValvoNia.Base.TradComboListItem.TradTextConstant);
                Form.cbComType.ValueMember = nameof(ValvoNia.Base.TradComboListItem.ValueConstant);
                var data = TradComboListHelper.GetAll<CommunicationType>();
                data.DoTrad();
                Form.cbComType.DataSource = data;

                // The options are bound after the combo already holds its items, so the bound
                // communication type is applied to a filled list.
                Form.stockImportOptionsBindingSource.DataSource = importOptions;
            }

            protected override void HandleEvents()
            {
                base.HandleEvents();

                Form.btnValidate.Click += BtnValidateClick;
                Form.cbComType.SelectedIndexChanged += CbComTypeSelectedIndexChanged;
                Form.btnSelPath.Click += BtnSelPathClick;
                Form.Shown += FormShown;

            }

            protected override void UnhandleEvents()
            {
                base.UnhandleEvents();

                // Every handler attached in HandleEvents is removed here, so a later HandleEvents
                // call does not attach them twice.
                Form.Shown -= FormShown;
                Form.btnSelPath.Click -= BtnSelPathClick;
                Form.cbComType.SelectedIndexChanged -= CbComTypeSelectedIndexChanged;
                Form.btnValidate.Click -= BtnValidateClick;
            }

            protected override void Accept()
            {
               // When Verify fails, base acceptance is skipped.
               if (Verify())
                {
                    base.Accept();
                }
            }

            /// <summary>
            /// The rules depend on CommType. Standard returns true at once and skips the prefix
            /// default. File fails when FilePath is null, empty or only whitespace, for example "
            /// ". Web fails when WaBaseData built from PcName, PcPort and EntryPointInp reports
            /// itself invalid. Any other case that gets through ends by defaulting the plate
            /// prefix.
            /// </summary>
            protected virtual bool Verify()
            {
                if (importOptions != null)
                {
                    if (importOptions.CommType == CommunicationType.Standard)
                        return true;

                    if (importOptions.CommType == CommunicationType.File)
                    {
                        if (string.IsNullOrEmpty(importOptions.FilePath) || string.IsNullOrWhiteSpace(importOptions.FilePath))
                            return false;
                    }

                    if (importOptions.CommType == CommunicationType.Web)
                    {
                        var baseData = new WaBaseData(importOptions.PcName, importOptions.PcPort, importOptions.EntryPointInp, false, null, null);
                        if (!baseData.IsValid())
                            return false;
                    }

                    // Reached by every non-Standard type that passed its checks. A null, empty or
                    // whitespace-only prefix is replaced, so a successful Verify can change the
                    // options it checks.
                    if (string.IsNullOrEmpty(importOptions.PltPrx) || string.IsNullOrWhiteSpace(importOptions.PltPrx))
                        importOptions.PltPrx = @"PLT!";

                    return true;
                }

                return false;
            }

    #region EventHandling

            private void CbComTypeSelectedIndexChanged(object sender, EventArgs e)
            {
                EnableFields();
            }

            private void BtnSelPathClick(object sender, EventArgs e)
            {
                // The dialog starts at the current FilePath. A chosen folder is written only to
                // the tbPath text box, not to importOptions directly, and cancelling leaves both
                // unchanged.
                using (var folderBrowser = new FolderBrowserDialog())
                {
                    folderBrowser.SelectedPath = importOptions.FilePath;
                    if (folderBrowser.ShowDialog() == DialogResult.OK)
                    {
                        Form.tbPath.Text = folderBrowser.SelectedPath;
                    }
                }
            }

            private void BtnValidateClick(object sender, EventArgs e)
            {
                // The current validation values are copied into the dialog and Load is called
                // before ShowDialog so its fields start filled. Values are copied back only on OK,
                // so cancelling leaves the Vld settings untouched.
                using (var authType = new FormAuthenticationTypeManager())
                {
                    authType.FldAuthMethod = importOptions.VldAuthMethod;
                    authType.FldCallType = importOptions.VldCallType;
                    authType.FldBearerFormat = importOptions.VldBearerType;
                    authType.FldUser = importOptions.VldUsr;
                    authType.FldPwd = importOptions.VldPwd;
                    authType.FldUrl = importOptions.VldUrl;
                    authType.Load();

                    if (authType.ShowDialog() == DialogResult.OK)
                    {
                        importOptions.VldAuthMethod = authType.FldAuthMethod;
                        importOptions.VldCallType = authType.FldCallType;
                        importOptions.VldBearerType = authType.FldBearerFormat;
                        importOptions.VldUsr = authType.FldUser;
                        importOptions.VldPwd = authType.FldPwd;
                        importOptions.VldUrl = authType.FldUrl;
                    }
                }
            }

            private void FormShown(object sender, EventArgs e)
            {
                EnableFields();
            }

            #endregion
            /// <summary>
            /// Every control is first disabled, so switching types never leaves the previous type's
            /// controls enabled. Then only the File group or the Web group is enabled again.
            /// </summary>
            private void EnableFields()
            {
                Form.lblPcName.Enabled = false;
                Form.lblPortNum.Enabled = false;
                Form.tbEntryPointInp.Enabled = false;
                Form.lblEntryPointInp.Enabled = false;
                Form.lblPath.Enabled = false;
                Form.btnSelPath.Enabled = false;
                Form.tbPath.Enabled = false;
                Form.tbPcName.Enabled = false;
                Form.chkMaxLen.Enabled = false;
                Form.chkMaxWdt.Enabled = false;
                Form.lblPlate.Enabled = false;
                Form.tbPlate.Enabled = false;
                Form.btnValidate.Enabled = false;

                var opt = importOptions.CommType;

                // The port input is disabled here as well and is re-enabled only in the Web
                // branch.
                Form.iiPortNum.Enabled = false;

                if (opt == CommunicationType.File)
                {
                    Form.lblPath.Enabled = true;
                    Form.btnSelPath.Enabled = true;
                    Form.tbPath.Enabled = true;
                }
                else if (opt == CommunicationType.Web)
                {
                    Form.lblPcName.Enabled = true;
                    Form.lblEntryPointInp.Enabled = true;
                    Form.tbEntryPointInp.Enabled = true;
                    Form.lblPortNum.Enabled = true;
                    Form.tbPcName.Enabled =true;
                    Form.iiPortNum.Enabled = true;
                    Form.btnValidate.Enabled = true;
                } 

                // This compares the enum with its zero value. The plate and max length/width
                // controls are enabled for every type whose underlying value is not zero,
                // separately from the File and Web branches above.
                if (importOptions.CommType != 0)
                {
                    Form.chkMaxLen.Enabled = true;
                    Form.lblPlate.Enabled = true;
                    Form.chkMaxWdt.Enabled = true;
                    Form.tbPlate.Enabled = true;
                }
            }
        }
        #endregion
    }
}
