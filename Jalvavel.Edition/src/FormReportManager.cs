/*
 * Runs a report window: a list view of the reports open to the current company, user and module, a
 * filter edited through a dialog, tabbed previews of reports in a dock site, and a background
 * worker that exports or prints the checked reports. The constructor builds the filter, restores
 * column widths and picks the default weight type. Load fills the filter and applies the context's
 * default criteria. FormVisible restores the dock layout, fills and re-checks the list, then
 * applies the weight type. crVueList, keyed by report name, links each open tab to its document
 * until the tab closes or the form closes. BeforeClose saves the layout, the column widths and the
 * checked report IDs.
 */
using DevComponents.DotNetBar;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Filter;
using NormeLin.Plm.Select_Part;
using Jalvavel.Edition.Enum;
using Jalvavel.Forms.Data;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using TradCombos = ValvoNia.Base.TradCombos;

namespace Jalvavel.Edition
{
    /// <summary>
    /// The filter and usingContext are read both on the UI thread and from the background worker's
    /// DoWork. Every list view access from the worker goes through Form.Invoke.
    /// </summary>
    public class FormReportManager : FormStandardManager<FormReport>
    {
        /// <summary>
        /// Le filtre
        /// </summary>
        private ReportFilter filter;

        /// <summary>
        /// Context d'utilisation
        /// </summary>
        private ReportContext usingContext;

        /// <summary>
        /// Liste des barres d'état
        /// </summary>
        private List<Bar> barList = new List<Bar>();

        /// <summary>
        /// Dictionnaire réunissant la liste des documents crystal reports
        /// </summary>
        private Dictionary<string, ICrystalReportDocument> crVueList = new Dictionary<string, ICrystalReportDocument>();

        /// <summary>
        /// Liste des ids des reports à visulaiser
        /// </summary>
        private HashSet<int> savedReports;

        /// <summary>
        /// Module des états
        /// </summary>
        private TradCombos.ReportModule module = TradCombos.ReportModule.Undetermined;

        /// <summary>
        /// Délégation d'accès à un élément Listview
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private delegate ListViewReportItem AccessToItemDelegate(int index);

        /// <summary>
        /// Délégation d'accès au compteur généré du listview
        /// </summary>
        /// <returns></returns>
        private delegate int CheckCountAccessDelegate();

        /// <summary>
        /// Type de poids à appliquer (si l'onglet concerne le poids)
        /// </summary>
        private WeightType weightType;

        /// <summary>
        /// Type de poids appliqué
        /// </summary>
        private string previousWeightType = TradCombos.Report_Weight.Net.ToString();


        /// <summary>
        /// callingContext must not be null here, because its ReportModule is read to build the
        /// filter and to set the module.
        /// </summary>
        public FormReportManager(ReportContext callingContext)
        {
            // The filter starts with the company ID and the context's module. Its stored criteria
            // are loaded later, in Load, not here.
            filter = new ReportFilter(CurrentCompany.ID, callingContext.ReportModule, FilterDataType.Inconnu);
            usingContext = callingContext;

            //Désactiver les boutons d'exportation
            Form.btnExcel.Enabled = false;
            // The export buttons stay disabled until lvReport_ItemChecked sees at least one
            // checked item.
            Form.btnWord.Enabled = false;
            Form.btnPdf.Enabled = false;
            Form.btnPrint.Enabled = false;

            module = callingContext.ReportModule;

            foreach (ColumnHeader col in Form.lvReport.Columns)
            {
                try
                {
                    // Each column reads its width from the key "{Form.Name}.{col.Name}", the same
                    // key string that BeforeClose writes. A missing key or a value that does not
                    // parse throws, and the catch keeps the designer width.
                    col.Width = int.Parse(SpConfiguration.GetAttribute($"{Form.Name}.{col.Name}", "Width", true));
                }
                catch (Exception)
                {
                    //Gestion des exceptions en cas de non existence d'une clé dans la configuration
                }
            }

            // The set starts empty. LoadSelectedAndCheckReport fills it from configuration, and
            // GetSelectedAndSaveCheckReport rebuilds it from the checked items on close.
            savedReports = new HashSet<int>();

            //Type de poids par défaut selon le module
            if (module == TradCombos.ReportModule.Shipping)
            {
                // The Shipping module takes its weight type from the shipping parameter. Every
                // other module uses the company parameter. ApplyWeightType consumes this value
                // during FormVisible.
                weightType = Param.ShpWeightType;
            }
            else
            {
                weightType = Param.CpyWeightType;
            }
        }

        /// <summary>
        /// Load du ObjectManager
        /// </summary>
        public override void Load()
        {
            // The base load runs first, then the stored filter, then the context defaults, so the
            // defaults win over what was loaded.
            base.Load();

            //Initialisation du filtre par configuration

            filter.Load();

            //Appliquer les conditions pré-définies liées au context
            if (usingContext != null && usingContext.DefaultCriteria != null)
            {
                // In the Shipping module, every loaded criterion is unchecked first, so only the
                // context's default criteria stay active. Other modules add the defaults on top of
                // the loaded criteria.
                if (usingContext.ReportModule == TradCombos.ReportModule.Shipping)
                {
                    //On décoche tous les critères avant d'appliquer les critères par défaut
                    foreach (FilterCriteria item in filter.CriteriaList.Values)
                    {
                        item.Check = false;
                    }
                }

                filter.SetDefaultCriteria(usingContext.DefaultCriteria);
            }

            // The filter button is shown pressed whenever the filter holds any criteria, as a
            // visual sign that results are restricted.
            Form.btnFiltre.Checked = !filter.IsEmpty;

        }

        /// <summary>
        /// The order matters here. The document bar must exist before the saved layout is applied.
        /// The list must be filled before saved reports can be re-checked. The weight type comes
        /// last, because its click handler updates usingContext parameters.
        /// </summary>
        protected override void FormVisible()
        {
            //Créer un document bar de remplacement afin d'afficher l'onglet dans le fillsite
            Bar documentSurrogateBar = CreateSurrogateBar();

            // A throwaway panel and an unnamed dock item give the new bar one tab, so it can size
            // and lay itself out. The tab is then closed, leaving an empty document bar in the
            // fill site.
            PanelDockContainer panelDock = new PanelDockContainer();
            DockContainerItem dockItem = new DockContainerItem("") { Control = panelDock, CanClose = eDockContainerClose.Yes };
            ((Control) documentSurrogateBar).Controls.Add(panelDock);
            documentSurrogateBar.Items.Add(dockItem);

            documentSurrogateBar.RecalcSize();
            documentSurrogateBar.RecalcLayout();
            // The placeholder item has an empty name, so when DockTabClosed handles its closing,
            // the crVueList lookup finds nothing to remove.
            documentSurrogateBar.CloseDockTab(dockItem);

            LoadConfigBarManager();

            base.FormVisible();

            FillListReport();

            LoadSelectedAndCheckReport();

            ApplyWeightType();
        }

        /// <summary>
        /// All four weight buttons share buttonItemWeight_Click, which tells them apart by sender.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            // These subscriptions must match UnhandleEvents one for one. Otherwise a reopened
            // manager would receive the same event twice.
            this.Form.btnFiltre.Click += new EventHandler(btnFiltre_Click);
            this.Form.btnComments.ExpandChange += new EventHandler(btnComments_ExpandChange);
            this.Form.btnApplyComments.Click += new EventHandler(btnApplyComments_Click);
            this.Form.bgwExecuteAction.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(bgwExecuteAction_RunWorkerCompleted);
            this.Form.bgwExecuteAction.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(bgwExecuteAction_ProgressChanged);

            this.Form.btnSelectAll.Click += new EventHandler(btnSelectAll_Click);
            this.Form.btnDeselectAll.Click += new EventHandler(btnDeselectAll_Click);
            this.Form.btnInverseSelection.Click += new EventHandler(btnInverseSelection_Click);

            this.Form.btnPdf.Click += new EventHandler(buttonItemPdfExport_Click);
            this.Form.btnExcel.Click += new EventHandler(buttonItemExport_Click);
            this.Form.btnWord.Click += new EventHandler(buttonItemWordExport_Click);
            this.Form.btnPrint.Click += new EventHandler(buttonItemPrintExport_Click);

            this.Form.lvReport.ItemChecked += new ItemCheckedEventHandler(lvReport_ItemChecked);


            // DoWork runs on a thread-pool thread, so anything it does to the form must go through
            // Form.Invoke.
            this.Form.bgwExecuteAction.DoWork += new System.ComponentModel.DoWorkEventHandler(bgwExecuteAction_DoWork);

            this.Form.lvReport.MouseDoubleClick += new MouseEventHandler(lvReport_MouseDoubleClick);

            this.Form.btnAbout.Click += new EventHandler(btnAbout_Click);

            // Closing a report tab disposes its Crystal document and drops its crVueList entry, so
            // reopening the report creates a fresh tab.
            this.Form.reportBarManager.DockTabClosed += new DockTabClosingEventHandler(reportBarManager_DockTabClosed);

            // This event reattaches the report list panel to its dock item when the item has no
            // control, which can happen after a saved layout is restored.
            this.Form.reportBarManager.ContainerLoadControl += new EventHandler(reportBarManager_ContainerLoadControl);

            //Evenements liés aux poids
            this.Form.btnSetWeightCAD.Click += new EventHandler(buttonItemWeight_Click);
            this.Form.btnSetWeightCustomer.Click += new EventHandler(buttonItemWeight_Click);
            this.Form.btnSetWeightGross.Click += new EventHandler(buttonItemWeight_Click);
            this.Form.btnSetWeightNet.Click += new EventHandler(buttonItemWeight_Click);
        }

        /// <summary>
        /// Removing with a new delegate instance works because delegates compare equal when their
        /// target and method match.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            this.Form.btnFiltre.Click -= new EventHandler(btnFiltre_Click);
            this.Form.btnComments.ExpandChange -= new EventHandler(btnComments_ExpandChange);
            this.Form.btnApplyComments.Click -= new EventHandler(btnApplyComments_Click);
            this.Form.bgwExecuteAction.RunWorkerCompleted -= new System.ComponentModel.RunWorkerCompletedEventHandler(bgwExecuteAction_RunWorkerCompleted);
            this.Form.bgwExecuteAction.ProgressChanged -= new System.ComponentModel.ProgressChangedEventHandler(bgwExecuteAction_ProgressChanged);

            this.Form.btnSelectAll.Click -= new EventHandler(btnSelectAll_Click);
            this.Form.btnDeselectAll.Click -= new EventHandler(btnDeselectAll_Click);
            this.Form.btnInverseSelection.Click -= new EventHandler(btnInverseSelection_Click);

            this.Form.btnPdf.Click -= new EventHandler(buttonItemPdfExport_Click);
            this.Form.btnExcel.Click -= new EventHandler(buttonItemExport_Click);
            this.Form.btnWord.Click -= new EventHandler(buttonItemWordExport_Click);
            this.Form.btnPrint.Click -= new EventHandler(buttonItemPrintExport_Click);

            this.Form.lvReport.ItemChecked -= new ItemCheckedEventHandler(lvReport_ItemChecked);


            this.Form.bgwExecuteAction.DoWork -= new System.ComponentModel.DoWorkEventHandler(bgwExecuteAction_DoWork);

            this.Form.lvReport.MouseDoubleClick -= new MouseEventHandler(lvReport_MouseDoubleClick);

            this.Form.btnAbout.Click -= new EventHandler(btnAbout_Click);
            this.Form.reportBarManager.DockTabClosed -= new DockTabClosingEventHandler(reportBarManager_DockTabClosed);

            this.Form.reportBarManager.ContainerLoadControl -= new EventHandler(reportBarManager_ContainerLoadControl);

            //Evenements liés aux poids
            this.Form.btnSetWeightCAD.Click -= new EventHandler(buttonItemWeight_Click);
            this.Form.btnSetWeightCustomer.Click -= new EventHandler(buttonItemWeight_Click);
            this.Form.btnSetWeightGross.Click -= new EventHandler(buttonItemWeight_Click);
            this.Form.btnSetWeightNet.Click -= new EventHandler(buttonItemWeight_Click);

        }


        /// <summary>
        /// The Crystal documents are closed before the layout is saved. Column widths and checked
        /// report IDs are then written for the next opening.
        /// </summary>
        protected override void BeforeClose()
        {
            base.BeforeClose();

            //Fermer l'ensemble des crystal reports
            ClearCRVueList();

            SaveConfigBarManager();

            //Sauvegarde des des largeurs de colonnes en base de configuration
            foreach (ColumnHeader col in Form.lvReport.Columns)
            {
                int i = col.Width;
                // The width is written as a decimal string, so the constructor can read it back
                // with int.Parse.
                SpConfiguration.SetAttribute($"{Form.Name}.{col.Name}", i.ToString(), true);
            }

            //Sauvegarde des états sélectionnés
            GetSelectedAndSaveCheckReport();

            GC.Collect();
            GC.Collect();
        }

        /// <summary>
        /// Inverser la sélection des rapports
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnInverseSelection_Click(object sender, EventArgs e)
        {
            // Each toggle raises ItemChecked, which refreshes the export buttons from the final
            // checked count.
            foreach (ListViewItem item in Form.lvReport.Items)
            {
                item.Checked = !item.Checked;
            }
        }

        /// <summary>
        /// Désélectionner tous les rapports
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDeselectAll_Click(object sender, EventArgs e)
        {
            // Unchecking every item drops the checked count to 0, which disables all four export
            // buttons through lvReport_ItemChecked.
            foreach (ListViewItem item in Form.lvReport.Items)
            {
                item.Checked = false;
            }
        }

        /// <summary>
        /// Sélectionner tous les rapports
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            // Checking every item makes the checked count greater than 0, which enables the export
            // buttons through lvReport_ItemChecked.
            foreach (ListViewItem item in Form.lvReport.Items)
            {
                item.Checked = true;
            }
        }

        private void buttonItemExport_Click(object sender, EventArgs e)
        {
            // Excel, Word and PDF exports all go through ExportReports. It asks for export paths
            // before the worker starts.
            ExportReports(CrExport.Excel);
        }

        private void buttonItemWordExport_Click(object sender, EventArgs e)
        {
            ExportReports(CrExport.Word);
        }

        private void buttonItemPdfExport_Click(object sender, EventArgs e)
        {
            ExportReports(CrExport.Pdf);
        }

        private void buttonItemPrintExport_Click(object sender, EventArgs e)
        {
            // This is a Windows Forms timer with its default interval, so the print dialog opens
            // from a later tick on the UI thread instead of from inside the click handler.
            var waitTimer = new Timer();

            void TimerExecPrint(object senderTick, EventArgs eTick)
            {
                // The timer is stopped and disposed before ExportReports, so the tick runs exactly
                // once even if the print dialog stays open for a long time.
                waitTimer.Stop();

                waitTimer.Dispose();

                ExportReports(CrExport.Print);
            }

            waitTimer.Tick += TimerExecPrint;
            waitTimer.Start();
        }

        /// <summary>
        /// Clic sur le bouton de l'affichage du filtre
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFiltre_Click(object sender, EventArgs e)
        {
            // The dialog manager receives this form's filter object. The filter is saved to
            // configuration only when the dialog returns OK.
            FormConfigGeneralReportFilterManager mgr = new FormConfigGeneralReportFilterManager(this.filter);
            try
            {
                mgr.Load();

                if (mgr.ShowDialog() == DialogResult.OK)
                {
                    filter.Save();
                }
            }
            finally
            {
                if (mgr != null) mgr.Dispose();
            }

            // The button state is refreshed after either result, so it reflects whatever the
            // filter holds once the dialog closes.
            Form.btnFiltre.Checked = !filter.IsEmpty;

        }

        private void buttonItemWeight_Click(object sender, EventArgs e)
        {
            // Handlers are attached only to the four weight buttons, but this cast also guards
            // against any other sender.
            if(sender is ButtonItem peWeightButtonItem)
            {
                //Uncheck all 
                peWeightButtonItem.Checked = true;

                // Every sub item of btnSetWeight is cast to ButtonItem. Unchecking all but the
                // clicked one makes the choices behave like radio buttons.
                foreach (ButtonItem item in this.Form.btnSetWeight.SubItems)
                {
                    if (item != peWeightButtonItem)
                    {
                        item.Checked = false;
                    }
                }

                // SetPreviousWeightType must run before the parameter update below, because the
                // "Param.Weight" value is taken from previousWeightType.
                SetPreviousWeightType(peWeightButtonItem);

                //Afficher le libellé du type de poids choisi
                Form.btnSetWeight.Text = peWeightButtonItem.Text;

                // The "Default" context parameter is read as an order ID. The chosen weight name
                // is then passed to Select_Part_Factory.SetWeight for that order. Without that
                // parameter, only the report parameter is updated.
                if (usingContext.GetParam("Default") != null)
                {
                    //Appliquer le poids choisi au module des poids
                    var orderId = usingContext.GetParam("Default").Value.ToInt32();

                    if (this.Form.btnSetWeightNet == peWeightButtonItem)
                    {
                        Select_Part_Factory.SetWeight(orderId, TradCombos.Report_Weight.Net.ToString());
                    }
                    else if (this.Form.btnSetWeightGross == peWeightButtonItem)
                    {
                        Select_Part_Factory.SetWeight(orderId, TradCombos.Report_Weight.Gross.ToString());
                    }
                    else if (this.Form.btnSetWeightCAD == peWeightButtonItem)
                    {
                        Select_Part_Factory.SetWeight(orderId, TradCombos.Report_Weight.CAD.ToString());
                    }
                    else if (this.Form.btnSetWeightCustomer == peWeightButtonItem)
                    {
                        Select_Part_Factory.SetWeight(orderId, TradCombos.Report_Weight.Customer.ToString());
                    }
                }

                //Préparer le paramètre des états liés aux poids
                if (!(usingContext.GetParam("Param.Weight") != null))
                {
                    usingContext.AddParam("Param.Weight", ReportParamType.String);
                    usingContext.GetParam("Param.Weight").Value = previousWeightType;
                }
                else
                {
                    usingContext.GetParam("Param.Weight").Value = previousWeightType;
                }
            }
        }

        //Appliquer les commentaires dans les rapports
        private void btnApplyComments_Click(object sender, EventArgs e)
        {
            // The applied text is kept in the button's Tag. SetReportComments pushes it to every
            // open preview. Exports read rtbComments.Text directly when they run.
            Form.btnComments.Tag = Form.rtbComments.Text;
            SetReportComments(Form.rtbComments.Text);
        }

        //Gestion de la visibilité des commentaires
        private void btnComments_ExpandChange(object sender, EventArgs e)
        {
            if (!Form.btnComments.Expanded)
            {
                // When the comment panel collapses, a bold button signals that comment text is
                // present. Empty or null text removes the bold.
                Form.btnComments.FontBold = !string.IsNullOrEmpty(Form.rtbComments.Text);
            }
        }

        private void btnAbout_Click(object sender, EventArgs e)
        {
            // The message image follows the version info's Warning level: Information and Warning
            // map to their own images, and any other value shows the Error image.
            VersionInfo cr13VersionInfo = CrystalReportManager.GetVersionInfo();
            SP_Message_Image img;

            switch (cr13VersionInfo.Warning)
            {
                case MessageType.Information:
                    img = SP_Message_Image.Information;
                    break;

                case MessageType.Warning:
                    img = SP_Message_Image.Warning;
                    break;

                default:
                    img = SP_Message_Image.Error;
                    break;
            }

            ElnoRa.MessageBox.Show(Traduction.TradWord("A propos de Crystal Reports") + " : " + Environment.NewLine + cr13VersionInfo.VersionText, Traduction.TradWord("A propos"), img);

        }

        /// <summary>
        /// Fermeture de l'onglet d'un état
        /// </summary>
        private void reportBarManager_DockTabClosed(object sender, DockTabClosingEventArgs e)
        {
            // The Crystal document, if any, is expected as the first child control of the tab's
            // host panel. It is closed and disposed before the panel is removed from the bar.
            void CloseCrDocument()
            {
                if (e.DockContainerItem.Control != null)
                {
                    if (e.DockContainerItem.Control.Controls.Count > 0)
                    {
                        var docLoad = e.DockContainerItem.Control.Controls[0] as ICrystalReportDocument;

                        if (docLoad != null)
                        {
                            docLoad.CloseDocument();
                            docLoad.Dispose();
                        }
                    }
                }
            }

            // The document is released first because the steps below detach its host control from
            // the bar.
            CloseCrDocument();

            //Récupérer le bar portant le container
            var documentBar = base.Form.reportBarManager.GetItemBar(e.DockContainerItem);

            //Supprimer le container
            documentBar.Controls.Remove(e.DockContainerItem.Control);

            //Supprimer le docktab du document
            documentBar.Items.Remove(e.DockContainerItem);

            //Supprimer l'objet crystal
            if (crVueList.ContainsKey(e.DockContainerItem.Name))
            {
                // The tab's Name is the report name set when the tab was created, so removing it
                // here lets a later double-click open the report again instead of selecting a tab
                // that no longer exists.
                crVueList.Remove(e.DockContainerItem.Name);
            }

            // Setting this tells the bar manager to drop the tab itself, after this handler has
            // already removed the control and the item.
            e.RemoveDockTab = true;
        }

        private Bar CreateSurrogateBar()
        {
            // A new bar is added to the fill site and made the only document container there, 800
            // by 200, laid out horizontally. It is used by FormVisible and whenever a report opens
            // while the fill site is empty.
            Bar bar = new Bar("") { TabStop = false, DockTabStripHeight = 20 };
            bar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            bar.LayoutType = eLayoutType.DockContainer;

            this.Form.reportBarManager.FillDockSite.Controls.Add(bar);

            {
                // Assigning a new DocumentDockContainer replaces whatever document layout the fill
                // site held before.
                var dockContainer = new DocumentDockContainer(new DocumentBaseContainer[] { new DocumentBarContainer(bar, 800, 200) }, eOrientation.Horizontal);

                this.Form.reportBarManager.FillDockSite.DocumentDockContainer = dockContainer;
            }

            //Style de la barre
            bar.Stretch = true;
            bar.Style = eDotNetBarStyle.OfficeMobile2014;

            // Every dock side and undocking are refused. The bar can only host documents, shown as
            // closable tabs along its top.
            bar.CanDockRight = false;
            bar.CanDockTop = false;
            bar.CanDockBottom = false;
            bar.CanDockLeft = false;
            bar.CanUndock = false;

            bar.AlwaysDisplayDockTab = true;
            bar.CanCustomize = false;
            bar.CanDockDocument = true;
            bar.CanHide = false;
            bar.DockTabAlignment = eTabStripAlignment.Top;
            bar.DockTabCloseButtonVisible = true;
            bar.Location = new System.Drawing.Point(0, 0);
            bar.Name = "";

            bar.SelectedDockTab = 0;
            bar.Size = new System.Drawing.Size(800, 200);
            bar.TabIndex = 0;
            bar.TabNavigation = true;

            return bar;
        }

        private void lvReport_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            void ShowCrystalVisual()
            {
                // The item under the double-click position is hit-tested. A blank area or an item
                // that is not a ListViewReportItem does nothing.
                var lvItem = this.Form.lvReport.GetItemAt(e.X, e.Y) as ListViewReportItem;

                if (lvItem != null)
                {
                    //Recherche que l'item n'est pas marqué dans la configration comme invalide
                    if (lvItem.Valid)
                    {
                        //Est ce que cet élément a déjà été ajouté ?Si oui selecter le tab correspondant et ne pas ajouter un nouvel onglet
                        if (crVueList.ContainsKey(lvItem.ReportName))
                        {
                            //Sélectionner le dockContainerItem
                            foreach (Control bar in base.Form.reportBarManager.FillDockSite.Controls)
                            {
                                if (bar is Bar barItem)
                                {
                                    if (barItem != null)
                                    {
                                        foreach (BaseItem item in barItem.Items)
                                        {
                                            if (item is DockContainerItem dockItem)
                                            {
                                                if (dockItem != null)
                                                {
                                                    if (dockItem.Name == lvItem.ReportName)
                                                    {
                                                        dockItem.Selected = true;
                                                    }
                                                }

                                            }
                                        }
                                    }
                                }


                            }

                            // On this path, GetReport is still called with the current filter and
                            // comment text, but its return value is not kept.
                            lvItem.GetReport(filter, this.Form.rtbComments.Text);
                        }
                        else
                        {
                            try
                            {
                                //Déclencher l'attente
                                Form.Cursor = Cursors.WaitCursor;

                                //Créer un dockcontainer par document et non par type de document
                                var doc = lvItem.GetReport(filter, this.Form.rtbComments.Text);

                                if (doc != null)
                                {
                                    if (doc is Control docControl)
                                    {
                                        // Layout is suspended while the tab is built and resumed
                                        // at the end of this block. If anything throws before that
                                        // point, the catch below swallows it and resumes the
                                        // layout, and the cursor is still restored.
                                        this.Form.SuspendLayout();

                                        Bar documentBar = null;

                                        //Déterminer si le fillsite contient des contrôles
                                        if (base.Form.reportBarManager.FillDockSite.Controls.Count > 0)
                                        {
                                            //Retourner le dockcontainer du document s'il existe
                                            documentBar = base.Form.reportBarManager.FillDockSite.Controls[0] as Bar;
                                        }
                                        else
                                        {
                                            //Créer un document bar de remplacement afin d'afficher l'onglet dans le fillsite
                                            documentBar = CreateSurrogateBar();
                                        }

                                        documentBar.Visible = true;

                                        //Définition du container host dans lequell le document s'affiche

                                        PanelDockContainer hostDock = new PanelDockContainer();

                                        hostDock.Location = new System.Drawing.Point(0, 0);
                                        // The report name is used as the host's name, the dock
                                        // item's name and its text. DockTabClosed and crVueList
                                        // rely on that single name to find the tab again.
                                        hostDock.Name = lvItem.ReportName;
                                        hostDock.Dock = DockStyle.Fill;
                                        hostDock.Size = new System.Drawing.Size(800, 200);
                                        hostDock.ColorSchemeStyle = eDotNetBarStyle.OfficeMobile2014;
                                        hostDock.Style.Alignment = System.Drawing.StringAlignment.Center;
                                        hostDock.Style.BackColor1.ColorSchemePart = eColorSchemePart.BarBackground;
                                        hostDock.Style.BorderColor.ColorSchemePart = eColorSchemePart.BarDockedBorder;
                                        hostDock.Style.ForeColor.ColorSchemePart = eColorSchemePart.ItemText;
                                        hostDock.Style.GradientAngle = 90;

                                        hostDock.TabIndex = 0;

                                        DockContainerItem dockContainer = new DockContainerItem(lvItem.ReportName);
                                        dockContainer.Control = hostDock;

                                        dockContainer.Style = eDotNetBarStyle.OfficeMobile2014;
                                        dockContainer.Name = lvItem.ReportName;

                                        dockContainer.Text = lvItem.ReportName;
                                        dockContainer.CanClose = eDockContainerClose.Yes;

                                        documentBar.Controls.Add(hostDock);
                                        documentBar.Items.Add(dockContainer);

                                        documentBar.RecalcSize();
                                        documentBar.RecalcLayout();

                                        //Taille du Tab
                                        documentBar.DockTabStripHeight = 25;

                                        // The document control is created and set to fill before
                                        // it is added to the host, so it takes the host's size
                                        // when added.
                                        docControl.CreateControl();

                                        //Figer la taille du document
                                        docControl.Dock = DockStyle.Fill;

                                        //Document stock
                                        crVueList.Add(lvItem.ReportName, doc);

                                        hostDock.Controls.Add(docControl);

                                        //Calculer le temps utilisé par la mise en page
                                        Stopwatch stopWatch = new Stopwatch();
                                        stopWatch.Reset();
                                        stopWatch.Start();

                                        Log.WriteLog(LogEventType.Debug, this.Form.Titre + "[ShowCrystalVisual].documentBar.RecalcLayout()", "", "");

                                        base.Form.reportBarManager.FillDockSite.RecalcLayout();

                                        stopWatch.Stop();

                                        Log.WriteLog(LogEventType.Debug, this.Form.Titre + string.Format("[ShowCrystalVisual].documentBar.RecalcLayout(). Elapsed={0} ms", stopWatch.ElapsedMilliseconds), "", "");


                                        //Focus sur le document affiché
                                        dockContainer.Selected = true;

                                        this.Form.ResumeLayout();
                                    }

                                }

                            }
                            catch
                            {
                                this.Form.ResumeLayout();
                            }
                            finally
                            {
                                Form.Cursor = Cursors.Default;
                            }

                        }
                    }
                }
            }

            ShowCrystalVisual();
        }

        private void lvReport_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            void ToggleAvailableCrReports()
            {
                // All four export buttons share one rule: enabled when at least one item is
                // checked. For example, unchecking the last item gives a count of 0 and disables
                // them all.
                this.Form.btnWord.Enabled = this.Form.lvReport.CheckedItems.Count > 0;
                this.Form.btnPdf.Enabled = this.Form.lvReport.CheckedItems.Count > 0;
                this.Form.btnPrint.Enabled = this.Form.lvReport.CheckedItems.Count > 0;
                this.Form.btnExcel.Enabled = this.Form.lvReport.CheckedItems.Count > 0;
            }

            ToggleAvailableCrReports();
        }

        /// <summary>
        /// Sauvegarde des paramètres de docking en base de configuration
        /// </summary>
        private void SaveConfigBarManager()
        {
            //Sauvegarde de la configuration en string du de la barre
            if (base.Form.reportBarManager != null)
            {
                // The bar manager's whole layout is stored as one string under
                // "{Form.Name}.BarState". LoadConfigBarManager reads the same key.
                SpConfiguration.SetAttribute($"{Form.Name}.BarState" , Form.reportBarManager.Definition, true);
            }
        }

        /// <summary>
        /// Chargement des barres mémorisées
        /// </summary>
        private void LoadConfigBarManager()
        {
            if (base.Form.reportBarManager != null)
            {
                // An empty or missing definition leaves the designer layout untouched.
                var definition = SpConfiguration.GetAttribute($"{Form.Name}.BarState", true);

                if (!string.IsNullOrEmpty(definition))
                {
                    try
                    {
                        //Sauvegarder la liste des conteneurs avant l'affectation de la définition
                        var docContainerList = new List<Bar>();
                        // The current bars are snapshotted because assigning Definition may
                        // replace them. The snapshot is compared after the assignment.
                        foreach (Bar item in this.form.reportBarManager.Bars)
                        {
                            docContainerList.Add(item);
                        }

                        this.Form.reportBarManager.Definition = definition;

                        //Récupérer les dockcontainers non utilisés en comparant la liste des bar avant affectation

                        foreach (Bar item in docContainerList)
                        {
                            //Le container n'existe plus donc nettoyer le conteneur et le bar
                            if (!this.form.reportBarManager.Bars.Contains(item))
                            {
                                item.Controls.Clear();
                                item.Dispose();
                            }
                        }
                    }
                    catch { };

                }
            }
        }

        private void ClearCRVueList()
        {
            if (crVueList != null)
            {
                if (crVueList.Count > 0)
                {
                    // Every open preview document is closed and then disposed. The dictionary
                    // entries themselves stay in place.
                    foreach (ICrystalReportDocument doc in crVueList.Values)
                    {
                        if (doc != null)
                        {
                            doc.CloseDocument();
                            doc.Dispose();
                        }

                    }
                }
            }
        }

        //Retourne la chaine de caractère du fullpath en fonction des propriété du rapport et du contexte d'utilisation
        private string GetFullPath(ListViewReportItem lvItem)
        {
            //////////// Reconstituer le path du document exporté

            string fileName = lvItem.SelectedExportFileName;

            if (usingContext != null)
            {
                if (!string.IsNullOrWhiteSpace(usingContext.FilePattern))
                {
                    // Permet de fabriquer le nom de fichier 
                    fileName = usingContext.FilePattern.Replace("(FileName)", lvItem.SelectedExportFileName);
                }

            }

            return Path.Combine(lvItem.SelectedExportPath, fileName);
        }

        private void SetReportComments(string text)
        {
            if (crVueList != null)
            {
                if (crVueList.Count > 0)
                {
                    // Comments reach only the previews open right now. Reports opened later get
                    // the text when GetReport is called.
                    foreach (ICrystalReportDocument doc in crVueList.Values)
                    {
                        if (doc != null)
                        {
                            doc.ApplyComments(text);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Mettre à jour la barre d'état du travail en cours
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bgwExecuteAction_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            // Every progress report from DoWork carries a string in UserState, which becomes the
            // status text.
            SetStateString(e.UserState.ToString());
        }

        /// <summary>
        /// Fin du traitement d'générer/exporter/imprimer/envoyer
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bgwExecuteAction_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Once the worker finishes, all four export buttons are enabled, whatever the current
            // checked count and whether DoWork ended in an exception.
            void EnableOptions()
            {
                Form.btnPdf.Enabled = true;
                Form.btnPrint.Enabled = true;
                Form.btnExcel.Enabled = true;
                Form.btnWord.Enabled = true;
            }

            OnEndProgressBar();
            EnableForm(true);
            EnableOptions();
        }

        /// <summary>
        /// Execution de la tache d'impression
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bgwExecuteAction_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // The worker may not touch the list view directly, so the count and each item are
            // fetched on the UI thread through these delegates.
            CheckCountAccessDelegate countAccess = new CheckCountAccessDelegate(GetReportCount);
            AccessToItemDelegate itemAccess = new AccessToItemDelegate(GetCheckedReportItem);

            // The mode comes from the argument that ExportReports passes to RunWorkerAsync.
            CrExport modeExport = (CrExport) e.Argument;

            string strMessageBase;

            switch (modeExport)
            {
                case CrExport.Excel:
                    strMessageBase = Traduction.TradWord("Excel in progress");
                    break;
                case CrExport.Word:
                    strMessageBase = Traduction.TradWord("Word in progress");
                    break;
                case CrExport.Pdf:
                    strMessageBase = Traduction.TradWord("Pdf in progress");
                    break;
                case CrExport.Print:
                    strMessageBase = Traduction.TradWord("In printing course");
                    break;
                default:
                    strMessageBase = string.Empty;
                    break;
            }

            // The count covers every item, checked or not. Unchecked items come back as null from
            // GetCheckedReportItem and are skipped in the loop.
            int nbReports = Convert.ToInt32(Form.Invoke(countAccess));

            if (modeExport == CrExport.Print || modeExport == CrExport.Word || modeExport == CrExport.Excel || modeExport == CrExport.Pdf)
            {
                Form.bgwExecuteAction.ReportProgress(0, strMessageBase);
            }
            else
            {
                // An unknown mode throws on the worker thread. BackgroundWorker then reports the
                // exception to RunWorkerCompleted, which still re-enables the form.
                throw new Exception("Mode d'exportation inconnu.");
            }

            int i = 0;

            while (i < nbReports)
            {
                var lvItem = Form.Invoke(itemAccess, i) as ListViewReportItem;

                if (lvItem != null)
                {
                    Form.bgwExecuteAction.ReportProgress(0, strMessageBase + " : " + lvItem.Text + ".");

                    // A new report document is built for each checked item, using the shared
                    // filter.
                    SolveVanReportDocument document = CrystalReportManager.GetDocument(lvItem, filter);

                    try
                    {
                        if (document != null)
                        {
                            string comment = null;
                            // The comment box is read on the UI thread for each report, so later
                            // edits to it can affect the reports still waiting in the queue.
                            Form.Invoke((Action) (()=>comment= this.Form.rtbComments.Text));
                            if (!string.IsNullOrWhiteSpace(comment))
                            {
                                document.SetReportComments(comment);
                            }

                            //Chargement des données de l'état
                            using (ReportTableLoader loader = new ReportTableLoader(document, filter, usingContext, threading, null))
                            {
                                loader.Load();

                                switch (modeExport)
                                {
                                    case CrExport.Excel:
                                        // The Excel format comes from the report row's
                                        // REP_EXP_EXL_TYPE, with ExcelFormatExport.Excel passed as
                                        // the second argument to ToEnumType.
                                        document.ExcelExport( GetFullPath(lvItem) + ".xls", lvItem.ReportRow.REP_EXP_EXL_TYPE.ToEnumType(ExcelFormatExport.Excel) );
                                        break;
                                    case CrExport.Word:
                                        document.WordExport( GetFullPath(lvItem) + ".doc" );
                                        break;
                                    case CrExport.Pdf:
                                        document.PdfExport( GetFullPath(lvItem) + ".pdf" );
                                        break;
                                    case CrExport.Print:
                                        // Printing uses the printer and page settings chosen in
                                        // the print dialog shown by ExportReports.
                                        document.PrintToPrinter( this.form.pdPrintDocument.PrinterSettings, base.Form.pdPrintDocument.PrinterSettings.DefaultPageSettings );
                                        break;
                                    default:
                                        break;
                                }


                            }

                        }
                    }
                    finally
                    {
                        // The document is disposed even when the export throws. The exception then
                        // leaves DoWork and stops the remaining reports.
                        if(document != null)
                        {
                            document.Dispose();
                        }
                    }

                    Form.bgwExecuteAction.ReportProgress(0, strMessageBase);

                }

                i++;
            }

            // This final message stays on the status bar after RunWorkerCompleted.
            Form.bgwExecuteAction.ReportProgress(0, strMessageBase + " : " + Traduction.TradWord("Finished") + ".");
        }

        /// <summary>
        /// Exportation des documents
        /// </summary>
        /// <param name="mode"></param>
        private void ExportReports( CrExport e )
        {
            // Only the four known modes are accepted. Any other value throws
            // InvalidOperationException before any dialog opens.
            if (e == CrExport.Excel || e == CrExport.Word || e == CrExport.Pdf || e == CrExport.Print)
            {
                if (e == CrExport.Pdf || e == CrExport.Excel || e == CrExport.Word)
                {
                    var listSelectedReportItem = new List<ListViewReportItem>();

                    //Sélectionner les documents quand le mode d'export est PDF ou EXCEL ou WORD
                    for (int i = 0; i < base.Form.lvReport.Items.Count; i++)
                    {
                        // Only checked ListViewReportItem entries are collected. The path dialog
                        // sets the export path and file name on these same items, and GetFullPath
                        // reads them later.
                        if (base.Form.lvReport.Items[i] is ListViewReportItem lvItem)
                        {
                            if (lvItem != null)
                            {
                                if (lvItem.Checked)
                                {
                                    listSelectedReportItem.Add(lvItem);
                                }
                            }
                        }

                    }

                    using (FormSelectExportPathManager mgr = new FormSelectExportPathManager(listSelectedReportItem.ToArray()))
                    {
                        mgr.Load();

                        if (mgr.ShowDialog() != DialogResult.OK)
                        {
                            // Cancelling the path dialog aborts the export. The using block still
                            // disposes the dialog manager.
                            return;
                        }
                    }
                }
                else if(e == CrExport.Print)
                {
                    // Unless a page range was chosen, both page bounds are reset to 0 before the
                    // dialog opens.
                    if(this.Form.pdPrintDocument.PrinterSettings.PrintRange != System.Drawing.Printing.PrintRange.SomePages)
                    {
                        this.Form.pdPrintDocument.PrinterSettings.FromPage = 0;
                        this.Form.pdPrintDocument.PrinterSettings.ToPage = 0;
                    }

                    if (this.Form.pdPrintDocument.ShowDialog(this.Form) != DialogResult.OK)
                    {
                        return;
                    }

                }

                // The form and the export buttons are disabled before the worker starts, which
                // prevents a second RunWorkerAsync call while the worker is busy.
                DisableForm(true);

                this.Form.btnWord.Enabled = false;
                this.Form.btnPdf.Enabled = false;
                this.Form.btnExcel.Enabled = false;
                this.Form.btnPrint.Enabled = false;

                OnStartProgressBar(eProgressItemType.Marquee);
                // The mode travels to DoWork as its Argument.
                this.Form.bgwExecuteAction.RunWorkerAsync(e);
            }
            else
            {
                throw new InvalidOperationException("No mode is defined for excecuting the process");
            }

        }

        /// <summary>
        /// Nombre d'éléments du listview
        /// </summary>
        private int GetReportCount()
        {
            // This runs on the UI thread, called through Form.Invoke from DoWork.
            return base.Form.lvReport.Items.Count;
        }

        /// <summary>
        /// Retourne l'élément du listview s'il est coché
        /// </summary>
        private ListViewReportItem GetCheckedReportItem(int index)
        {
            // Returns null for an unchecked item, and also for a checked item that is not a
            // ListViewReportItem.
            if (base.Form.lvReport.Items[index].Checked)
            {
                return base.Form.lvReport.Items[index] as ListViewReportItem;
            }

            return null;
        }

        /// <summary>
        /// Remplissage du listview
        /// </summary>
        private void FillListReport()
        {
            // Only the items are cleared. Existing groups are kept and reused when their header
            // matches a category.
            this.Form.lvReport.Items.Clear();

            try
            {
                // The reports are selected by current company, context user and module. Each one
                // becomes an unchecked item that carries the current language and the calling
                // context.
                foreach (ReportCRFull_Row report in ReportCRFull_Factory.GetByCpyUserNLic(ValvoNia.Base.CurrentCompany.ID, usingContext.UserId, usingContext.ReportModule))
                {
                    ListViewReportItem lvrItem = new ListViewReportItem(report);
                    lvrItem.Checked = false;
                    lvrItem.LngId = ValvoNia.Base.Variables.Langue; //Gestion du multi-langues dans le DataRepository
                    lvrItem.CallingContext = usingContext;

                    //Ajouter dynamiquement le groupe d'item dans la liste view
                    ListViewGroup grpList = null;

                    foreach (ListViewGroup item in this.Form.lvReport.Groups)
                    {
                        // Groups are matched by header text against the category's string form. A
                        // category seen for the first time creates a new group.
                        if (item.Header == report.REP_CAT.ToString())
                        {
                            grpList = item;
                            break;
                        }
                    }

                    if (grpList == null)
                    {
                        grpList = new ListViewGroup(report.REP_CAT.ToString());
                        this.Form.lvReport.Groups.Add(grpList);

                    }

                    lvrItem.Group = grpList;


                    this.Form.lvReport.AddReport(lvrItem);

                }
            }
            catch (DirectoryNotFoundException exf)
            {
                // Only DirectoryNotFoundException is shown to the user. Any other exception
                // propagates to the caller.
                ElnoRa.Data.MessageBox.Show(exf);
            }

        }

        private void GetSelectedAndSaveCheckReport()
        {
            //Récupérer les lignes cochées
            savedReports.Clear();

            foreach (ListViewItem item in Form.lvReport.Items)
            {
                if (item.Checked)
                {
                    if (item is ListViewReportItem listViewItem)
                    {
                        savedReports.Add(listViewItem.ReportRow.REP_ID.ToInt32());
                    }
                }
            }

            //Sauvegarder la liste dans la configuration pour les prochaines ouvertures
            SpConfiguration.SetAttribute($"Reports.Report.{this.module.ToString()}", string.Join(",", savedReports), true);
        }

        private void LoadSelectedAndCheckReport()
        {
            var savedReportArray = SpConfiguration.GetAttribute($"Reports.Report.{this.module.ToString()}", true).Split(',');

            for (int i = 0; i < savedReportArray.Length; i++)
            {
                // Entries that do not parse are skipped. For example, "3,,x,7" yields {3, 7}, and
                // an empty stored string yields nothing.
                if (int.TryParse(savedReportArray[i], out int IntValue))
                {
                    savedReports.Add(IntValue);
                }
            }

            if(savedReports.Count>0)
            {
                foreach (ListViewItem item in Form.lvReport.Items)
                {
                    if (item is ListViewReportItem lvItem)
                    {
                        if (savedReports.Contains(lvItem.ReportRow.REP_ID.ToInt32()))
                        {
                            // Checking the item raises ItemChecked, which updates the export
                            // buttons.
                            item.Checked = true;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Mémoriser le type de poids choisi
        /// </summary>
        private void SetPreviousWeightType(ButtonItem buttonItem)
        {
            // The button is mapped to its weight name. Any other button falls back to "Net".
            if (buttonItem == this.Form.btnSetWeightNet)
            {
                this.previousWeightType = TradCombos.Report_Weight.Net.ToString();
            }
            else if (buttonItem == this.Form.btnSetWeightGross)
            {
                this.previousWeightType = TradCombos.Report_Weight.Gross.ToString();
            }
            else if (buttonItem == this.Form.btnSetWeightCAD)
            {
                this.previousWeightType = TradCombos.Report_Weight.CAD.ToString();
            }
            else if (buttonItem == this.Form.btnSetWeightCustomer)
            {
                this.previousWeightType = TradCombos.Report_Weight.Customer.ToString();
            }
            else
            {
                this.previousWeightType = TradCombos.Report_Weight.Net.ToString();
            }

        }

        /// <summary>
        /// Appliquer le type de poids par défaut
        /// </summary>
        private void ApplyWeightType()
        {
            // RaiseClick runs buttonItemWeight_Click as if the user had clicked, which checks the
            // button, sets the label and fills "Param.Weight". A weight type outside these four
            // leaves every button as it was and creates no parameter.
            switch (weightType)
            {
                case WeightType.Net:
                    this.form.btnSetWeightNet.RaiseClick();
                    break;
                case WeightType.Gross:
                    this.form.btnSetWeightGross.RaiseClick();
                    break;
                case WeightType.Cad:
                    this.form.btnSetWeightCAD.RaiseClick();
                    break;
                case WeightType.Customer:
                    this.form.btnSetWeightCustomer.RaiseClick();
                    break;
                default:
                    break;
            }
        }

        private void reportBarManager_ContainerLoadControl(object sender, EventArgs e)
        {
            if (sender is DockContainerItem dockItem)
            {
                // Only a dock item that has no control and carries the report list item's name
                // gets pnlReportList attached. Dock items that already have a control are left as
                // they are.
                if (dockItem.Control == null)
                {
                    if (dockItem.Name == this.Form.reportDockContainerItem.Name)
                    {
                        dockItem.Control = this.form.pnlReportList;
                    }
                }
            }
        }
    }
}
