/*
 * Lets the user edit stock-link import options bound to an Options object, and validates them
 * before closing with OK. The constructor snapshots every property of the options into a second
 * instance, binds the form, hides features the parameters or licences disallow, and syncs a stored
 * database version. TestConnexion uses that snapshot: it runs its SQL scripts only when some
 * property changed. The OK button chains four tests in a fixed order and stops at the first
 * failure. A saved quantity-unit parameter is kept in line with a checkbox.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data.OleDb;
using Jalvavel.Forms;
using Jalvavel.Forms.Data;
using ValvoNia.Base.Tools;
using NormeLin.Base;
using ValvoNia.Base.Enums;
using NormeLin.Base.Param;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using ElnoRa;
using NormeLin.MySQL;
using ValvoNia.Base.Module;
using NormeLin;
using NormeLin.Plm;

namespace Jalvavel.Interfaces.Stock.BranoLia.Import
{
    /// <summary>
    /// Form manager for the options dialog; the typed form is reached through form and Form, and a
    /// read-only flag set at construction is applied once the form has loaded.
    /// </summary>
    public class FormOptionsManager : FormManager<FormOptions>, Jalvavel.Processes.Api.Model.SOLVEVANReadOnly
    {
        #region Fields
        /// <summary>
        /// Pieces of three SQL scripts that TestConnexion joins with the stock server name and the
        /// connection options; only their concatenation order is defined here.
        /// </summary>
        private const string _SQL_SCRIPT1_LINE1 = "";
        private const string _SQL_SCRIPT1_LINE2 = "";
        private const string _SQL_PARAM_SERVER_NAME = "";
        private const string _SQL_SCRIPT2_LINE1 = "";
        private const string _SQL_SCRIPT2_NAME_START = "";
        private const string _SQL_SCRIPT2_NAME_END = "";
        private const string _SQL_SCRIPT2_LINE3 = "";
        private const string _SQL_SCRIPT2_LINE4 = "";
        private const string _SQL_SCRIPT2_LINE5 = "";
        private const string _SQL_SERVER_START = "";
        private const string _SQL_DATABASE_START = "";
        private const string _SQL_USER_START = "";
        private const string _SQL_PORT_START = "";
        private const string _SQL_PASSWORD_START = "";
        private const string _SQL_VALUE_END = "";
        private const string _SQL_SCRIPT2_END = "";
        private const string _SQL_SCRIPT3_START = "";
        private const string _SQL_SCRIPT3_END = "";

        /// <summary>
        /// Options instance the form edits directly through bsOptions, so every change made in the
        /// dialog lands here.
        /// </summary>
        private Options _options;
        /// <summary>
        /// Snapshot of each _options property value taken in the constructor; TestConnexion
        /// compares against it to decide whether the SQL scripts must run.
        /// </summary>
        private Options _getOptions;
        private Type _optionType;
        /// <summary>
        /// Three separate collections, so each comment combo box gets its own list. In WinForms,
        /// controls bound to the same list instance on one form share a current position.
        /// </summary>
        CommentOptionsCollection _CommentOptions1;
        CommentOptionsCollection _CommentOptions2;
        CommentOptionsCollection _CommentOptions3;
        bool _ReadOnly;
        /// <summary>
        /// Stored quantity-unit parameter read as 0 or 1; the checkbox chbQteUnit is checked
        /// exactly when it is 0.
        /// </summary>
        int qsProfile;
        private ControlReadOnlyManager _readOnlyManager;
        #endregion

        #region Properties
        #endregion

        #region Constructeur
        /// <summary>
        /// Builds the dialog state in order: combo data sources, the options snapshot, the binding,
        /// licence-driven visibility, the database version sync and the quantity parameter.
        /// ExecutionClass and Contract are forced to 0 when their parameters are off. This runs
        /// after the snapshot, so TestConnexion sees them as changed values. The plate-nesting
        /// picture shows only with the module and a stored version of at least 65. For example, a
        /// stored version of 64 keeps it hidden.
        /// </summary>
        public FormOptionsManager(Options options, bool readOnly)
        {
            _ReadOnly = readOnly;
            _readOnlyManager = new ControlReadOnlyManager(base.Form.PnlPrincipal);
            _options = options;
            _getOptions = new Options();
            _optionType = _options.GetType();
            _CommentOptions1 = CommentOptionsCollection.GetAll();
            _CommentOptions2 = CommentOptionsCollection.GetAll();
            _CommentOptions3 = CommentOptionsCollection.GetAll();
            form.cbComment1.DataSource = _CommentOptions1;
            form.cbComment2.DataSource = _CommentOptions2;
            form.cbComment3.DataSource = _CommentOptions3;
            form.cbProjectCode.DataSource = TypProjectCodeCollection.GetAll();

            // Copie des valeurs d'options
            foreach (System.Reflection.PropertyInfo item in _optionType.GetProperties())
                item.SetValue(_getOptions, item.GetValue(_options, null), null);

            form.bsOptions.DataSource = _options;
            CreateProjectCode();

            if (Param.GestionNormeEN1090)
            {
                form.btnConfig.Visible = _options.ExecutionClass == 1;
                form.chbStockDispoClassExe.Enabled = _options.ExecutionClass == 1;
            }
            else
            {
                _options.ExecutionClass = 0;
                form.lblClassExe.Visible = false;
                form.chbExecutionClass.Visible = false;
                form.lblStockDispoClassExe.Visible = false;
                form.chbStockDispoClassExe.Visible = false;
                form.btnConfig.Visible = false;
            }

            if (!Param.Contract)
            {
                _options.Contract = 0;
                form.lblApproContract.Visible = false;
                form.chbApproContract.Visible = false;
                form.lblOrderContract.Visible = false;
                form.chbOrderContract.Visible = false;
            }

            if (_options.Server.EmptySiNull() != string.Empty && _options.Database.EmptySiNull() != string.Empty)
            {
                // Only reached when both Server and Database are non-empty. The stored version
                // parameter is overwritten and saved whenever it differs from what GetBddInfo
                // reports. If no parameter row exists, bddRow stays null and the plate-nesting
                // picture is hidden.
                NormeLin.Base.Param.Param_Table bddParam = NormeLin.Base.Param.Param_Factory.GetParam(CurrentCompany.ID, LiaisonStock_Factory._PARAM_ID_VERSION_BDD);
                NormeLin.Base.Param.Param_Row bddRow = null;
                if (bddParam.Count > 0)
                {
                    bddRow = bddParam[0];
                    int bddVersion = LiaisonStock_Factory.GetBddInfo();
                    if (bddRow.PRM_C.ToInt32(0) != bddVersion)
                    {
                        bddRow.PRM_C = bddVersion;
                        bddParam.FactorySave(true);
                    }
                }
                form.pbPlateNesting.Visible = ModuleManager.Manager.HaveModule(Features.PlateNesting) && bddRow != null && bddRow.PRM_C.ToInt32(0) >= 65;
            }

            // Command dataImport visible
            form.btnDataImport.Visible = ModuleManager.Manager.HaveModule(Features.SuppliesManagement);
            // Read with default 0, so a missing parameter means the checkbox starts checked.
            qsProfile = Convert.ToInt32(NormeLin.Base.Param.Param_Factory.ValeurParam(LiaisonStock_Factory._PARAM_ID_TYP_TRI_PROFILE, 0));
    }
        #endregion

        #region Override
        /// <summary>
        /// Translates the window title before the base class runs its own translation.
        /// </summary>
        protected override void Trad()
        {
            Form.Text = Traduction.TradWord(Form.Text);
            base.Trad();
        }
        /// <summary>
        /// Each handler attached here is detached in UnhandleEvents. Removing with a new delegate
        /// works because delegates compare equal by target and method.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            form.btnCancel.Click += new EventHandler(btnCancel_Click);
            form.btnConfig.Click += new EventHandler(btnConfig_Click);
            form.cbProjectCode.SelectedIndexChanged += new EventHandler(cbProjectCode_SelectedIndexChanged);
            form.btnOk.Click += new EventHandler(btnOk_Click);
            Form.KeyDown += new KeyEventHandler(formOptions_KeyDown);
            form.btnCorrespo.Click += new System.EventHandler(btnCorrespo_Click);
            form.btnDataImport.Click += new EventHandler(btnDataImport_Click);
            form.chbExecutionClass.CheckedChanged += new EventHandler(chbExecutionClass_CheckedChanged);
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            form.btnCorrespo.Click -= new System.EventHandler(btnCorrespo_Click);
            Form.KeyDown -= new KeyEventHandler(formOptions_KeyDown);
            form.chbExecutionClass.CheckedChanged -= new EventHandler(chbExecutionClass_CheckedChanged);
            form.btnCancel.Click -= new EventHandler(btnCancel_Click);
            form.btnDataImport.Click -= new EventHandler(btnDataImport_Click);
            form.cbProjectCode.SelectedIndexChanged -= new EventHandler(cbProjectCode_SelectedIndexChanged);
            form.btnOk.Click -= new EventHandler(btnOk_Click);
            form.btnConfig.Click -= new EventHandler(btnConfig_Click);
        }

        /// <summary>
        /// Read-only mode is applied here rather than in the constructor, so it covers the controls
        /// in their loaded state.
        /// </summary>
        protected override void OnLoaded()
        {
            base.OnLoaded();

            SetReadOnly(_ReadOnly);
            // Initialisation de l'unité de quantité
            form.chbQteUnit.Checked = qsProfile == 0;
        }
        #endregion
        #region Events

        /// <summary>
        /// Escape cancels and closes the form without running any of the OK tests.
        /// </summary>
        void formOptions_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
            {
                Form.DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        /// <summary>
        /// Runs the tests in order: connection, execution class, stock project, then reservation
        /// for other projects. Each failing test shows its own message and leaves the dialog open.
        /// If the checkbox and qsProfile disagree, the flag is flipped and saved. For example,
        /// qsProfile 0 with the box unchecked becomes 1. Only then is the result set to OK.
        /// </summary>
        void btnOk_Click(object sender, EventArgs e)
        {
            if (TestConnexion())
            {
                if (TestExecutionClass())
                {
                    if (TestPorjetAffaire())
                    {
                        if (TestReservOtherProject())
                        {
                            if (form.chbQteUnit.Checked && qsProfile == 1 || !form.chbQteUnit.Checked && qsProfile == 0)
                            {
                                qsProfile = qsProfile == 0 ? 1 : 0;
                                Param_Factory.UpdateParam(LiaisonStock_Factory._PARAM_ID_TYP_TRI_PROFILE, qsProfile);
                            }
                            form.DialogResult = DialogResult.OK;
                        }
                    }
                }
            }
        }

        void btnCancel_Click(object sender, EventArgs e)
        {
            form.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Opens the correspondence editor against the MySQL database described by the current
        /// options. It only does so after TestConnexion passes, and it sets the MySQL configuration
        /// before loading the table.
        /// </summary>
        void btnCorrespo_Click(object sender, EventArgs e)
        {
            Correspo_Table tmpTable = null;

            if (TestConnexion())
            {
                MySQLConnexionManager.MySQLConfig = new MySQLConfig(_options.Server, _options.Database, _options.User, _options.PasswordNonCrypte, _options.Port);

                tmpTable = Correspo_Factory.GetAll();

                // Pour forcer le nom du champ Code
                tmpTable.GetTable().Columns[LiaisonStock_Factory.fieldCodeSpc].AllowDBNull = true;
                tmpTable.GetTable().Columns[LiaisonStock_Factory.fieldCodeStock].AllowDBNull = true;

                // Mise à jour
                if (tmpTable.GetTable().Columns.Contains(LiaisonStock_Factory.fielPrfNam) && tmpTable.Count > 0)
                {
                    Correspo_Row row = tmpTable.GetFirst();
                    // Only acts when the first row has a PRF_ID but no PRFNAM. The profile and
                    // material tables are attached, each row's PRF_ID and MAT_ID are assigned back
                    // to themselves, and the table is saved.
                    if (row.PRF_ID != DBNull.Value && row.PRFNAM == DBNull.Value)
                    {
                        tmpTable.ProfileTable = NormeLin.Base.Profile.Profile_Factory.GetAll();
                        tmpTable.MaterialTable = NormeLin.Base.Material.Material_Factory.GetAll();

                        foreach (Correspo_Row item in tmpTable)
                        {
                            item.PRF_ID = item.PRF_ID;
                            item.MAT_ID = item.MAT_ID;
                        }

                        Correspo_Factory.Save(tmpTable);
                    }
                }

                // The encoder is built from the options' code page before the editor opens.
                LiaisonStock_Factory.Encoder = new ValvoNia.Base.Tools.ImportEncoder(_options.CodePage);
                // Affichage écran
                using (FormCorrespoManager frmRe = new FormCorrespoManager(tmpTable, NormeLin.Base.Profile.Profile_Factory.GetAll(), NormeLin.Base.Material.Material_Factory.GetAll()
                    , NormeLin.Base.Treatment.Treatment_Factory.GetAll(), _options.ExecutionClass == 1, CorrespoMode.Update))
                {
                    frmRe.Load();

                    // The table is saved only when the editor closes with OK; cancelling discards
                    // the edits held in tmpTable.
                    if (frmRe.ShowDialog() == DialogResult.OK)
                    {
                        Correspo_Factory.Save(tmpTable);
                    }
                }
            }
        }

        /// <summary>
        /// The data import window receives the same options instance and opens only after the
        /// connection test passes.
        /// </summary>
        void btnDataImport_Click(object sender, EventArgs e)
        {
            if (TestConnexion())
            {
                using (FormDataImportManager frm = new FormDataImportManager(_options))
                {
                    frm.Load();
                    frm.ShowDialog();
                }
            }
        }
        void btnConfig_Click(object sender, EventArgs e)
        {
            // The execution-class list is written back to the options only when the selection
            // dialog returns OK.
            using (FormSelectExecutionClassManager frm = new FormSelectExecutionClassManager(_options.GetClassExecutionList()))
            {
                frm.Load();

                if (frm.ShowDialog() == DialogResult.OK)
                    _options.SetClassExecutionList(frm.BradavanExeClass);
            }
        }

        /// <summary>
        /// Gérer la visibilité du bouton de configuration.
        /// </summary>
        void chbExecutionClass_CheckedChanged(object sender, EventArgs e)
        {
            form.btnConfig.Visible = form.chbExecutionClass.Checked;
            form.chbStockDispoClassExe.Enabled = form.chbExecutionClass.Checked;
        }
        #endregion

        #region Utils
        /// <summary>
        /// Test de connexion
        /// </summary>
        /// <returns></returns>
        bool TestConnexion()
        {
            // Every property is checked for null or blank text, and any such value shows the
            // warning and returns false. The loop stops at the first property that compares
            // unequal to the snapshot, so later properties are not checked. If none differs,
            // result stays false and the method returns true without running the scripts.
            bool result = false;

            foreach (System.Reflection.PropertyInfo item in _optionType.GetProperties())
            {
                if (item.GetValue(_options, null) == null)
                {
                    ElnoRa.MessageBox.Show(Traduction.TradWord("Test connexion données incohérentes"), "", SP_Message_Image.Warning);
                    return false;
                }

                if (item.GetValue(_options, null).ToString().Trim() == string.Empty)
                {
                    ElnoRa.MessageBox.Show(Traduction.TradWord("Test connexion données incohérentes"), "", SP_Message_Image.Warning);
                    return false;
                }

                result = item.GetValue(_options, null) != item.GetValue(_getOptions, null) ? true : false;
                if (result)
                    break;
            }

            if (result)
            {
                try
                {
                    // The first script is parameterized with the stock server name. The second
                    // embeds the server, database, user, port and password through
                    // EscapeSqlLiteral. The third uses the server name again. All three run on the
                    // PlmMain connection, and the MySQL connection is closed afterwards.
                    string sQScript = _SQL_SCRIPT1_LINE1 + Environment.NewLine;
                    sQScript += _SQL_SCRIPT1_LINE2;
                    System.Data.Common.DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sQScript);
                    ConnexionManager.PlmMain.AddParameter(cmd, _SQL_PARAM_SERVER_NAME, System.Data.DbType.String, BranoLiaConstante.ServerBranoLiaName);
                    cmd.ExecuteNonQuery();

                    sQScript = _SQL_SCRIPT2_LINE1 + Environment.NewLine;
                    sQScript += _SQL_SCRIPT2_NAME_START + BranoLiaConstante.ServerBranoLiaName + _SQL_SCRIPT2_NAME_END + Environment.NewLine;
                    sQScript += _SQL_SCRIPT2_LINE3 + Environment.NewLine;
                    sQScript += _SQL_SCRIPT2_LINE4 + Environment.NewLine;
                    sQScript += _SQL_SCRIPT2_LINE5 + Environment.NewLine;
                    sQScript += _SQL_SERVER_START + EscapeSqlLiteral(_options.Server) + _SQL_VALUE_END + Environment.NewLine;
                    sQScript += _SQL_DATABASE_START + EscapeSqlLiteral(_options.Database) + _SQL_VALUE_END + Environment.NewLine;
                    sQScript += _SQL_USER_START + EscapeSqlLiteral(_options.User) + _SQL_VALUE_END + Environment.NewLine;
                    sQScript += _SQL_PORT_START + EscapeSqlLiteral(_options.Port) + _SQL_VALUE_END + Environment.NewLine;
                    sQScript += _SQL_PASSWORD_START + EscapeSqlLiteral(_options.PasswordNonCrypte) + _SQL_VALUE_END + Environment.NewLine;
                    sQScript += _SQL_SCRIPT2_END;
                    cmd = ConnexionManager.PlmMain.GetCommand(sQScript);
                    cmd.ExecuteNonQuery();

                    sQScript = _SQL_SCRIPT3_START + BranoLiaConstante.ServerBranoLiaName + _SQL_SCRIPT3_END;
                    cmd = ConnexionManager.PlmMain.GetCommand(sQScript);
                    cmd.ExecuteNonQuery();
                    NormeLin.MySQL.MySQLConnexionManager.CloseConnection();
                }
                catch (Exception ex)
                {
                    // Any failure in the three scripts is logged and shown with the exception
                    // message, and the dialog stays open.
                    Log.WriteLog(ex, "Test connexion", "", false);
                    ElnoRa.MessageBox.Show(Traduction.TradWord("Test connexion données incohérentes"), "", SP_Message_Image.Warning, ex.Message, null);
                    return false;
                }
            }


            return true;
        }

        /// <summary>
        /// Test ressource visibilité par classe exécution
        /// condition sur la licence et la table.
        /// </summary>
        /// <returns></returns>
        bool TestExecutionClass()
        {
            // With ExecutionClass at 1 and the execution-class list unavailable, the option is
            // reset to 0 before returning false. A second OK click therefore passes this test.
            bool result = true;

            if (_options.ExecutionClass == 1)
            {
                if (!LiaisonStock_Factory.ClasseExecutionAvailable())
                {
                    ElnoRa.MessageBox.Show(Traduction.TradWord("liste classes d'exécution non initialisée")
                            , "", SP_Message_Image.Warning);
                    _options.ExecutionClass = 0;
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Test projet stock avec les affaires
        /// </summary>
        /// <returns></returns>
        bool TestPorjetAffaire()
        {
            // An empty ProjectStock skips the check. Otherwise the MySQL configuration is
            // refreshed from the options before the project is looked up among the open projects.
            bool valide = true;

            if (_options.ProjectStock != String.Empty)
            {
                NormeLin.MySQL.MySQLConnexionManager.MySQLConfig = new MySQLConfig(_options.Server, _options.Database, _options.User, _options.PasswordNonCrypte, _options.Port);
                valide = LiaisonStock_Factory.TestAffaire(_options.ProjectStock);

                if (!valide)
                {
                    ElnoRa.MessageBox.Show(Traduction.TradWord("Projet stock ne fait pas partie des affaires ouvertes")
                        , "", SP_Message_Image.Warning);
                }
            }

            return valide;
        }

        /// <summary>
        /// Test si l'on a la ressource et clecteur activé pour les stocks réservés null car d'autre projet.
        /// </summary>
        bool TestReservOtherProject()
        {
            // A ReservotherProject of 0 always passes. Any other value requires the availability
            // check to succeed.
            bool result = false;

            if (_options.ReservotherProject == 0)
                result = true;
            else
            {
                result = LiaisonStock_Factory.ReservOtherProjectAvailable();
                if (!result)
                {
                    ElnoRa.MessageBox.Show(Traduction.TradWord("ressource 'Réserv_Autre_Proj' non initialisée ou désactivée")
                            , "", SP_Message_Image.Warning);
                }
            }

            return result;
        }

        /// <summary>
        /// Locks the main panel's controls through the read-only manager and disables OK. Cancel
        /// and Escape still close the dialog.
        /// </summary>
        public void SetReadOnly(bool value)
        {
            _readOnlyManager.ReadOnly = value;
            base.Form.btnOk.Enabled = !value;
        }

        /// <summary>
        /// Null becomes an empty string; otherwise each single quote is doubled, so a'b becomes
        /// a''b.
        /// </summary>
        private static string EscapeSqlLiteral(object value)
        {
            return value == null ? string.Empty : value.ToString().Replace("'", "''");
        }
        #endregion

        void cbProjectCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            CreateProjectCode();
        }

        /// <summary>
        /// Shows the separator label and text box only when TypProjectCode is above 1. For example,
        /// 1 hides them and 2 shows them. It runs once in the constructor and again on each
        /// project-code selection change.
        /// </summary>
        void CreateProjectCode()
        {
            form.lblSeparatorProjectCode.Visible = _options.TypProjectCode > 1;
            form.tbSepProjectCode.Visible = _options.TypProjectCode > 1;
        }

    }
}
