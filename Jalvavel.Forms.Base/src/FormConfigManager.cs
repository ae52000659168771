/*
 * Drives the edit form for one link configuration row. The constructor uses the first requested
 * link type to pick the form's title, icon, help id, parameter tab and minimum size, then scans
 * the interface folder for DLLs offering the requested types and binds them to cbSelectDll. New or
 * Open loads linkTable and linkRow, which AfterOpenAndNew then binds and registers with
 * SpDatabase. Choosing a DLL sets LNK_TYP and may claim a parameter row (paramRow), which
 * BeforeSave, OnLinkInserted, Delete and BeforeClose keep in step. BeforeSave checks the licence,
 * finds or creates an interface user for a new link and rejects a folder already used by another
 * export link, and AfterSave writes the extension INI data.
 */
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Link;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Ini;
using ValvoNia.Base.Module;
using ValvoNia.Base.Tools;
using ValvoNia.Base.TradCombos;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Feedback.LinkFabdetMonitor;
using NormeLin.Base.Group_ForUsers;
using NormeLin.Base.Link;
using NormeLin.Base.Lock;
using NormeLin.Base.Param;
using NormeLin.Base.Users;
using NormeLin.Plm.PartProcesses;
using Jalvavel.Forms.Base.Properties;
using Jalvavel.Forms.Data;
using VelviLor;
using VelviLor.ITF;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using SpBase = ValvoNia.Base;
using Directory = System.IO.Directory;
using LinkHelper = Jalvavel.Processes.Api.Link.LinkHelper;

namespace Jalvavel.Forms.Base
{
    /// <summary>
    /// All controls are reached through base.Form. The first entry of insertIntoLinkList decides
    /// the form's look, and it is also the fallback link type for a DLL.
    /// </summary>
    public class FormConfigManager : FormStandardManager<FormConfig>
    {
        /// <summary>
        /// Set only by the two-argument constructor. New disables chbProjectManager when it is
        /// true, while Open on a ProjectExport form resets that checkbox from workstation use
        /// instead.
        /// </summary>
        private bool lockProjectManagerParam;

        /// <summary>
        /// Filled in AfterOpenAndNew only when ProjectExport or ProjectExportInterface was
        /// requested, with links of those two types from every company. BeforeSave compares tbPath
        /// against each one's LNK_DIR. It stays null on other forms, so that check is skipped.
        /// </summary>
        private Link_Table existingLinks;

        /// <summary>
        /// Set by New or Open. AfterOpenAndNew adds it to SpDatabase, so saving writes the edited
        /// row through it.
        /// </summary>
        private Link_Table linkTable;

        /// <summary>
        /// The single row being edited, and the form's binding source. Handlers such as
        /// btnRazCodePage_Click and cbSelectDll_SelectedIndexChanged use it without a null check,
        /// so they assume New or Open has run and BeforeClose has not.
        /// </summary>
        private Link_Row linkRow;

        /// <summary>
        /// Created in BeforeSave for a new link. OnUserInserted reads its USR_ID after the insert.
        /// </summary>
        private Users_Row userRow;

        /// <summary>
        /// Created for each save of a new link. A retried save detaches the previous table and its
        /// handler before building a new one.
        /// </summary>
        private Users_Table usersTable;

        /// <summary>
        /// Loaded once per manager by GetLinkTypeFromDll, either for NSPCNCUNILABEL or for
        /// NSPCNCLABEL. It is added to SpDatabase only in BeforeSave or Delete, and only when
        /// paramRow is set.
        /// </summary>
        private Param_Table paramTable;

        /// <summary>
        /// The parameter row this link has claimed, or null. AfterOpenAndNew clears it for each
        /// opened row, but it does not clear paramTable.
        /// </summary>
        private Param_Row paramRow;

        /// <summary>
        /// Set by GetLinkTypeFromDll. OnLinkInserted only copies the new link ID into paramRow
        /// while this is true.
        /// </summary>
        private bool isNestDorrevikIntegration;

        /// <summary>
        /// Bound to cbSelectDll. It stays null when the scan throws in the constructor. Dispose
        /// disposes the link objects of its entries.
        /// </summary>
        private List<DllFile> dllFiles;

        /// <summary>
        /// True after AfterOpenAndNew and after Cancel, and false after BeforeClose and
        /// BeforeCancel. cbSelectDll_SelectedIndexChanged clears LNK_OPT only while it is true, so
        /// selection changes made while the row is being bound keep the stored options.
        /// </summary>
        private bool isLoaded;

        /// <summary>
        /// Opens the form for a single link type.
        /// </summary>
        public FormConfigManager(int type)
          : this(new int[1] { type })
        {
        }

        /// <summary>
        /// Same as the single-type constructor, but also records whether New must lock
        /// chbProjectManager.
        /// </summary>
        public FormConfigManager(int type, bool lockProjectManagerParam)
          : this(new int[1] { type })
        {
            this.lockProjectManagerParam = lockProjectManagerParam;
        }

        /// <summary>
        /// Filled by the params constructor. Its first entry is read in several places, so it must
        /// never be empty.
        /// </summary>
        private List<LinkType> insertIntoLinkList = new List<LinkType>();

        /// <summary>
        /// Holds -1 until Load copies CurrentCompany.ID into it. It only feeds the part process
        /// query.
        /// </summary>
        private int companyId = -1;

        /// <summary>
        /// Each int is cast to LinkType without a range check. Only the first type drives the tab,
        /// title, icon, HelpId and size. Every type in the list is used to filter the DLL scan and
        /// the ecCle1 query. A failure in the first block is logged and rethrown, so the manager is
        /// never built half set up.
        /// </summary>
        public FormConfigManager(params int[] types)
        {
            try
            {
                foreach (int enumValue in types)
                {
                    insertIntoLinkList.Add((LinkType)enumValue);
                }
                // An empty types array throws here, and the catch below logs and rethrows that
                // exception.
                LinkType linkType = insertIntoLinkList[0];
                // A type with no branch below keeps Small, and the form's own title and icon.
                FormSize formSize = FormSize.Small;
                // The ProjectExport parameter tab also needs the ProductionManager module. Without
                // it, an export form falls back to tiNoParams.
                if (linkType == LinkType.ProjectImport)
                {
                    base.Form.tsParams.SelectedTab = base.Form.tiProjectImportParams;
                }
                else if (linkType == LinkType.ProjectExport && ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.ProductionManager))
                {
                    base.Form.tsParams.SelectedTab = base.Form.tiProjectExportParams;
                }
                else
                {
                    base.Form.tsParams.SelectedTab = base.Form.tiNoParams;
                }
                if (linkType == LinkType.ProjectImport)
                {
                    base.Form.Titre = "Patran Import";
                    base.Form.Icon = Properties.Resources.file_import_config;
                    base.Form.HelpId = 56;
                    formSize = FormSize.Big;
                    base.Form.dbstbConfiguration.Visible = true;
                    base.Form.lblConfiguration.Visible = true;
                }
                else if (linkType == LinkType.ProjectExport)
                {
                    base.Form.Titre = "Patran Export";
                    base.Form.Icon = Properties.Resources.file_export_config;
                    base.Form.HelpId = 57;
                    formSize = FormSize.Big;
                }
                else if (linkType == LinkType.NestingStockExport)
                {
                    base.Form.Titre = "Interface NestDORREVIK Export";
                    base.Form.Icon = Properties.Resources.file_export_config;
                    base.Form.HelpId = 63;
                    formSize = FormSize.Small;
                }
                else if (linkType == LinkType.NestingStockImport)
                {
                    base.Form.Titre = "Interface NestDORREVIK Import";
                    base.Form.Icon = Properties.Resources.file_import_config;
                    base.Form.HelpId = 62;
                    formSize = FormSize.Small;
                }
                else if (linkType == LinkType.PlmWorkstationImport)
                {
                    base.Form.Titre = "Configuration workstation import";
                    base.Form.Icon = Properties.Resources.file_import_config;
                    base.Form.HelpId = -1;
                    formSize = FormSize.Small;
                }
                else if (linkType == LinkType.PlmWorkstationExport)
                {
                    base.Form.Titre = "Configuration workstation export";
                    base.Form.Icon = Properties.Resources.file_export_config;
                    base.Form.HelpId = -1;
                    formSize = FormSize.Small;
                }
                else if (linkType == LinkType.FabricationJobImport)
                {
                    base.Form.Titre = "Configuration workorder import";
                    base.Form.Icon = Properties.Resources.file_import_config;
                    base.Form.HelpId = 64;
                    formSize = FormSize.Small;
                }
                else if (linkType == LinkType.FabricationJobExport)
                {
                    base.Form.Titre = "Configuration workorder export";
                    base.Form.Icon = Properties.Resources.file_export_config;
                    base.Form.HelpId = 65;
                    formSize = FormSize.Small;
                }
                else if (linkType == LinkType.FeedbackDataImport)
                {
                    base.Form.Titre = "Feedback import";
                    base.Form.Icon = Properties.Resources.file_import_config;
                    // Feedback forms reuse the project import parameter group but cut it down to
                    // the single chbAuto checkbox.
                    AllFeedbackParams();
                    base.Form.HelpId = 67;
                    formSize = FormSize.Small;
                }
                else if (linkType == LinkType.FeedbackDataExport)
                {
                    base.Form.Titre = "Feedback export";
                    base.Form.Icon = Properties.Resources.file_export_config;
                    AllFeedbackParams();
                    base.Form.HelpId = 68;
                    formSize = FormSize.Small;
                }
                else if (linkType == LinkType.FabJobSimulationImport)
                {
                    base.Form.Titre = "Simulation fabrication import";
                    base.Form.Icon = Properties.Resources.file_import_config;
                    base.Form.HelpId = 66;
                    formSize = FormSize.Small;
                }
                else if (linkType == LinkType.FabJobSimulationExport)
                {
                    base.Form.Titre = "Simulation fabrication export";
                    base.Form.Icon = Properties.Resources.file_export_config;
                    base.Form.HelpId = 66;
                    formSize = FormSize.Small;
                }
                else if (linkType == LinkType.ProjectExportInterface)
                {
                    base.Form.Titre = "Patran Export";
                    base.Form.Icon = Properties.Resources.file_export_config;
                    base.Form.HelpId = -1;
                    formSize = FormSize.Small;
                }
                else if (linkType == LinkType.ProjectSync)
                {
                    base.Form.Titre = "Patran Import";
                    base.Form.Icon = Properties.Resources.file_export_config;
                    base.Form.HelpId = 133;
                    formSize = FormSize.Small;
                }
                else if (linkType == LinkType.ProjectImportExtended)
                {
                    base.Form.Titre = "Patran Import";
                    base.Form.Icon = Properties.Resources.file_import_config;
                    base.Form.HelpId = 146;
                    formSize = FormSize.Small;
                }
                else if (linkType == LinkType.Configuration)
                {
                    base.Form.Titre = "Configuration";
                    base.Form.Icon = Properties.Resources.file_import_config;
                    base.Form.HelpId = 999;
                    formSize = FormSize.Small;
                }
                else if (linkType == LinkType.WebApi)
                {
                    base.Form.Titre = "Configuration API";
                    base.Form.Icon = Properties.Resources.Api48;
                    base.Form.HelpId = 999;
                    formSize = FormSize.Small;
                }
                else if (linkType == LinkType.NestingStockExportThirdParty)
                {
                    base.Form.Titre = "Interface NestDORREVIK Export";
                    base.Form.Icon = Properties.Resources.file_export_config;
                    base.Form.HelpId = 999;
                    formSize = FormSize.Small;
                }
                // Only ProjectImport and ProjectExport choose Big. Every other branch and the
                // default give Small.
                if (formSize == FormSize.Small)
                {
                    base.Form.MinimumSize = new Size(940, 241);
                }
                else if (formSize == FormSize.Big)
                {
                    base.Form.MinimumSize = new Size(950, 424);
                }
                else
                {
                    throw new InvalidOperationException();
                }
                ChampObligatoire(base.Form.tbName, base.Form.cbSelectDll);
                base.Form.tbDrill.SP_Unite = Param.Unite;
            }
            catch (Exception ex)
            {
                SpBase.Log.WriteLog(ex, "Erreur dans le constructeur");
                throw ex;
            }
            // Unlike the other two blocks, a failed scan is logged and not rethrown. The form
            // still opens, and cbSelectDll is bound to a null list and shows no entries.
            try
            {
                dllFiles = GetImportExportDlls();
            }
            catch (Exception ex)
            {
                SpBase.Log.WriteLog(ex, "Erreur à l'initialisation");
            }
            try
            {
                // Entries display ProtectedName, and CompleteName is used as each entry's value.
                base.Form.cbSelectDll.DataSource = dllFiles;
                base.Form.cbSelectDll.DisplayMember = "ProtectedName";
                base.Form.cbSelectDll.ValueMember = "CompleteName";
                // The lock key is set later, in Open and again in AfterSave once a new link has
                // its ID.
                LockStandard = new LockStandard(base.Name, "NormeLin.Link");
            }
            catch (Exception ex)
            {
                SpBase.Log.WriteLog(ex, "Erreur à l'initialisation");
                throw ex;
            }
            ProjectCompareModeCollection all = ProjectCompareModeCollection.GetAll();
            base.Form.bsProjectCompareModeCollection.DataSource = all;
        }

        /// <summary>
        /// Returns a new list filled by the overload below. An exception from the folder listing
        /// reaches the constructor.
        /// </summary>
        private List<DllFile> GetImportExportDlls()
        {
            List<DllFile> list = new List<DllFile>();
            GetImportExportDlls(list);
            return list;
        }

        /// <summary>
        /// Project import and export forms test each file through ImportExportDynamic for direction
        /// and licence, and add it with a null link object. Any other file, or one rejected there,
        /// goes to LinkDllLoader, which can add entries carrying link objects. A file that throws
        /// is logged and skipped, so one bad DLL does not stop the scan.
        /// </summary>
        private void GetImportExportDlls(List<DllFile> theList)
        {
            string[] fileNames = null;
            // Project import and export forms list only the "SP*Link*.dll" files; every other type
            // lists "Jalvavel*Link*.dll". Only the top folder is searched.
            fileNames = ((!insertIntoLinkList.Contains(LinkType.ProjectImport) && !insertIntoLinkList.Contains(LinkType.ProjectExport)) ? Directory.GetFiles(Variables.InterfaceFolder, "Jalvavel*Link*.dll", SearchOption.TopDirectoryOnly) : Directory.GetFiles(Variables.InterfaceFolder, "SP*Link*.dll", SearchOption.TopDirectoryOnly));
            Log.WriteLog(LogEventType.Debug, "GetImportExportDlls : GetFiles(Variables.InterfaceFolder)");
            foreach (string file in fileNames)
            {
                Log.WriteLog(LogEventType.Debug, "GetImportExportDlls : Loading file '" + file + "'");
                try
                {
                    if (insertIntoLinkList.Contains(LinkType.ProjectImport) || insertIntoLinkList.Contains(LinkType.ProjectExport))
                    {
                        bool isImport = false;
                        bool isExport = false;
                        try
                        {
                            using SpBase.DllImport.ImportExportDll.IDynamic importExportDynamic = SpBase.DynamicDll.ImportExportDynamic.Load(file);
                            isImport = importExportDynamic.IsImport;
                            isExport = importExportDynamic.IsExport;
                            if (isImport)
                            {
                                Log.WriteLog(LogEventType.Debug, "GetImportExportDlls : ... is not import");
                            }
                            if (isExport)
                            {
                                Log.WriteLog(LogEventType.Debug, "GetImportExportDlls : ... is not export");
                            }
                            // A DLL with no feature, or whose feature Manager.HaveAutorisation
                            // refuses, has both flags cleared, so this branch never adds it.
                            Feature feature = ITFHelper.DllFeature(importExportDynamic);
                            if (feature == null)
                            {
                                isImport = isExport = false;
                                Log.WriteLog(LogEventType.Debug, "GetImportExportDlls : ... no feature");
                            }
                            else
                            {
                                Log.WriteLog(LogEventType.Debug, "GetImportExportDlls : ... necessary license is " + feature.ID);
                                if (!Manager.HaveAutorisation(feature))
                                {
                                    isImport = isExport = false;
                                    Log.WriteLog(LogEventType.Debug, "GetImportExportDlls : ... no license " + feature.ID);
                                }
                                else
                                {
                                    Log.WriteLog(LogEventType.Debug, "GetImportExportDlls : ... is licence ok " + feature.ID);
                                }
                            }
                        }
                        catch
                        {
                            // A file that cannot be loaded this way counts as neither import nor
                            // export and falls through to LinkDllLoader.
                            isImport = false;
                            isExport = false;
                        }
                        // For example, on a form requesting only ProjectImport, a DLL with
                        // IsImport true is added here with a null link object. An export-only DLL
                        // continues to LinkDllLoader instead.
                        if ((insertIntoLinkList.Contains(LinkType.ProjectImport) && isImport) || (insertIntoLinkList.Contains(LinkType.ProjectExport) && isExport))
                        {
                            theList.Add(DllFile.GetDllFile(file, null));
                            continue;
                        }
                    }
                    // A null loader means the file adds nothing. Otherwise GetItems keeps only the
                    // objects matching the requested types, and GetDllFiles may add several
                    // entries for one file.
                    LinkDllLoader dllLoader = LinkDllLoader.GetDllLoader(file);
                    if (dllLoader != null)
                    {
                        Log.WriteLog(LogEventType.Debug, "GetImportExportDlls : chargement " + file + " - ");
                        LinkTypeObject[] items = dllLoader.LinkObjectCollection.GetItems(insertIntoLinkList);
                        if (items != null && items.Length > 0)
                        {
                            theList.AddRange(DllFile.GetDllFiles(file, items));
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex, "Erreur sur le chargement de la DLL : " + file);
                }
            }
            Log.WriteLog(LogEventType.Debug, "GetImportExportDlls : Fin du GetImportExportDlls");
        }

        /// <summary>
        /// Attached in BeforeSave to the new user's table. It copies the inserted user's generated
        /// USR_ID into the link row. BeforeSave places usersTable at index 0 of SpDatabase, ahead
        /// of linkTable.
        /// </summary>
        private void OnUserInserted(object sender, SPRowInsertInDatabaseEventArgs e)
        {
            linkRow.USR_ID = userRow.USR_ID;
        }

        /// <summary>
        /// The query is rebuilt on each Enter, so it follows the current ecCle0 value. A null
        /// ValeurCle converts to 0.
        /// </summary>
        private void ecCle1_Enter(object sender, EventArgs e)
        {
            base.Form.ecCle1.Requete = Link_Factory.RequestLinkForCompany(System.Convert.ToInt32(base.Form.ecCle0.ValeurCle), insertIntoLinkList.ToArray());
        }

        private void chbDrill_CheckedChanged(object sender, EventArgs e)
        {
            base.Form.tbDrill.Enabled = base.Form.chbDrill.Checked;
        }

        private void ecCle0_Enter(object sender, EventArgs e)
        {
            base.Form.ecCle0.Requete = Group_ForUsers_Factory.ReqCompanyForUserCourant;
        }

        /// <summary>
        /// A DLL with a link object edits LNK_OPT as a string through its own dialog, and keeps the
        /// result only on OK. A DLL without one has LNK_OPT parsed as XML and edited by
        /// DllFile.OpenConfig, then written back whatever the outcome. Any exception is shown in a
        /// message box rather than thrown.
        /// </summary>
        private void btnOption_Click(object sender, EventArgs e)
        {
            try
            {
                if (!(base.Form.cbSelectDll.SelectedItem is DllFile dllFile))
                {
                    return;
                }
                if (dllFile.LinkObject != null)
                {
                    string inData = System.Convert.ToString(((object)linkRow.LNK_OPT).ToString());
                    dllFile.LinkObject.DeserializeOptions(inData);
                    // Objects implementing SOLVEVANReadOnly receive the form's isReadOnly state
                    // before the dialog opens.
                    if (dllFile.LinkObject is SOLVEVANReadOnly readOnlyObject)
                    {
                        readOnlyObject.SetReadOnly(isReadOnly);
                    }
                    if (dllFile.LinkObject.ShowDialogOptions() == DialogResult.OK)
                    {
                        linkRow.LNK_OPT = dllFile.LinkObject.SerializeOptions();
                    }
                    return;
                }
                XmlDocument xmlDocument = XmlHelper.GetXmlDocument(((object)linkRow.LNK_OPT).ToString());
                // OpenConfig edits xmlDocument in place. It receives LNK_TYP as a DllFileType
                // along with the link's name and company.
                dllFile.OpenConfig(xmlDocument, ObjectExtensions.ToEnumType<DllFileType>(linkRow.LNK_TYP), ((object)linkRow.LNK_NAM).ToString(), ObjectExtensions.ToInt32(linkRow.CPY_ID));
                linkRow.LNK_OPT = XmlHelper.SetXmlDocument(xmlDocument);
            }
            catch (Exception ex)
            {
                ElnoRa.Data.MessageBox.Show(ex);
            }
        }

        /// <summary>
        /// Loads options from a chosen .ini file section into linkRow. It applies only to DLLs
        /// without a link object, which are also the only ones CreateButtonOption offers it for.
        /// Cancelling either dialog leaves the row unchanged.
        /// </summary>
        private void btnOptionImport_Click(object sender, EventArgs e)
        {
            try
            {
                if (!(base.Form.cbSelectDll.SelectedItem is DllFile dllFile))
                {
                    return;
                }
                using OpenFileDialog openFileDialog = new OpenFileDialog();
                // The dialog is already created, but a DLL with a link object returns before it is
                // shown.
                if (dllFile.LinkObject != null)
                {
                    return;
                }
                openFileDialog.Filter = "Configurations (*.ini)|*.ini";
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    IniFile iniFile = new IniFile();
                    iniFile.Open(openFileDialog.FileName, TrimValueStyle.Both);
                    using FormSelectIniSectionManager aFormManager = new FormSelectIniSectionManager(iniFile);
                    aFormManager.Load();
                    if (aFormManager.ShowDialog() == DialogResult.OK && aFormManager.SelectedIniSection != null)
                    {
                        // Nothing is written when the section form returns OK without a selected
                        // section.
                        linkRow.SetIniOptions(aFormManager.SelectedIniSection, "");
                    }
                }
            }
            catch (Exception ex)
            {
                ElnoRa.Data.MessageBox.Show(ex);
            }
        }

        /// <summary>
        /// Saves the XML options as "&lt;link name&gt;.ini" in a chosen folder. For example, a name
        /// of " Cut " gives Cut.ini, and a blank name gives Configuration.ini. For a DLL with a
        /// link object, the folder is asked for but nothing is written.
        /// </summary>
        private void btnOptionExport_Click(object sender, EventArgs e)
        {
            try
            {
                if (!(base.Form.cbSelectDll.SelectedItem is DllFile dllFile))
                {
                    return;
                }
                using FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
                if (folderBrowserDialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                if (dllFile.LinkObject == null)
                {
                    XmlDocument xmlDocument = XmlHelper.GetXmlDocument(((object)linkRow.LNK_OPT).ToString());
                    string text = ((object)linkRow.LNK_NAM).ToString().Trim();
                    if (string.IsNullOrEmpty(text))
                    {
                        text = "Configuration";
                    }
                    string filename = Path.Combine(folderBrowserDialog.SelectedPath, text + ".ini");
                    DllFile.SaveIniFile(xmlDocument, filename, text, ObjectExtensions.ToInt32(linkRow.CPY_ID));
                }
            }
            catch (Exception ex)
            {
                ElnoRa.Data.MessageBox.Show(ex);
            }
        }

        /// <summary>
        /// Does nothing when no row is loaded. Open enables the button only when monitor rows exist
        /// for this link ID.
        /// </summary>
        private void btnLinkFabdetMonitor_Click(object sender, EventArgs e)
        {
            if (linkRow != null)
            {
                using FormLinkFabdetMonitorManager formLinkFabdetMonitorManager = new FormLinkFabdetMonitorManager(ObjectExtensions.ToInt32(linkRow.LNK_ID));
                formLinkFabdetMonitorManager.Load();
                formLinkFabdetMonitorManager.ShowDialog();
            }
        }

        /// <summary>
        /// Sets the column to DBNull rather than to a value. AfterOpenAndNew checks for DBNull in
        /// the same way to show an empty combo.
        /// </summary>
        private void btnRazCodePage_Click(object sender, EventArgs e)
        {
            linkRow.LNK_CODE_PAGE = DBNull.Value;
            base.Form.cbCodePage.SelectedIndex = -1;
        }

        /// <summary>
        /// Each selection rewrites LNK_TYP. With a link object, it also sets btnOption from
        /// HasOptions, LNK_DLL_ORD from LinkHelper.GetLinkIdt, and, once the form is loaded, clears
        /// LNK_OPT. CreateButtonOption runs even with no selection, so the option sub-items are
        /// then removed.
        /// </summary>
        private void cbSelectDll_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (base.Form.cbSelectDll.SelectedItem != null)
            {
                if (base.Form.cbSelectDll.SelectedItem is DllFile dllFile)
                {
                    // GetLinkTypeFromDll also updates paramRow and isNestDorrevikIntegration, so
                    // every change of DLL can claim or release a parameter.
                    linkRow.LNK_TYP = (int)GetLinkTypeFromDll(dllFile.LinkObject);
                    if (dllFile.LinkObject != null)
                    {
                        base.Form.btnOption.Enabled = dllFile.LinkObject.HasOptions;
                        linkRow.LNK_DLL_ORD = LinkHelper.GetLinkIdt(dllFile.LinkObject);
                        if (isLoaded)
                        {
                            linkRow.LNK_OPT = null;
                        }
                        if (dllFile.LinkObject is ILinkImport linkImport)
                        {
                            // tbPath is enabled only when the import object returns a file filter.
                            // Link objects that are not ILinkImport leave tbPath as it was.
                            base.Form.tbPath.Enabled = linkImport.GetFileFilter() != null;
                        }
                    }
                    else
                    {
                        base.Form.btnOption.Enabled = true;
                        base.Form.tbPath.Enabled = true;
                    }
                }
            }
            CreateButtonOption();
        }

        /// <summary>
        /// Checks the object's interfaces in a fixed order, and the first match wins. A null
        /// object, or one matching none of them, gives the first requested type.
        /// IProjectExportInterface wins over IProjectImport and IProjectExport only when the form
        /// requested ProjectExportInterface. Otherwise it is chosen only at the end, when nothing
        /// else matched.
        /// </summary>
        private LinkType GetLinkTypeFromDll(ILinkObject linkObject)
        {
            LinkType linkType = insertIntoLinkList[0];
            if (linkObject == null)
            {
                return linkType;
            }
            if (insertIntoLinkList.Contains(LinkType.ProjectExportInterface) && linkObject is IProjectExportInterface)
            {
                return LinkType.ProjectExportInterface;
            }
            if (linkObject is IProjectImport)
            {
                return LinkType.ProjectImport;
            }
            if (linkObject is IProjectExport)
            {
                return LinkType.ProjectExport;
            }
            if (linkObject is INestDorrevikImport)
            {
                linkType = LinkType.NestingStockImport;
                // The integration case is chosen by any of the three object names or by the
                // INestDorrevikIntegration interface.
                if (linkObject.Name == "NestDorrevikImport" || linkObject.Name == "NestDorrevikIntegrationImport" || linkObject.Name == "NestDorrevikVision" || linkObject is INestDorrevikIntegration)
                {
                    isNestDorrevikIntegration = true;
                    if (paramTable == null)
                    {
                        // The parameter is read for the company in ecCle0, once per manager. Later
                        // selections only update the row already held.
                        paramTable = Param_Factory.GetParam(ObjectExtensions.ToInt32(base.Form.ecCle0.ValeurCleInt), "NSPCNCUNILABEL");
                        if (paramTable.Count > 0)
                        {
                            paramRow = paramTable[0];
                            // The row is claimed only when PRM_N already holds this link's ID, or
                            // when its original value is 0 or less. For example, if the original
                            // value is 12 and this link is 7, paramRow becomes null and link 12
                            // keeps it. If the original value is 0, PRM_N becomes 7.
                            if (ObjectExtensions.ToInt32(paramRow.PRM_N) == ObjectExtensions.ToInt32(linkRow.LNK_ID) || ObjectExtensions.ToInt32(paramRow.DataRow["PRM_N", DataRowVersion.Original]) <= 0)
                            {
                                paramRow.PRM_N = linkRow.LNK_ID;
                            }
                            else
                            {
                                paramRow = null;
                            }
                        }
                    }
                    else if (paramRow != null)
                    {
                        paramRow.PRM_N = linkRow.LNK_ID;
                    }
                    // When the "Correction" parameter is 0, an update command is queued to run
                    // after the last table is saved. AfterOpenAndNew clears this queue for each
                    // opened row.
                    if (System.Convert.ToInt32(Param_Factory.ValeurParam("Correction", 0)) == 0)
                    {
                        SpDatabase.dbcExecAfterLastTable.Add(Param_Factory.GetCommandUpdateWsParamCncUni());
                    }
                }
                else
                {
                    // Picking a NestDorrevik import that is not an integration sets the held parameter
                    // back to 0, so the link no longer owns it.
                    isNestDorrevikIntegration = false;
                    if (paramRow != null)
                    {
                        paramRow.PRM_N = 0;
                    }
                }
                return linkType;
            }
            if (linkObject is INestDorrevikExport)
            {
                return LinkType.NestingStockExport;
            }
            if (linkObject is IPlmWorkstationImport)
            {
                return LinkType.PlmWorkstationImport;
            }
            if (linkObject is IPlmWorkstationExport)
            {
                return LinkType.PlmWorkstationExport;
            }
            if (linkObject is IFabricationJobImport)
            {
                return LinkType.FabricationJobImport;
            }
            if (linkObject is IFabricationJobExport)
            {
                return LinkType.FabricationJobExport;
            }
            if (linkObject is IFeedbackDataImport)
            {
                return LinkType.FeedbackDataImport;
            }
            if (linkObject is IFeedbackDataExport)
            {
                linkType = LinkType.FeedbackDataExport;
                // Only the object named FabricationDataValidationExport touches NSPCNCLABEL. Other
                // feedback exports only return the type.
                if (linkObject.Name == "FabricationDataValidationExport")
                {
                    if (paramTable == null)
                    {
                        // Unlike the NestDorrevik parameter this one is read with company 0, and PRM_N
                        // is set to 1 rather than to a link ID.
                        paramTable = Param_Factory.GetParam(0, "NSPCNCLABEL");
                        if (paramTable.Count > 0)
                        {
                            paramRow = paramTable[0];
                            paramRow.PRM_N = 1;
                        }
                    }
                    else if (paramRow != null)
                    {
                        paramRow.PRM_N = 1;
                    }
                }
                return linkType;
            }
            if (linkObject is IFabJobSimulationImport)
            {
                return LinkType.FabJobSimulationImport;
            }
            if (linkObject is IFabJobSimulationExport)
            {
                return LinkType.FabJobSimulationExport;
            }
            // Reached only when ProjectExportInterface was not requested, because the earlier
            // check already handles that case.
            if (linkObject is IProjectExportInterface)
            {
                linkType = LinkType.ProjectExportInterface;
            }
            return linkType;
        }

        /// <summary>
        /// BeforeSave attaches this to linkTable only for a new row with a claimed parameter. Until
        /// the insert, a new link has no final LNK_ID to store.
        /// </summary>
        private void OnLinkInserted(object sender, SPRowInsertInDatabaseEventArgs e)
        {
            // Only a NestDorrevik integration link stores its own ID in the parameter; for
            // FabricationDataValidationExport PRM_N stays 1.
            if (paramRow != null && isNestDorrevikIntegration)
            {
                paramRow.PRM_N = linkRow.LNK_ID;
            }
        }

        /// <summary>
        /// Runs after each save, but only for a DLL without a link object, and only when
        /// EmsExtensionData.ini already exists in Param.sBaseFolder. The section is the upper-cased
        /// kind name followed by LNK_ID, and the key is that kind name. For a kind named K and link
        /// 42, section K42 gets K=&lt;link name&gt; and Company=&lt;CPY_ID&gt;. A failed write is
        /// logged as a warning, and other exceptions are shown.
        /// </summary>
        private void SaveExtensionData()
        {
            try
            {
                DllFile dllFile = base.Form.cbSelectDll.SelectedItem as DllFile;
                if (linkRow == null || dllFile == null || dllFile.LinkObject != null)
                {
                    return;
                }
                string path = Path.Combine(Param.sBaseFolder, "EmsExtensionData.ini");
                if (!File.Exists(path))
                {
                    return;
                }
                LinkTypeKind? linkTypeKind = ObjectExtensions.ToEnumType<LinkType>(linkRow.LNK_TYP).GetLinkTypeKind();
                // Link types with no kind write nothing.
                if (!linkTypeKind.HasValue)
                {
                    return;
                }
                string text = linkTypeKind.ToString().ToUpperInvariant();
                string section = string.Format("{0}{1}", text, ((object)linkRow.LNK_ID).ToString());
                string key = string.Format("{0}", text);
                if (!IniHelper.WritePrivateProfileString(section, key, ((object)linkRow.LNK_NAM).ToString(), path))
                {
                    Log.WriteLog(LogEventType.Warning, path + " : Erreur de l'écriture par clef '" + key + "'");
                }
                if (!IniHelper.WritePrivateProfileString(section, "Company", ((object)linkRow.CPY_ID).ToString(), path))
                {
                    Log.WriteLog(LogEventType.Warning, path + " : Erreur de l'écriture de 'Company'");
                }
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
        }

        /// <summary>
        /// Rebuilds btnOption's drop-down on each call by clearing it first, so selection changes
        /// never add the sub-items twice. RecalcLayout and Refresh make the button show the new
        /// sub-item list.
        /// </summary>
        private void CreateButtonOption()
        {
            DllFile dllFile = base.Form.cbSelectDll.SelectedItem as DllFile;
            // The INI import and export sub-items are offered only for DLLs without a link object
            // and only to users passing IsUserSelbeRel.
            bool showImportExport = dllFile != null && dllFile.LinkObject == null && ValvoNia.Single.Tools.IsUserSelbeRel(CurrentUser.Login);
            base.Form.btnOption.SubItems.Clear();
            if (showImportExport)
            {
                base.Form.btnOption.SubItems.Add(base.Form.btnOptionImport);
                base.Form.btnOption.SubItems.Add(base.Form.btnOptionExport);
            }
            base.Form.btnOption.RecalcLayout();
            base.Form.btnOption.Refresh();
        }

        /// <summary>
        /// Shows only chbAuto in the parameter group, relabels it, hides the other controls in the
        /// group and shrinks the group to 65 pixels.
        /// </summary>
        private void AllFeedbackParams()
        {
            base.Form.gpProjectImportParams.Visible = true;
            base.Form.chbAuto.Text = "Automatique";
            base.Form.chbAuto.Visible = true;
            base.Form.chbGrp.Visible = false;
            base.Form.chbVent.Visible = false;
            base.Form.chbDrill.Visible = false;
            base.Form.lblCompare.Visible = false;
            base.Form.cbCompare.Visible = false;
            base.Form.chbAutoComp.Visible = false;
            base.Form.lblDist.Visible = false;
            base.Form.tbDrill.Visible = false;
            base.Form.lblConfiguration.Visible = false;
            base.Form.dbstbConfiguration.Visible = false;
            base.Form.gpProjectImportParams.Height = 65;
        }

        /// <summary>
        /// GetById(-1) provides the table into which the new row is put. The name is cut to 31
        /// characters, the same limit AfterOpenAndNew gives tbName. A null key1 converts to company
        /// 0, and a non-numeric key1 throws FormatException.
        /// </summary>
        protected override void New(string key1, string nom)
        {
            linkTable = Link_Factory.GetById(-1);
            linkRow = new Link_Row(linkTable.GetTable());
            linkRow.LNK_NAM = StringFunctions.SP_Substring(nom, 0, 31);
            linkRow.CPY_ID = System.Convert.ToInt32(key1);
            linkTable.NewRow(linkRow);
            base.Form.chbProjectManager.Enabled = !lockProjectManagerParam;
        }

        /// <summary>
        /// Reloads the row only when both keys are non-empty. Otherwise it keeps the current
        /// linkRow, which must then already exist for the lines below.
        /// </summary>
        protected override void Open(string key1, string key2)
        {
            if (key1 != null && key2 != null && key1.Length > 0 && key2.Length > 0)
            {
                linkTable = Link_Factory.GetById(System.Convert.ToInt32(key2));
                linkRow = linkTable.GetFirst();
            }
            LockStandard.Key = LockKey.Key(((object)linkRow.LNK_ID).ToString());
            LinkFabdetMonitor_Table byLnkIdWithFabDetDetails = LinkFabdetMonitor_Factory.GetByLnkIdWithFabDetDetails(ObjectExtensions.ToInt32(linkRow.LNK_ID));
            base.Form.btnLinkFabdetMonitor.Enabled = byLnkIdWithFabDetDetails.Count > 0;
            // On a ProjectExport form, chbProjectManager is editable only while no workstation
            // uses this link.
            if (insertIntoLinkList[0] == LinkType.ProjectExport)
            {
                HashSet<int> workstationUsed = Link_Factory.GetWorkstationUsed(ObjectExtensions.ToInt32(linkRow.LNK_ID));
                base.Form.chbProjectManager.Enabled = workstationUsed.Count == 0;
            }
        }

        /// <summary>
        /// Resets per-row state so that a parameter claim or queued command from an earlier row
        /// does not carry over, then binds the row and registers linkTable for saving. isLoaded
        /// becomes true only at the end, so selection changes caused by the binding keep LNK_OPT.
        /// </summary>
        protected override void AfterOpenAndNew()
        {
            paramRow = null;
            SpDatabase.dbcExecAfterLastTable.Clear();
            base.Form.link_RowBindingSource.DataSource = linkRow;
            SpDatabase.Add(linkTable);
            base.Form.tbName.MaxLength = 31;
            base.Form.tbDrill.Enabled = base.Form.chbDrill.Checked;
            // Applies the same btnOption rule as cbSelectDll_SelectedIndexChanged. If reading the
            // selection throws, the button is left enabled.
            try
            {
                if (base.Form.cbSelectDll.SelectedItem is DllFile dllFile)
                {
                    if (dllFile.LinkObject != null)
                    {
                        base.Form.btnOption.Enabled = dllFile.LinkObject.HasOptions;
                    }
                    else
                    {
                        base.Form.btnOption.Enabled = true;
                    }
                }
                else
                {
                    base.Form.btnOption.Enabled = false;
                }
            }
            catch
            {
                base.Form.btnOption.Enabled = true;
            }
            // The code page controls appear only when Param.DefaultCodePage is false and the form
            // requested ProjectImport.
            bool showCodePage = !Param.DefaultCodePage && insertIntoLinkList.IndexOf(LinkType.ProjectImport) >= 0;
            base.Form.lblCodePage.Visible = showCodePage;
            base.Form.cbCodePage.Visible = showCodePage;
            base.Form.btnRazCodePage.Visible = showCodePage;
            if (linkRow.LNK_CODE_PAGE == DBNull.Value)
            {
                base.Form.cbCodePage.SelectedIndex = -1;
            }
            if (insertIntoLinkList.Contains(LinkType.ProjectExport) || insertIntoLinkList.Contains(LinkType.ProjectExportInterface))
            {
                existingLinks = Link_Factory.GetLinkByTypAnyCompany(new LinkType[] { LinkType.ProjectExport, LinkType.ProjectExportInterface });
            }
            isLoaded = true;
        }

        /// <summary>
        /// Removes the row. A claimed parameter is released by setting PRM_N to 0, and paramTable
        /// is added to SpDatabase if it is missing, so the change is saved together with the
        /// removal.
        /// </summary>
        protected override void Delete(CancelEventArgs e)
        {
            linkTable.Remove(linkRow);
            if (paramRow != null)
            {
                if (!SpDatabase.Contains(paramTable))
                {
                    SpDatabase.Add(paramTable);
                }
                paramRow.PRM_N = 0;
            }
        }

        /// <summary>
        /// Runs its checks in order: registering paramTable, the licence check, the interface user
        /// for a new row, and then the folder check. Each failure sets e.Cancel and returns. Only
        /// ImportExportLicenceException is caught here; other exceptions propagate.
        /// </summary>
        protected override void BeforeSave(CancelEventArgs e)
        {
            if (paramRow != null && !SpDatabase.Contains(paramTable))
            {
                SpDatabase.Add(paramTable);
            }
            Feature licenceFeature = linkRow.GetLicenceFeature();
            if (licenceFeature != ValvoNia.Base.Features.NoFeature)
            {
                try
                {
                    Link_Factory.CheckInterfaceImportExport(licenceFeature, true, ObjectExtensions.ToInt32(linkRow.LNK_ID), ObjectExtensions.ToInt32(linkRow.LNK_TYP));
                }
                catch (ImportExportLicenceException ex)
                {
                    ElnoRa.MessageBox.Show(ex.Message, Traduction.TradWord("Licence"), SP_Message_Image.Error);
                    e.Cancel = true;
                    return;
                }
            }
            if (linkRow.State == DataRowState.Added)
            {
                // A save that was cancelled earlier left its user table registered. Dropping it,
                // along with its handler, stops a retry from inserting two users.
                if (usersTable != null)
                {
                    usersTable.OnAfterInsertRowInDatabase -= OnUserInserted;
                    SpDatabase.Remove(usersTable);
                    usersTable = null;
                }
                usersTable = Users_Factory.GetByNam("InterfaceUser-" + linkRow.LNK_NAM?.ToString());
                Users_Row existingUser = usersTable.GetFirst();
                // A new user is created when no "InterfaceUser-<name>" user exists, or when the
                // one found has USR_VIS 1, and the new user gets USR_VIS 0. For example, a link
                // "Cut" whose lookup finds a visible user creates "Cut (Interface)". A user with
                // any other USR_VIS is reused directly.
                if (existingUser == null || System.Convert.ToInt32(existingUser.USR_VIS) == 1)
                {
                    usersTable.OnAfterInsertRowInDatabase += OnUserInserted;
                    userRow = new Users_Row(usersTable.GetTable());
                    string text = StringFunctions.SP_Substring(((object)linkRow.LNK_NAM).ToString(), 0, 25);
                    if (existingUser != null)
                    {
                        text += " (Interface)";
                    }
                    userRow.USR_NAM = text;
                    // The login starts as the first 7 characters of the link name. While that
                    // login is taken, a counter is appended: for "NestDORREVIKExport" the tries are
                    // "NestDORREVIK", "NestDORREVIK1", "NestDORREVIK2" and so on.
                    userRow.USR_LOG = StringFunctions.SP_Substring(((object)linkRow.LNK_NAM).ToString(), 0, 7);
                    int num = 0;
                    while (Users_Factory.TestLog(((object)userRow.USR_LOG).ToString()))
                    {
                        num++;
                        userRow.USR_LOG = StringFunctions.SP_Substring(((object)linkRow.LNK_NAM).ToString(), 0, 7) + num;
                    }
                    userRow.USR_VIS = 0;
                    usersTable.NewRow(userRow);
                    // Placed at index 0 of SpDatabase's list, ahead of linkTable.
                    SpDatabase.Insert(usersTable, 0);
                }
                else
                {
                    linkRow.USR_ID = existingUser.USR_ID;
                }
                // The handler is only attached, never detached here. It stores the link ID once
                // the new link row is inserted.
                if (paramRow != null)
                {
                    linkTable.OnAfterInsertRowInDatabase += OnLinkInserted;
                }
            }
            // Rejects a folder used by another ProjectExport or ProjectExportInterface link in any
            // company. Paths are compared in full form with a trailing separator and ignoring
            // case, so "C:\Out" matches "c:\out\". The row itself and links with no LNK_DIR are
            // skipped. The error names the other link, and also its company when that company
            // differs.
            if (existingLinks != null && existingLinks.Count > 0)
            {
                foreach (Link_Row otherLink in existingLinks)
                {
                    if (ObjectExtensions.ToInt32(otherLink.LNK_ID) == ObjectExtensions.ToInt32(linkRow.LNK_ID) || ObjectExtensions.IsNullOrDbNull(otherLink.LNK_DIR) || string.IsNullOrWhiteSpace(((object)otherLink.LNK_DIR).ToString()) || !string.Equals(Path.GetFullPath(ValvoNia.Base.Tools.StringFunctions.AddSlashToDirectory(base.Form.tbPath.Text)), Path.GetFullPath(ValvoNia.Base.Tools.StringFunctions.AddSlashToDirectory(((object)otherLink.LNK_DIR).ToString())), StringComparison.InvariantCultureIgnoreCase))
                    {
                        continue;
                    }
                    string message = "'" + ((object)otherLink.LNK_NAM).ToString() + "'";
                    if (ObjectExtensions.ToInt32(otherLink.CPY_ID) != ObjectExtensions.ToInt32(linkRow.CPY_ID))
                    {
                        message += $" {otherLink.CPY_NAM}";
                    }
                    SetError(base.Form.tbPath, Traduction.TradWord("Le répertoire est déjà utilisé par la configuration") + " " + message, false);
                    e.Cancel = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Puts focus on tbName and builds the option drop-down for the DLL selected at display.
        /// </summary>
        protected override void FormVisible()
        {
            base.Form.tbName.Focus();
            CreateButtonOption();
        }

        /// <summary>
        /// When bEnCreation is set, the lock key is moved to the newly assigned LNK_ID. For
        /// IsTelsazoExport links, a folder named after the link is created under
        /// Variables.InterfaceFolder, and errors there are swallowed so the save still completes.
        /// SaveExtensionData runs after every save.
        /// </summary>
        protected override void AfterSave()
        {
            if (bEnCreation)
            {
                LockStandard.Key = LockKey.Key(((object)linkRow.LNK_ID).ToString());
                if (linkRow.IsTelsazoExport())
                {
                    try
                    {
                        string text = Path.Combine(Variables.InterfaceFolder, ((object)linkRow.LNK_NAM).ToString());
                        if (!Directory.Exists(text))
                        {
                            Directory.CreateDirectory(text);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            SaveExtensionData();
        }

        /// <summary>
        /// Returns the link's ID and name only for a row that is neither Added nor Detached, so an
        /// unsaved new link returns nothing. The binding is pointed at the type before linkRow is
        /// dropped. The NSPCNCLABEL value is then published to Param.StockLinkId.
        /// </summary>
        protected override void BeforeClose()
        {
            if (linkRow != null)
            {
                if (linkRow.State != DataRowState.Added && linkRow.State != DataRowState.Detached)
                {
                    Retour = new FormRetour(((object)linkRow.LNK_ID).ToString(), ((object)linkRow.LNK_NAM).ToString());
                }
                base.Form.link_RowBindingSource.DataSource = typeof(Link_Row);
                linkRow = null;
            }
            if (paramRow != null && ObjectExtensions.ToTrim(paramRow.PRM_NAM) == "NSPCNCLABEL")
            {
                ValvoNia.Base.Param.StockLinkId = ObjectExtensions.ToInt32(paramRow.PRM_N);
            }
            base.BeforeClose();
            isLoaded = false;
        }

        /// <summary>
        /// isLoaded stays false from here until Cancel's base call returns, so selection changes
        /// made while cancelling keep LNK_OPT.
        /// </summary>
        protected override void BeforeCancel()
        {
            base.BeforeCancel();
            isLoaded = false;
        }

        /// <summary>
        /// The flag is set back to true only after base.Cancel has finished.
        /// </summary>
        protected override void Cancel()
        {
            base.Cancel();
            isLoaded = true;
        }

        /// <summary>
        /// Each handler added here has a matching removal in UnhandleEvents. Both lists must be
        /// changed together, or handlers would be attached twice or left attached.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            base.Form.ecCle0.Enter += ecCle0_Enter;
            base.Form.ecCle1.Enter += ecCle1_Enter;
            base.Form.btnOption.Click += btnOption_Click;
            base.Form.btnOptionImport.Click += btnOptionImport_Click;
            base.Form.btnOptionExport.Click += btnOptionExport_Click;
            base.Form.chbDrill.CheckedChanged += chbDrill_CheckedChanged;
            base.Form.cbSelectDll.SelectedIndexChanged += cbSelectDll_SelectedIndexChanged;
            base.Form.btnRazCodePage.Click += btnRazCodePage_Click;
            base.Form.btnLinkFabdetMonitor.Click += btnLinkFabdetMonitor_Click;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            base.Form.ecCle0.Enter -= ecCle0_Enter;
            base.Form.ecCle1.Enter -= ecCle1_Enter;
            base.Form.btnOption.Click -= btnOption_Click;
            base.Form.btnOptionImport.Click -= btnOptionImport_Click;
            base.Form.btnOptionExport.Click -= btnOptionExport_Click;
            base.Form.chbDrill.CheckedChanged -= chbDrill_CheckedChanged;
            base.Form.cbSelectDll.SelectedIndexChanged -= cbSelectDll_SelectedIndexChanged;
            base.Form.btnRazCodePage.Click -= btnRazCodePage_Click;
            base.Form.btnLinkFabdetMonitor.Click -= btnLinkFabdetMonitor_Click;
        }

        /// <summary>
        /// Link objects are disposed only when the base reports the manager as disposed. The list
        /// is then cleared and set to null, so a second call does not dispose them again.
        /// </summary>
        public override bool Dispose()
        {
            bool disposed = base.Dispose();
            if (disposed && dllFiles != null)
            {
                foreach (DllFile dllFile in dllFiles)
                {
                    if (dllFile.LinkObject is IDisposable disposable)
                    {
                        disposable.Dispose();
                    }
                }
                dllFiles.Clear();
                dllFiles = null;
            }
            return disposed;
        }

        /// <summary>
        /// Runs after the base load. Only ProjectImport forms, the ones that show
        /// dbstbConfiguration, get the part process query for the current company.
        /// </summary>
        public override void Load()
        {
            base.Load();
            LinkType linkType = insertIntoLinkList[0];
            companyId = CurrentCompany.ID;
            if (linkType == LinkType.ProjectImport)
            {
                base.Form.dbstbConfiguration.Requete = PartProcesses_Factory.GetPartProcessesByCpyIdQuery(companyId);
            }
        }

        /// <summary>
        /// Chosen in the constructor to pick the form's minimum size. Big is used only by
        /// ProjectImport and ProjectExport.
        /// </summary>
        private enum FormSize
        {
            Small,
            Big
        }
    }
}
