namespace Jalvavel.Interfaces.FabtrolPro.Job {
    
    
    /// <summary>
    /// Options d\'importation Fabtrol Pro
    /// </summary>
    public class FormImportOptionsManager : global::Jalvavel.Forms.Data.Link.FormBaseOptionsManager<FormImportOptions> {
        
        private ImportOptions importOptions;
        
        public FormImportOptionsManager(ImportOptions options, bool isReadOnly) : 
                base(isReadOnly) {
            this.importOptions = options;
            this.Form.bsOptions.DataSource = this.importOptions;
            this.Form.dstvOptionsControl1.DstvOptions = this.importOptions.dstvOptions;
            this.Form.upImportUnit.Enabled = !ValvoNia.Base.Param.UniteDefaut;
            this.UpdateSecurityControls();
            this.UpdatePartsImportControls();
            try {
                this.Form.gpDataBase.Enabled = !FabtrolProConnector.Loaded;
            }
            catch {
                this.Form.gpDataBase.Enabled = true;
            }
            this.SetTradControlException(this.Form.gpFabtrol);
        }
        
        private void btnCheckConnection_Click(object sender, System.EventArgs e) {
            try {
                FabtrolProConnector connector = new FabtrolProConnector(this.importOptions.GetFabtrolConnectionInfo());
                try {
                    connector.Login(this.importOptions.UserName, this.importOptions.Password);
                    ElnoRa.MessageBox.Show(ValvoNia.Base.Traduction.TradWord("Connexion établie avec succès."), "Vérification de connexion", ValvoNia.Base.Enums.SP_Message_Image.ImageSuccess);
                } finally {
                    if ((connector != null)) {
                        ((System.IDisposable)(connector)).Dispose();
                    }
                }
            }
            catch (System.Exception ex) {
                ElnoRa.MessageBox.Show(ex);
            }
            this.Form.gpDataBase.Enabled = !FabtrolProConnector.Loaded;
        }
        
        private void chbServerIntegretedSecurity_CheckedChanged(object sender, System.EventArgs e) {
            this.UpdateSecurityControls();
        }
        
        private void chbPartsImport_CheckedChanged(object sender, System.EventArgs e) {
            this.UpdatePartsImportControls();
        }
        
        private void UpdatePartsImportControls() {
            this.Form.upImportUnit.Enabled = (this.Form.chbPartsImport.Checked && !ValvoNia.Base.Param.UniteDefaut);
            this.Form.dstvOptionsControl1.Enabled = this.Form.chbPartsImport.Checked;
        }
        
        private void UpdateSecurityControls() {
            this.Form.tbServerPassword.Enabled = !this.Form.chbServerIntegretedSecurity.Checked;
            this.Form.tbServerUserName.Enabled = !this.Form.chbServerIntegretedSecurity.Checked;
        }
        
        protected override void Trad() {
            this.Form.Text = ValvoNia.Base.Traduction.TradWord(this.Form.Text);
            base.Trad();
        }
        
        protected override void HandleEvents() {
            base.HandleEvents();
            this.Form.btnCheckConnection.Click += btnCheckConnection_Click;
            this.Form.chbServerIntegretedSecurity.CheckedChanged += chbServerIntegretedSecurity_CheckedChanged;
            this.Form.chbPartsImport.CheckedChanged += chbPartsImport_CheckedChanged;
        }
        
        protected override void UnhandleEvents() {
            base.UnhandleEvents();
            this.Form.chbServerIntegretedSecurity.CheckedChanged -= chbServerIntegretedSecurity_CheckedChanged;
            this.Form.chbPartsImport.CheckedChanged -= chbPartsImport_CheckedChanged;
            this.Form.btnCheckConnection.Click -= btnCheckConnection_Click;
        }
    }
}
namespace Jalvavel.Interfaces.FabtrolPro.Job {
    
    
    /// <summary>
    /// Sélection des listes de coupe Fabtrol Pro.
    /// </summary>
    public class FormSelectCutList : global::Jalvavel.Forms.FormBaseDialog {
        
        private System.ComponentModel.IContainer components;
        
        public FormSelectCutList() {
            this.InitializeComponent();
        }
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSelectCutList));
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.lvCutList = new ElnoRa.SpListView();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvCutList.WorkingArea)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.lvCutList);
            this.pnlPrincipal.Size = new System.Drawing.Size(521, 427);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Top)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "&Ok";
            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk});
            this.stateBar.Location = new System.Drawing.Point(0, 427);
            this.stateBar.Size = new System.Drawing.Size(521, 42);
            // 
            // lvCutList
            // 
            this.lvCutList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvCutList.EnableMessageOverlay = false;
            this.lvCutList.EnableWaitAnim = false;
            // 
            // 
            // 
            this.lvCutList.ListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvCutList.ListView.CheckBoxes = true;
            this.lvCutList.ListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvCutList.ListView.EnableMessageOverlay = false;
            this.lvCutList.ListView.EnableWaitAnim = false;
            this.lvCutList.ListView.Location = new System.Drawing.Point(0, 1);
            this.lvCutList.ListView.MessageOverlay = "";
            this.lvCutList.ListView.Name = "lvCutList";
            this.lvCutList.ListView.Size = new System.Drawing.Size(519, 399);
            this.lvCutList.ListView.TabIndex = 1;
            this.lvCutList.ListView.UseCompatibleStateImageBehavior = false;
            this.lvCutList.ListView.View = System.Windows.Forms.View.Details;
            this.lvCutList.Location = new System.Drawing.Point(0, 0);
            this.lvCutList.MessageOverlay = "";
            this.lvCutList.Name = "lvCutList";
            this.lvCutList.ShowUpdateButton = false;
            this.lvCutList.Size = new System.Drawing.Size(521, 427);
            this.lvCutList.TabIndex = 1;
            // 
            // 
            // 
            this.lvCutList.WorkingArea.AntiAlias = true;
            this.lvCutList.WorkingArea.BackColor = System.Drawing.Color.Transparent;
            this.lvCutList.WorkingArea.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.lvCutList.WorkingArea.Dock = System.Windows.Forms.DockStyle.Top;
            this.lvCutList.WorkingArea.Font = new System.Drawing.Font("Calibri", 9F);
            this.lvCutList.WorkingArea.Location = new System.Drawing.Point(1, 1);
            this.lvCutList.WorkingArea.Margin = new System.Windows.Forms.Padding(0);
            this.lvCutList.WorkingArea.Name = "tcCuts";
            this.lvCutList.WorkingArea.RoundCorners = false;
            this.lvCutList.WorkingArea.Size = new System.Drawing.Size(519, 25);
            this.lvCutList.WorkingArea.Stretch = true;
            this.lvCutList.WorkingArea.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2010;
            this.lvCutList.WorkingArea.TabIndex = 0;
            this.lvCutList.WorkingArea.TabStop = false;
            this.lvCutList.WorkingArea.Text = "tbiProd";
            // 
            // FormSelectCutList
            // 
            this.ClientSize = new System.Drawing.Size(521, 469);
            this.DoubleBuffered = true;
            this.Name = "FormSelectCutList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Sélectionner les listes de coupe de Fabtrol Pro";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvCutList.WorkingArea)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        
        internal DevComponents.DotNetBar.ButtonItem btnOk;
        
        internal ElnoRa.SpListView lvCutList;
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if ((this.components != null)) {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
namespace Jalvavel.Interfaces.FabtrolPro.Job {
    
    
    /// <summary>
    /// Gestionnaire de la sélection des listes de coupe Fabtrol Pro.
    /// </summary>
    public sealed class FormSelectCutListManager : global::Jalvavel.Forms.FormBaseDialogManager<FormSelectCutList> {
        
        public System.Collections.Generic.List<Fabtrol.AutomaticDataCapture.Stock.ViewModel.CutlistDetail> SelectedCutList {
            get {
                System.Collections.Generic.List<Fabtrol.AutomaticDataCapture.Stock.ViewModel.CutlistDetail> bradavanCutList = new System.Collections.Generic.List<Fabtrol.AutomaticDataCapture.Stock.ViewModel.CutlistDetail>();
                foreach (System.Windows.Forms.ListViewItem lvItem in this.Form.lvCutList.ListView.CheckedItems) {
                    bradavanCutList.Add(((Fabtrol.AutomaticDataCapture.Stock.ViewModel.CutlistDetail)(lvItem.Tag)));
                }
                return bradavanCutList;
            }
        }
        
        public FormSelectCutListManager(System.Collections.Generic.List<Fabtrol.AutomaticDataCapture.Stock.ViewModel.CutlistDetail> bradavanCutLists) {
            this.SetTradControlRecursifException(this.Form.lvCutList);
            try {
                this.Form.lvCutList.BeginUpdate();
                this.Form.lvCutList.ListView.Items.Clear();
                global::NormeLin.Plm.Fabjob.Fabjob_Table dtbFabjob = global::NormeLin.Plm.Fabjob.Fabjob_Factory.GetByCpyId(ValvoNia.Base.CurrentCompany.ID);
                foreach (Fabtrol.AutomaticDataCapture.Stock.ViewModel.CutlistDetail cutList in System.Linq.Enumerable.OrderBy(bradavanCutLists, k => ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(k.CutlistNumber, int.MaxValue))) {
                    string components = null;
                    global::NormeLin.Plm.Fabjob.Fabjob_Row[] fabJobRows = dtbFabjob.Select(string.Format("ORL_NUM='{0}' AND ORL_NAM='{1}'", EscapeFilterValue(cutList.CutlistNumber), EscapeFilterValue(cutList.CutlistName)));
                    if (((fabJobRows != null) && (fabJobRows.Length > 0))) {
                        foreach (global::NormeLin.Plm.Fabjob.Fabjob_Row rowJob in fabJobRows) {
                            if ((components != null)) {
                                components = (components + "; ");
                            }
                            components = (components + rowJob.MEF_NAM.ToString());
                        }
                    }
                    System.Windows.Forms.ListViewItem lvItem = new System.Windows.Forms.ListViewItem();
                    lvItem.Text = string.Format("Liste {0}", cutList.CutlistNumber);
                    lvItem.Name = cutList.CutlistKey.ToString();
                    lvItem.SubItems.Add(new System.Windows.Forms.ListViewItem.ListViewSubItem(lvItem, cutList.CutlistName));
                    lvItem.SubItems.Add(new System.Windows.Forms.ListViewItem.ListViewSubItem(lvItem, cutList.Status));
                    lvItem.SubItems.Add(new System.Windows.Forms.ListViewItem.ListViewSubItem(lvItem, components));
                    lvItem.Tag = cutList;
                    lvItem.Checked = (components == null);
                    this.Form.lvCutList.ListView.Items.Add(lvItem);
                }
            }
            catch (System.Exception ex) {
                this.Form.lvCutList.ListView.Items.Clear();
                ElnoRa.MessageBox.Show(ex);
            }
            finally {
                this.Form.lvCutList.EndUpdate();
            }
            // Gestion des colonnes
            this.Form.lvCutList.ListView.Columns.Add(ValvoNia.Base.Traduction.TradWord("Liste de coupe"), 150);
            this.Form.lvCutList.ListView.Columns.Add(ValvoNia.Base.Traduction.TradWord("Nom"), 150);
            this.Form.lvCutList.ListView.Columns.Add(ValvoNia.Base.Traduction.TradWord("Status"), 100);
            this.Form.lvCutList.ListView.Columns.Add(ValvoNia.Base.Traduction.TradWord("Composantes"), 120);
            // Configure des colonnes exclues
            System.Collections.Generic.List<object> exceptionn = new System.Collections.Generic.List<object>();
            exceptionn.Add(this.Form.lvCutList.ListView.Columns[0]);
            this.controlExceptionList = exceptionn;
        }
        
        private static string EscapeFilterValue(object value) {
            string text = System.Convert.ToString(value);
            return (text == null) ? null : text.Replace("'", "''");
        }
        
        protected override void HandleEvents() {
            base.HandleEvents();
            this.Form.btnOk.Click += btnOk_Click;
        }
        
        protected override void UnhandleEvents() {
            base.UnhandleEvents();
            this.Form.btnOk.Click -= btnOk_Click;
        }
        
        private void btnOk_Click(object sender, System.EventArgs e) {
            this.Close();
        }
    }
}
