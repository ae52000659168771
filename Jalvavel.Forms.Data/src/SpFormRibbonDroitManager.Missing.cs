// Missing pieces of SpFormRibbonDroitManager: fields, obfuscated routines and event handlers that its pieces call and that no
// piece or part declares, and the names of another version (parameter, key and module names, a settings screen, the
// evaluation licence check) that no part holds. Fields and the routines whose work the callers show are written; the rest
// throw, since no caller shows what they do or what their texts are; the evaluation licence check always refuses.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using BaseItem = DevComponents.DotNetBar.BaseItem;

namespace Jalvavel.Forms.Data
{
    public partial class SpFormRibbonDroitManager
    {
        /// <summary>Steps the start-up runs again; the bits are the codes the failed steps store through AddSloanFlagActivation
        /// (1 when the referential path changed, 2, 4 and 8 when an import or the gap coefficients failed).</summary>
        [Flags]
        private enum at
        {
            UpdateBaseFolder = 1,
            PlateOffcutsImport = 2,
            IniInterfaceImport = 4,
            InitGapCoefficient = 8
        }

        // The window's title before start-up and the title of the current screen, read by the referential warning text.
        private string windowTitle;
        private string currentFormTitle;
        // Set when the menu must be rebuilt on the next return to the main screen.
        private bool menuReloadPending;
        // The ribbon buttons disabled while the menu is built.
        private List<BaseItem> disabledRibbonItems = new List<BaseItem>();

        /// <summary>Start-up: the database size warning raised on the UI thread.</summary>
        private sealed class be
        {
            public int percentUsed;
            public string dbName;

            public void atp()
            {
                throw new NotImplementedException("SpFormRibbonDroitManager: the database size warning (be.atp) did not come with the commit.");
            }
        }

        /// <summary>Start-up: the licence expiry warning raised on the UI thread.</summary>
        private sealed class bf
        {
            public VelviLor.FeatureInfo featureInfo;

            public void atq()
            {
                throw new NotImplementedException("SpFormRibbonDroitManager: the licence expiry warning (bf.atq) did not come with the commit.");
            }
        }

        /// <summary>Start-up: opens the start-up module's function on the UI thread.</summary>
        private sealed class bg
        {
            public SpFormRibbonDroitManager atr;
            public Function_Form btnFunction;

            public void ats()
            {
                atr.StartFunctionForm(btnFunction);
            }
        }

        private sealed partial class bc
        {
            /// <summary>Runs on a worker with the PLM server, user and password read from the configuration.</summary>
            public void atm()
            {
                throw new NotImplementedException("SpFormRibbonDroitManager: the PLM connection routine (bc.atm) did not come with the commit.");
            }
        }

        private void tUpdateDate_Tick(object sender, EventArgs e)
        {
            OnTimer2Tick();
        }

        private void appCommandClose_Executed(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>The application and translation resources that the error text and the ribbon's system texts are read from;
        /// no part holds them and their resources did not come with the commit.</summary>
        private static class LanguageProvider
        {
            public static System.Resources.ResourceManager AppResources { get { throw Lost("LanguageProvider.AppResources"); } }
            public static System.Resources.ResourceManager TranslationResources { get { throw Lost("LanguageProvider.TranslationResources"); } }
        }

        /// <summary>Parameter names and data folders of another version; no part holds them or shows their texts.</summary>
        private static class DataParameters
        {
            public static string SLOAN_INT_ACTIVATION { get { throw Lost("DataParameters.SLOAN_INT_ACTIVATION"); } }
            public static string SLOAN_INT_ACTIVATION_FIELD { get { throw Lost("DataParameters.SLOAN_INT_ACTIVATION_FIELD"); } }
            public static string GlobalConfigPathFiles { get { throw Lost("DataParameters.GlobalConfigPathFiles"); } }
            public static string BillingStrategyStrDirectory { get { throw Lost("DataParameters.BillingStrategyStrDirectory"); } }
            public static string GenericFileNamingDirectory { get { throw Lost("DataParameters.GenericFileNamingDirectory"); } }
            public static string NotificationFilesPath { get { throw Lost("DataParameters.NotificationFilesPath"); } }
        }

        /// <summary>The template data folders of another version; no part holds them or shows their texts.</summary>
        private static class TemplateDataParameter
        {
            public static string TemplateDataPath { get { throw Lost("TemplateDataParameter.TemplateDataPath"); } }
            public static string TemplateDataWordPath { get { throw Lost("TemplateDataParameter.TemplateDataWordPath"); } }
        }

        /// <summary>The translation key of the exit confirmation; no part holds the keys of another version or their texts.</summary>
        private static class Traducable
        {
            public static string CONFIRM_EXIT { get { throw Lost("Traducable.CONFIRM_EXIT"); } }
        }

        /// <summary>The name of the nesting link's parameter (read and written by ForceSolrozoConnection); no part shows its text.</summary>
        private static class SP_PARAMETERS_ITEM
        {
            public static string ALMACOM_DEPOT { get { throw Lost("SP_PARAMETERS_ITEM.ALMACOM_DEPOT"); } }
        }

        /// <summary>The name the cloud-sending choice is written under; no part holds this factory or shows its text.</summary>
        private static class Auth_Factory
        {
            public static string TABLE_NAME { get { throw Lost("Auth_Factory.TABLE_NAME"); } }
        }

        /// <summary>The product management parameter's name; NormeLin.Base reads it through a hidden string, no part shows it.</summary>
        private static class ParamConstantes
        {
            public static string ProductManagement { get { throw Lost("ParamConstantes.ProductManagement"); } }
        }

        /// <summary>The cutting sheet's grid settings screen of another version; no part holds it.</summary>
        private static class FicheDebit
        {
            public static void ShowConfig() { throw Lost("FicheDebit.ShowConfig"); }
        }

        /// <summary>The module name the function opening is logged under; no part shows its text.</summary>
        private static string UsedSoftware { get { throw Lost("UsedSoftware"); } }

        /// <summary>Answers of the evaluation licence check.</summary>
        private enum SpLicReturn
        {
            ResultOk,
            NotNow,
            ErrNotValide
        }

        /// <summary>The evaluation licence check of another version; no part holds it, so it always refuses (ErrNotValide).</summary>
        private sealed class SpSpLicence : IDisposable
        {
            public SpLicReturn MyInit(string companyCode, string companyName, int value, bool flag)
            {
                return SpLicReturn.ErrNotValide;
            }

            public void Dispose()
            {
            }
        }

        private static NotImplementedException Lost(string name)
        {
            return new NotImplementedException("SpFormRibbonDroitManager." + name + " did not come with the commit.");
        }

        private bool aos() { throw Lost("aos"); }
        private void aqi() { throw Lost("aqi"); }
        private void aot() { throw Lost("aot"); }
        private bool arb() { throw Lost("arb"); }
        private void aoy(bool value1, bool value2) { throw Lost("aoy"); }
        private void aox(bool value1, bool value2) { throw Lost("aox"); }
        private void aqq() { throw Lost("aqq"); }
        private void apl() { throw Lost("apl"); }
        private void aoq() { throw Lost("aoq"); }
        private void aol() { throw Lost("aol"); }
        private void aom(bool value) { throw Lost("aom"); }
        private void aqh() { throw Lost("aqh"); }
        private void aqg() { throw Lost("aqg"); }
        private void aqs() { throw Lost("aqs"); }
        private void aqr() { throw Lost("aqr"); }
        private void aor(object sender, EventArgs e) { throw Lost("aor"); }
        private void apq(RibbonBar bar, DataRow row) { throw Lost("apq"); }
        private ButtonItem apo(RibbonBar root, DataRow row) { throw Lost("apo"); }
        private void aon(ManagedForm form) { throw Lost("aon"); }

        private void EnableRibbonMenu(bool enabled) { throw Lost("EnableRibbonMenu"); }
        private void ApplyUserGroupParameters(bool value) { throw Lost("ApplyUserGroupParameters"); }
        private void ApplyLoginChange(int userId, int companyId) { throw Lost("ApplyLoginChange"); }
        /// <summary>
        /// Run by the constructor, before any menu exists: the window starts with no import button; the menu's import row
        /// makes it (AddItemRibbonBar) and ActionMenu refreshes it once made.
        /// </summary>
        private void SetButtonImportAndExport()
        {
            ButtonImport = null;
        }
        private void RemoveVideControl() { throw Lost("RemoveVideControl"); }
        private void AddVideControl() { throw Lost("AddVideControl"); }
        private void RefreshInfoPanels() { throw Lost("RefreshInfoPanels"); }
        private void OnLogOn(bool value) { throw Lost("OnLogOn"); }
        private void OnLogIn(bool value1, bool value2) { throw Lost("OnLogIn"); }
        private void InitTradUser(int userId, int companyId) { throw Lost("InitTradUser"); }
        private void InitTrad() { throw Lost("InitTrad"); }
        /// <summary>
        /// Run by the constructor ("creates the button lists"): the lists of the menu's buttons and custom menu items start
        /// empty; CreateMenu fills the first from the database rows.
        /// </summary>
        private void CreateBradavanButtonItem()
        {
            bradavanButtonItem.Clear();
            bradavanCstmMenuBaseItem.Clear();
        }
        private string BuildApplicationTitle(bool colored) { throw Lost("BuildApplicationTitle"); }
        private void Record_SelectionChanged() { throw Lost("Record_SelectionChanged"); }

        private void btnSpFolder_Click(object sender, EventArgs e) { throw Lost("btnSpFolder_Click"); }
        private void btnSendToSelbeRel_Click(object sender, EventArgs e) { throw Lost("btnSendToSelbeRel_Click"); }
        private void btnOpenManuals_Click(object sender, EventArgs e) { throw Lost("btnOpenManuals_Click"); }
        private void btnLicenseTerms_Click(object sender, EventArgs e) { throw Lost("btnLicenseTerms_Click"); }
        private void lblUser_DoubleClick(object sender, EventArgs e) { throw Lost("lblUser_DoubleClick"); }
        private void lblCompagny_DoubleClick(object sender, EventArgs e) { throw Lost("lblCompagny_DoubleClick"); }
        private void MainForm_Activated(object sender, EventArgs e) { throw Lost("MainForm_Activated"); }
        private void SpFormRibbonDroitManager_Load(object sender, EventArgs e) { throw Lost("SpFormRibbonDroitManager_Load"); }
        private void SpFormRibbonDroitManager_Shown(object sender, EventArgs e) { throw Lost("SpFormRibbonDroitManager_Shown"); }
        private void currentManagedForm_StartProgressBar(object sender, ProgressBarEventArgs e) { throw Lost("currentManagedForm_StartProgressBar"); }
        private void currentManagedForm_ProgressChanged(object sender, ProgressChangedEventArgs e) { throw Lost("currentManagedForm_ProgressChanged"); }
        private void currentManagedForm_SpDisposing(object sender, EventArgs e) { throw Lost("currentManagedForm_SpDisposing"); }
    }
}
