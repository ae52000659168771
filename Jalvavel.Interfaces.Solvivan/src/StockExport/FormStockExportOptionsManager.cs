/*
 * Drives the stock export options dialog by binding one StockImportOptions object to the form and
 * editing that same object in place. The constructor fills the communication-type combo and binds
 * the options. HandleEvents and UnhandleEvents attach and detach the handlers as matching pairs.
 * On Shown and on each combo change, EnableFields enables the controls for the stored CommType.
 * Accept passes to the base class only after Verify approves the options. The path and validate
 * buttons open child dialogs whose results flow back into the text box or into the options object.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Tools;
using Jalvavel.Forms;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Forms.Plm;
using Jalvavel.Forms.Plm.WebApiTools;
using Jalvavel.Interfaces.Solvivan.StockCommon;
using Jalvavel.Interfaces.Solvivan.StockImport;
using Jalvavel.Processes.Plm.WebApiTools.BaseData;

namespace Jalvavel.Interfaces.Solvivan.StockExport
{
    /// <summary>
    /// 在庫エクスポートのオプション画面に関してのマネージャー
    /// </summary>
    public sealed class FormStockExportOptionsManager : FormBaseOptionsManager<FormStockExportOptions>
    {
        #region property

        /// <summary>
        /// 在庫エクスポートのオプション
        /// </summary>
        private StockImportOptions exportOptions;

        #endregion

        #region constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="options">設定オプション</param>
        /// <param name="isReadOnly">読み取り専用か</param>
        public FormStockExportOptionsManager(StockImportOptions options, bool isReadOnly)
            : base(isReadOnly)
        {
            // The caller's instance is kept, not a copy, so later edits by the bindings and by
            // BtnValidateClick change the caller's object directly.
            this.exportOptions = options;
            // With these two members set, each combo item shows its translated text, and
            // SelectedValue gives the CommunicationType value.
            this.Form.cbComType.DisplayMember = TradComboListItem.TradTextConstant;
            this.Form.cbComType.ValueMember = TradComboListItem.ValueConstant;

            // DoTrad runs on the list before it becomes the DataSource, so the combo gets the list
            // already processed.
            var ctl = TradComboListHelper.GetAll<CommunicationType>(CommunicationType.Standard);
            ctl.DoTrad();
            this.Form.cbComType.DataSource = ctl;
            // Binding the options here lets the bound controls read and write the same object that
            // Verify and EnableFields inspect.
            this.Form.stockImportOptionsBindingSource.DataSource = this.exportOptions;
        }

        #endregion

        #region override method

        /// <summary>
        /// イベントハンドラを登録する
        /// </summary>
        protected override void HandleEvents()
        {
            // Each subscription added here is removed in UnhandleEvents, so the handlers are not
            // attached twice.
            base.HandleEvents();
            this.Form.cbComType.SelectedIndexChanged += this.CbComTypeSelectedIndexChanged;
            this.Form.btnSelPath.Click += this.BtnSelPathClick;
            this.Form.btnValidate.Click += this.BtnValidateClick;
            this.Form.Shown += this.FormShown;
        }

        /// <summary>
        /// イベントハンドラの登録を解除する
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            this.Form.cbComType.SelectedIndexChanged -= this.CbComTypeSelectedIndexChanged;
            this.Form.btnSelPath.Click -= this.BtnSelPathClick;
            this.Form.btnValidate.Click -= this.BtnValidateClick;
            this.Form.Shown -= this.FormShown;
        }

        /// <summary>
        /// データ更新
        /// </summary>
        protected override void Accept()
        {
            // If Verify returns false, base.Accept is skipped and the options are not accepted.
            if (this.Verify())
            {
                base.Accept();
            }
        }
        #endregion

        #region public method

        /// <summary>
        /// 通信で利用するオプションの妥当性を確認する。
        /// </summary>
        /// <returns>オプションが妥当な場合は true</returns>
        public bool Verify()
        {
            // Null options always fail verification.
            if (this.exportOptions != null)
            {
                // Only Web and File have checks, so any other type, such as Standard, reaches the
                // final return true with nothing checked.
                if (this.exportOptions.CommType == CommunicationType.Web)
                {
                    // The Web check builds a WaBaseData from the host name, port and outbound
                    // entry point, and its IsValid(false) result decides the outcome.
                    var data = new WaBaseData(this.exportOptions.PcName, this.exportOptions.PcPort, this.exportOptions.EntryPointOut, false, null, null);
                    if (data.IsValid(false) == false)
                    {
                        return false;
                    }
                }

                if (this.exportOptions.CommType == CommunicationType.File)
                {
                    // IsNullOrWhiteSpace alone would cover both tests; for example, a path of "
                    // " fails here just as null or "" does.
                    if (string.IsNullOrEmpty(this.exportOptions.FilePath) || string.IsNullOrWhiteSpace(this.exportOptions.FilePath))
                    {
                        return false;
                    }
                }

                return true;
            }

            return false;
        }

        #endregion

        #region private methods

        /// <summary>
        /// コンボボックスのインデックスを変更するイベントです。
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event args.</param>
        private void CbComTypeSelectedIndexChanged(object sender, EventArgs e)
        {
            this.EnableFields();
        }

        /// <summary>
        /// パスを選択ボタンの処理
        /// </summary>
        /// <param name="sender">イベント送信者</param>
        /// <param name="e">イベント引数</param>
        private void BtnSelPathClick(object sender, EventArgs e)
        {
            using (var folderDlg = new FolderBrowserDialog())
            {
                // The browser opens at the stored path. The chosen folder is written only to the
                // text box, and on cancel the text box is left unchanged.
                folderDlg.SelectedPath = this.exportOptions.FilePath;

                if (folderDlg.ShowDialog() == DialogResult.OK)
                {
                    this.Form.tbPath.Text = folderDlg.SelectedPath;
                }
            }
        }

        /// <summary>
        /// 検証ボタンの処理
        /// </summary>
        /// <param name="sender">イベント送信者</param>
        /// <param name="e">イベント引数</param>
        private void BtnValidateClick(object sender, EventArgs e)
        {
            using (var ftm = new FormAuthenticationTypeManager())
            {
                // All six Vld settings are copied into the authentication dialog before Load and
                // ShowDialog run.
                ftm.FldAuthMethod = this.exportOptions.VldAuthMethod;
                ftm.FldBearerFormat = this.exportOptions.VldBearerType;
                ftm.FldCallType = this.exportOptions.VldCallType;
                ftm.FldUser = this.exportOptions.VldUsr;
                ftm.FldPwd = this.exportOptions.VldPwd;
                ftm.FldUrl = this.exportOptions.VldUrl;
                ftm.Load();
                // The values are written back only on OK, so cancelling leaves every Vld setting
                // as it was.
                if (ftm.ShowDialog() == DialogResult.OK)
                {
                    this.exportOptions.VldAuthMethod = ftm.FldAuthMethod;
                    this.exportOptions.VldBearerType = ftm.FldBearerFormat;
                    this.exportOptions.VldCallType = ftm.FldCallType;
                    this.exportOptions.VldUsr = ftm.FldUser;
                    this.exportOptions.VldPwd = ftm.FldPwd;
                    this.exportOptions.VldUrl = ftm.FldUrl;
                }
            }
        }

        /// <summary>
        /// FormShownのイベント
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベント引数</param>
        private void FormShown(object sender, EventArgs e)
        {
            // Calling EnableFields on Shown makes the initial control state match the stored
            // CommType before the user changes anything.
            this.EnableFields();
        }

        /// <summary>
        /// フィールドのEnabled設定
        /// </summary>
        private void EnableFields()
        {
            // This starting value is replaced at once by the stored CommType.
            var communicationType = CommunicationType.Standard;

            // Every optional control is disabled first, so each call starts from the same state no
            // matter which type was active before.
            this.Form.lblPcName.Enabled = false;
            this.Form.tbPcName.Enabled = false;
            this.Form.lblEntryPointInp.Enabled = false;
            this.Form.tbEntryPointInp.Enabled = false;
            this.Form.lblPortNum.Enabled = false;
            this.Form.iiPortNum.Enabled = false;
            this.Form.chkUsePrjName.Enabled = false;
            this.Form.lblPath.Enabled = false;
            this.Form.tbPath.Enabled = false;
            this.Form.btnSelPath.Enabled = false;
            this.Form.btnValidate.Enabled = false;

            // The type is read from the options object, not from the combo.
            communicationType = this.exportOptions.CommType;
            // Web enables the host, entry point and port fields and the validate button. File
            // enables the path controls and the project-name checkbox. Any other type leaves
            // everything disabled.
            if (communicationType == CommunicationType.Web)
            {
                this.Form.lblPcName.Enabled = true;
                this.Form.tbPcName.Enabled = true;
                this.Form.lblEntryPointInp.Enabled = true;
                this.Form.tbEntryPointInp.Enabled = true;
                this.Form.lblPortNum.Enabled = true;
                this.Form.iiPortNum.Enabled = true;
                this.Form.btnValidate.Enabled = true;
            }
            else if (communicationType == CommunicationType.File)
            {
                this.Form.lblPath.Enabled = true;
                this.Form.tbPath.Enabled = true;
                this.Form.chkUsePrjName.Enabled = true;
                this.Form.btnSelPath.Enabled = true;
            }
        }
        #endregion
    }
}
