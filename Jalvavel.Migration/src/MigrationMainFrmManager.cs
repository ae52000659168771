/*
 * Runs a step-by-step migration wizard. It checks a base folder and a data folder for known
 * .DORREVIK files, checks the database connection, lets the user tick what to migrate in a tree,
 * then runs the chosen migrations on a BackgroundWorker. The folder checks decide which tree nodes
 * are visible, and the tree's check handler cascades ticks to parents and gates the Next button.
 * The elements page's Next handler writes a summary, counts the work items and starts the worker
 * with both paths. The worker sets the current user, runs each checked step in a fixed order, logs
 * through Invoke and reports progress; the completion handler then enables Finish or closes the
 * form.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.AdvTree;

using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Users;
using NormeLin.Base.Company;
using ValvoNia.Base;
using Directory = System.IO.Directory;
using Jalvavel.Btrieve.Base;

namespace Jalvavel.Migration
{
    /// <summary>
    /// Holds the wizard state the handlers share: whether each folder passed its check, the tree
    /// tick count, the company id read when leaving the folder page (-1 when none), and the summary
    /// line count that DoWork uses as the divisor for progress.
    /// </summary>
    public class MigrationMainFrmManager : Jalvavel.Forms.FormManager<MigrationMainFrm>
    {
        #region Private
        #region bools
        /// <summary>
        /// bool is folder base contain data
        /// </summary>
        private bool isBaseFolderOk;
        /// <summary>
        /// bool is folder data is ok
        /// </summary>
        private bool isDataFolderOk;
        #endregion

        #region int selected
        /// <summary>
        /// count of selected nodes
        /// </summary>
        private int nodeSelected;
        /// <summary>
        /// id of the selected company
        /// </summary>
        private int companySelected;
        /// <summary>
        /// count operation items
        /// </summary>
        private int processItemsCount;
        #endregion

        /// <summary>
        /// Matches appendText, so the worker thread can hand a string to Control.Invoke, which runs
        /// it on the thread that owns tbLog.
        /// </summary>
        private delegate void TextAppender(string text);

        /// <summary>
        /// Starts with no company chosen, no check images and every Next button disabled except the
        /// home page's, so each later page must pass its own check before the user can go on.
        /// </summary>
        public MigrationMainFrmManager()
        {
            // -1 is the value every company-dependent worker step tests to mean no company; it
            // stays so until Next is pressed on the folder page.
            companySelected = -1;
            form.pbBaseFolderOk.Image = null;
            form.pbDataBaseOk.Image = null;
            form.pbCompanyOk.Image = null;
            // Only the home page can be left at once. The folder, database and elements pages
            // enable Next from their own checks, and Finish is enabled in
            // bgwProcess_RunWorkerCompleted.
            form.wpHome.NextButtonEnabled = eWizardButtonState.True;
            form.wpBaseFolder.NextButtonEnabled = eWizardButtonState.False;
            form.wpDataBase.NextButtonEnabled = eWizardButtonState.False;
            form.wpElements.NextButtonEnabled = eWizardButtonState.False;
            form.wpProcess.FinishButtonEnabled = eWizardButtonState.False;
            ValvoNia.Base.Configuration.LocalSettingsHelper.LoadFile(null);
        }

        /// <summary>
        /// Checks the base folder for the known .DORREVIK files and, in the same pass, shows or hides
        /// the tree nodes each file supports. Every node is hidden first, so picking a different
        /// folder never leaves stale nodes visible. Returns true if at least one kind of data can
        /// be migrated.
        /// </summary>
        private bool isBaseFolderContain(string folder)
        {
            // A missing folder returns false before any node or image is touched, so the nodes
            // keep whatever visibility the previous check left.
            if (!Directory.Exists(folder))
                return false;
            bool bResult = true;
            // GetFiles is called with no pattern so that names such as MAT.DORREVIK.OLD, which do not
            // end in .DORREVIK, are also seen.
            string[] files = Directory.GetFiles(folder);
            List<string> fileList = new List<string>(files.Length);
            foreach (string file in files)
            {
                // Names are upper-cased so that the Contains tests below match whatever case the
                // files have on disk; for example mat.dorrevik.old becomes MAT.DORREVIK.OLD.
                fileList.Add(Path.GetFileName(file).ToUpper());
            }
            bResult = false;
            form.nodeProfilGroup.ExpandVisibility = eNodeExpandVisibility.Hidden;
            form.nodeTooling.ExpandVisibility = eNodeExpandVisibility.Hidden;
            form.nodeProfilGroup.Visible = false;
            form.nodeTooling.Visible = false;
            form.nodeStandardTooling.Visible = false;


            // Tooling needs MAT.DORREVIK.OLD. Profile groups also need DOSSIER.DORREVIK, CLI.DORREVIK and CO.DORREVIK,
            // and standard tooling also needs BM.DORREVIK. Each child is shown only when its parent is,
            // which matches the cascade in tvElements_AfterCheck.
            if (fileList.Contains("MAT.DORREVIK.OLD"))
            {
                form.nodeTooling.Visible = true;
                if (fileList.Contains("DOSSIER.DORREVIK") &&
                    fileList.Contains("CLI.DORREVIK") &&
                    fileList.Contains("CO.DORREVIK"))
                {
                    form.nodeProfilGroup.Visible = true;
                    form.nodeTooling.ExpandVisibility = eNodeExpandVisibility.Visible;
                    if (fileList.Contains("BM.DORREVIK"))
                    {
                        form.nodeStandardTooling.Visible = true;
                        form.nodeProfilGroup.ExpandVisibility = eNodeExpandVisibility.Visible;
                    }
                }
                // bResult is set as soon as MAT.DORREVIK.OLD exists, so tooling alone is enough
                // for the folder to pass even without the profile group files.
                bResult = true;
            }
            // Standard flats, treatments and paintings each depend on a single file and are
            // independent of the tooling chain; each sets bResult on its own, so any one of them
            // is enough to pass.
            form.nodeStandardFlats.Visible = false;
            if (fileList.Contains("FFSTD.DORREVIK"))
            {
                form.nodeStandardFlats.Visible = true;
                bResult = true;
            }
            form.nodeTreatment.Visible = false;
            if (fileList.Contains("OPER.DORREVIK"))
            {
                form.nodeTreatment.Visible = true;
                bResult = true;
            }
            form.nodePainting.Visible = false;
            if (fileList.Contains("PEINT.DORREVIK"))
            {
                form.nodePainting.Visible = true;
                bResult = true;
            }


            // Profile and material follow the same pattern: the main file shows the node, and the
            // matching _5 file also shows the strict child and the expand arrow.
            form.nodeProfil.Visible = false;
            form.nodeProfil.ExpandVisibility = eNodeExpandVisibility.Hidden;
            form.nodeProfilStrict.Visible = false;
            if (fileList.Contains("PROFIL.DORREVIK"))
            {
                form.nodeProfil.Visible = true;
                // The strict profile option appears only when both PROFIL.DORREVIK and PROFIL_5.DORREVIK are
                // present.
                if (fileList.Contains("PROFIL_5.DORREVIK"))
                {
                    form.nodeProfil.ExpandVisibility = eNodeExpandVisibility.Visible;
                    form.nodeProfilStrict.Visible = true;
                }
                bResult = true;
            }
            // Names are compared whole, so MAT.DORREVIK here is a different file from the
            // MAT.DORREVIK.OLD that tooling needs, and either can be present without the other.
            form.nodeMaterial.Visible = false;
            form.nodeMaterial.ExpandVisibility = eNodeExpandVisibility.Hidden;
            form.nodeStrictMaterial.Visible = false;
            if (fileList.Contains("MAT.DORREVIK"))
            {
                form.nodeMaterial.Visible = true;
                if (fileList.Contains("MAT_5.DORREVIK"))
                {
                    form.nodeMaterial.ExpandVisibility = eNodeExpandVisibility.Visible;
                    form.nodeStrictMaterial.Visible = true;
                }
                bResult = true;
            }
            // Image 0 of imageList1 is the image each pb...Ok box shows when its check passes; it
            // is cleared when nothing usable was found.
            if (bResult)
            {
                form.pbBaseFolderOk.Image = form.imageList1.Images[0];
                return true;
            }
            form.pbBaseFolderOk.Image = null;
            return false;

        }
        /// <summary>
        /// verifie que la donnée remontée exite dans le dossier passé en paramètre
        /// </summary>
        /// <param name="folder"></param>
        private bool isDataFolderContain(string folder)
        {
            // Looks for FER.DORREVIK and PCA.DORREVIK and shows nodeRemonte and nodePoint to
            // match, returning true if either one exists.
            int i = 0;
            bool isFeedback = false;
            bool isPoint = false;

            // A missing or empty path returns false before the nodes are changed, so nodeRemonte
            // and nodePoint keep their earlier visibility.
            if (!Directory.Exists(folder))
                return false;

            DirectoryInfo dir = new DirectoryInfo(folder);
            if (dir.Exists)
            {
                // Unlike the base check, this one filters with *.DORREVIK and compares each name
                // through ToUpperInvariant; the loop stops as soon as both files have been seen,
                // so the rest of the folder is not scanned.
                FileInfo[] files = dir.GetFiles("*.DORREVIK");
                while (i < files.Length)
                {
                    FileInfo file = files[i];

                    if (!isFeedback)
                    {
                        if (file.Name.ToUpperInvariant() == "FER.DORREVIK")
                        {
                            isFeedback = true;
                        }
                    }

                    if (!isPoint)
                    {
                        if (file.Name.ToUpperInvariant() == "PCA.DORREVIK")
                        {
                            isPoint = true;
                        }
                    }
                    // The & on two bools evaluates both sides and is true only when both files
                    // have been found.
                    if (isFeedback & isPoint)
                        break;
                    i++;
                }
            }
            // Each file drives its own node, so a folder with only FER.DORREVIK shows the feedback
            // node and hides the point node.
            if (isFeedback)
            {
                form.nodeRemonte.Visible = true;
                form.nodeRemonte.ExpandVisibility = eNodeExpandVisibility.Visible;

            }
            else
            {
                form.nodeRemonte.Visible = false;
                form.nodeRemonte.ExpandVisibility = eNodeExpandVisibility.Hidden;

            }
            if (isPoint)
            {
                form.nodePoint.Visible = true;
                form.nodePoint.ExpandVisibility = eNodeExpandVisibility.Visible;

            }
            else
            {
                form.nodePoint.Visible = false;
                form.nodePoint.ExpandVisibility = eNodeExpandVisibility.Hidden;

            }
            // Either file alone is enough for the data folder to pass; for example PCA.DORREVIK
            // alone returns true and sets the check image.
            if (isFeedback | isPoint)
            {
                form.pbDataFolderOk.Image = form.imageList1.Images[0];
                return true;
            }
            form.pbDataFolderOk.Image = null;
            return false;
        }
        /// <summary>
        /// verifie que les dossiers base et data son bien présent
        /// </summary>
        private void checkTest()
        {
            // Next is enabled when at least one folder passed; for example isBaseFolderOk false
            // and isDataFolderOk true still enables it. The company is not checked here; it is
            // read on Next and tested in the worker.
            if (!isBaseFolderOk && !isDataFolderOk)
            {
                form.wpBaseFolder.NextButtonEnabled = eWizardButtonState.False;
            }
            else
            {
                form.wpBaseFolder.NextButtonEnabled = eWizardButtonState.True;
            }

        }
        /// <summary>
        /// Demande d'annuler l'operation
        /// </summary>
        /// <returns>réponse choisie par l'utilisateur</returns>
        private bool cancelRequested()
        {
            bool bResult;
            // OK confirms closing. Cancel, or closing the box, returns false and the wizard stays
            // open.
            DialogResult rslt = MessageBox.Show(Jalvavel.Migration.Properties.Resources.confirmClose,
                "",
                MessageBoxButtons.OKCancel);
            if (rslt == DialogResult.OK)
            {
                bResult = true;
                return bResult;
            }
            else
            {
                bResult = false;
                return bResult;
            }
        }
        #region HandleEvents
        private void cbSelectCompany_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                // HandleEvents attaches this handler to SelectedIndexChanged. Convert.ToInt32
                // throws on a value that is not numeric, and the catch then clears the image. Both
                // 0 and -1 count as no company. The image is feedback only, because
                // companySelected is set in wpBaseFolder_NextButtonClick.
                if (form.cbSelectCompany.SelectedValue != null &&
                    Convert.ToInt32(form.cbSelectCompany.SelectedValue) != -1 &&
                    Convert.ToInt32(form.cbSelectCompany.SelectedValue) != 0)
                {
                    form.pbCompanyOk.Image = form.imageList1.Images[0];
                }
                else
                {
                    form.pbCompanyOk.Image = null;
                }
            }
            catch
            {
                form.pbCompanyOk.Image = null;
            }

        }
        /// <summary>
        /// Récupere lélément a migrer selon l'utilisateur
        /// </summary>
        private void tvElements_AfterCheck(object sender, AdvTreeCellEventArgs e)
        {
            // The count is rebuilt from zero on every check change, so unchecking a node lowers it
            // without separate bookkeeping.
            nodeSelected = 0;
            // A ticked child forces its parent on: strict material sets material, strict profile
            // sets profile, standard tooling sets profile groups, and profile groups set tooling.
            // Standard tooling is tested before profile groups, so one tick on it reaches tooling
            // in the same pass. Unchecking a parent while its child stays ticked is undone here.
            if (form.nodeStrictMaterial.Checked)
            {
                form.nodeMaterial.Checked = true;
                nodeSelected++;
            }
            if (form.nodeProfilStrict.Checked)
            {
                form.nodeProfil.Checked = true;
                nodeSelected++;
            }
            if (form.nodeStandardTooling.Checked)
            {
                form.nodeProfilGroup.Checked = true;
                nodeSelected++;
            }
            if (form.nodeProfilGroup.Checked)
            {
                form.nodeTooling.Checked = true;
                nodeSelected++;
            }
            if (form.nodeTooling.Checked)
            {
                nodeSelected++;
            }
            if (form.nodeProfil.Checked)
            {
                nodeSelected++;
            }
            if (form.nodePainting.Checked)
            {
                nodeSelected++;
            }
            if (form.nodeTreatment.Checked)
            {
                nodeSelected++;
            }
            if (form.nodeMaterial.Checked)
            {
                nodeSelected++;
            }
            if (form.nodeStandardFlats.Checked)
            {
                nodeSelected++;
            }
            // The from-date children work the same way for feedback and pointing: ticking one also
            // ticks its parent.
            if (form.nodeRemonteFromDate.Checked)
            {
                form.nodeRemonte.Checked = true;
                nodeSelected++;
            }
            if (form.nodeRemonte.Checked)
            {
                nodeSelected++;
            }
            if (form.nodePointFromDate.Checked)
            {
                form.nodePoint.Checked = true;
                nodeSelected++;
            }
            if (form.nodePoint.Checked)
            {
                nodeSelected++;
            }

            // Only whether the count is above zero matters. For example, ticking just strict
            // material counts 2, the child and the forced parent, and enables Next.
            if (nodeSelected > 0)
            {
                form.wpElements.NextButtonEnabled = eWizardButtonState.True;
            }
            else
            {
                form.wpElements.NextButtonEnabled = eWizardButtonState.False;
            }
        }
        private void tbBasePath_ButtonCustomClick(object sender, EventArgs e)
        {
            // The dialog starts on the typed path only when that folder still exists; otherwise
            // SelectedPath keeps its previous value.
            if (!String.IsNullOrEmpty(form.tbBasePath.Text) && Directory.Exists(form.tbBasePath.Text))
            {
                form.fbdBasePath.SelectedPath = form.tbBasePath.Text;
            }
            // Only an OK result updates the path and reruns the check; cancelling the dialog
            // leaves the path, flag and nodes unchanged.
            if (form.fbdBasePath.ShowDialog() == DialogResult.OK)
            {
                form.tbBasePath.Text = form.fbdBasePath.SelectedPath;
                // The flag is stored before checkTest because checkTest reads both flags.
                isBaseFolderOk = isBaseFolderContain(form.tbBasePath.Text);
                checkTest();
            }
        }
        /// <summary>
        /// Same steps as the base path button, but for the data folder and isDataFolderContain.
        /// </summary>
        private void tbDataPath_ButtonCustomClick(object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(form.tbDataPath.Text) && Directory.Exists(form.tbDataPath.Text))
            {
                form.fbdDataPath.SelectedPath = form.tbDataPath.Text;
            }
            if (form.fbdDataPath.ShowDialog() == DialogResult.OK)
            {
                form.tbDataPath.Text = form.fbdDataPath.SelectedPath;
                isDataFolderOk = isDataFolderContain(form.tbDataPath.Text);
                checkTest();
            }
        }
        private void tbLog_TextChanged(object sender, EventArgs e)
        {
            // Moving the caret to the end and scrolling keeps the latest text in view after each
            // append, including those made from the worker through Invoke.
            form.tbLog.SelectionLength = 0;
            form.tbLog.SelectionStart = form.tbLog.Text.Length;
            form.tbLog.ScrollToCaret();
        }
        private void wpHome_CancelButtonClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The CancelEventArgs is left unchanged; the wizard is closed directly through Close
            // once the user confirms.
            if (cancelRequested())
            {
                Close();
            }
        }
        private void wpDataBase_CancelButtonClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Same confirm-then-close step as the other pages' Cancel handlers.
            if (cancelRequested())
            {
                Close();
            }
        }

        private void wpDataBase_BeforePageDisplayed(object sender, WizardCancelPageChangeEventArgs e)
        {
            // NewDecrypt is called only when Crypted is set, and always before the server and
            // database names are read for display.
            if (Variables.RootParameters.Crypted)
            {
                Variables.RootParameters.NewDecrypt();
            }
            string server = Variables.RootParameters.ServerName;
            string database = Variables.RootParameters.DatabaseName;
            form.tbServerName.Text = server;
            form.tbDataBase.Text = database;

            // Runs each time the page is about to show, so going back and forward retries the
            // connection. Success shows the check image and enables Next. Any exception clears the
            // image, disables Next and shows a message, so the user cannot go on without a
            // connection.
            try
            {
                ConnexionManager.PlmMain.GetOpenConnection();
                form.pbDataBaseOk.Image = form.imageList1.Images[0];
                form.wpDataBase.NextButtonEnabled = eWizardButtonState.True;
                return;
            }
            catch
            {
                form.pbDataBaseOk.Image = null;
                form.wpDataBase.NextButtonEnabled = eWizardButtonState.False;
                MessageBox.Show(Jalvavel.Migration.Properties.Resources.serverConnectionOpenedManual);
                return;
            }
        }
        private void wpBaseFolder_CancelButtonClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (cancelRequested())
            {
                Close();
            }
        }
        private void wpBaseFolder_BeforePageDisplayed(object sender, WizardCancelPageChangeEventArgs e)
        {
            // The company list is reloaded from Company_Factory and bound as the combo's data
            // source every time this page is shown.
            Company_Table tbCompany = Company_Factory.GetAll();
            form.cbSelectCompany.DataSource = tbCompany;

            // A default folder is filled in only when the box is empty and that folder exists, so
            // a path the user already chose survives a return to this page.
            if (String.IsNullOrEmpty(form.tbDataPath.Text))
            {
                if (Directory.Exists(@"C:\Program Files\SynchroPLM\BATCHS"))
                {
                    form.tbDataPath.Text = @"C:\Program Files\SynchroPLM\BATCHS";
                }
            }
            if (String.IsNullOrEmpty(form.tbBasePath.Text))
            {
                if (Directory.Exists(@"C:\Program Files\SynchroPLM\BACKUP"))
                {
                    form.tbBasePath.Text = @"C:\Program Files\SynchroPLM\BACKUP";
                }
            }
            // Both checks run each time the page shows, even with unchanged paths, so the tree
            // nodes and Next reflect the folders as they are now; checkTest comes last because it
            // reads both flags.
            isDataFolderOk = isDataFolderContain(form.tbDataPath.Text);
            isBaseFolderOk = isBaseFolderContain(form.tbBasePath.Text);
            checkTest();


        }

        private void wpBaseFolder_NextButtonClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The company is read only when the list has items. With an empty list it stays -1,
            // which makes the worker skip standard flats and tooling, and log noCompany for
            // feedback and pointing.
            if (form.cbSelectCompany.Items.Count > 0)
            {
                companySelected = Convert.ToInt32(form.cbSelectCompany.SelectedValue.ToString());
            }
            else
            {
                companySelected = -1;
            }

        }
        /// <summary>
        /// A la sortie du choix des éléments a migrer
        /// crée le message de résumé
        /// </summary>
        private void wpElements_NextButtonClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // processItemsCount counts each summary line written below, and the worker divides by
            // it to turn finished steps into a percentage.
            processItemsCount = 0;
            // Back is disabled on the process page because the worker is started at the end of
            // this handler.
            form.wpProcess.BackButtonEnabled = eWizardButtonState.False;
            form.tbLog.Text = "";
            form.tbLog.AppendText(Jalvavel.Migration.Properties.Resources.selectedElements);
            form.tbLog.AppendText(Environment.NewLine);
            if (form.nodeStandardFlats.Checked)
            {
                form.tbLog.AppendText(Jalvavel.Migration.Properties.Resources.standardElements);
                form.tbLog.AppendText(Environment.NewLine);
                processItemsCount++;
            }
            if (form.nodeMaterial.Checked)
            {
                form.tbLog.AppendText(Jalvavel.Migration.Properties.Resources.materialsElements);
                form.tbLog.AppendText(Environment.NewLine);
                processItemsCount++;
            }
            if (form.nodeStrictMaterial.Checked)
            {
                form.tbLog.AppendText(Jalvavel.Migration.Properties.Resources.strictMaterialsElements);
                form.tbLog.AppendText(Environment.NewLine);
                processItemsCount++;
            }
            if (form.nodeProfil.Checked)
            {
                form.tbLog.AppendText(Jalvavel.Migration.Properties.Resources.profilsElements);
                form.tbLog.AppendText(Environment.NewLine);
                processItemsCount++;
            }
            if (form.nodeProfilStrict.Checked)
            {
                form.tbLog.AppendText(Jalvavel.Migration.Properties.Resources.strictProfilsElements);
                form.tbLog.AppendText(Environment.NewLine);
                processItemsCount++;
            }
            if (form.nodePainting.Checked)
            {
                form.tbLog.AppendText(Jalvavel.Migration.Properties.Resources.paintingsElements);
                form.tbLog.AppendText(Environment.NewLine);
                processItemsCount++;
            }
            if (form.nodeTreatment.Checked)
            {
                form.tbLog.AppendText(Jalvavel.Migration.Properties.Resources.treatmentsElements);
                form.tbLog.AppendText(Environment.NewLine);
                processItemsCount++;
            }
            if (form.nodeTooling.Checked)
            {
                form.tbLog.AppendText(Jalvavel.Migration.Properties.Resources.toolingElements);
                form.tbLog.AppendText(Environment.NewLine);
                processItemsCount++;
            }
            if (form.nodeProfilGroup.Checked)
            {
                form.tbLog.AppendText(Jalvavel.Migration.Properties.Resources.groupProfilElements);
                form.tbLog.AppendText(Environment.NewLine);
                processItemsCount++;
            }
            if (form.nodeStandardTooling.Checked)
            {
                form.tbLog.AppendText(Jalvavel.Migration.Properties.Resources.stdToolingElements);
                form.tbLog.AppendText(Environment.NewLine);
                processItemsCount++;
            }
            if (form.nodeRemonte.Checked)
            {
                form.tbLog.AppendText(Jalvavel.Migration.Properties.Resources.feedbackElement);
                form.tbLog.AppendText(Environment.NewLine);
                processItemsCount++;
            }
            if (form.nodeRemonteFromDate.Checked)
            {
                form.tbLog.AppendText(
                        Jalvavel.Migration.Properties.Resources.fromDate +
                        form.dtiFeedbackStartDate.Value.ToString());
                form.tbLog.AppendText(Environment.NewLine);
                processItemsCount++;
            }
            if (form.nodePoint.Checked)
            {
                form.tbLog.AppendText(Jalvavel.Migration.Properties.Resources.pointageElement);
                form.tbLog.AppendText(Environment.NewLine);
                processItemsCount++;
            }
            if (form.nodePointFromDate.Checked)
            {
                form.tbLog.AppendText(
                        Jalvavel.Migration.Properties.Resources.fromDate +
                        form.dtiPointStartDate.Value.ToString());
                form.tbLog.AppendText(Environment.NewLine);
                processItemsCount++;
            }
            form.tbLog.AppendText(Environment.NewLine);
            // The bar runs from 0 to 100, the scale of the percentages DoWork reports.
            form.pbProcess.Minimum = 0;
            form.pbProcess.Maximum = 100;
            form.pbProcess.Value = 0;
            // The two paths go to the worker in base-then-data order, and bgwProcess_DoWork reads
            // them back by index. RunWorkerAsync throws if the worker is already busy.
            form.bgwProcess.RunWorkerAsync(new string[] { form.tbBasePath.Text, form.tbDataPath.Text });


        }
        #endregion

        /// <summary>
        /// Target of every TextAppender in the worker; it runs on the UI thread through
        /// tbLog.Invoke, and each append fires tbLog_TextChanged, which scrolls the log.
        /// </summary>
        private void appendText(string text)
        {

            form.tbLog.AppendText(text);
        }

        private void bgwProcess_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {

            TextAppender appendText = new TextAppender(this.appendText);
            // The argument is the array built in wpElements_NextButtonClick: index 0 is the base
            // folder and index 1 the data folder.
            string[] debut = e.Argument as string[];
            string basePath = debut[0];
            string dataPath = debut[1];


            Migration migration = new Migration();
            int nb_faits = 0;
            int nb_fails = 0;
            // creation de l'utilisateur migration
            Users_Table tbUserMigration = Users_Factory.GetByNam(StringTable.GetString(36335));
            // When no user with that name exists, one is built with name, login and USR_ACT "1"
            // and saved before use; an existing row is reused, so later runs work with the same
            // user.
            Users_Row rUserMigration = tbUserMigration.GetFirst();
            if (rUserMigration == null)
            {
                rUserMigration = new Users_Row(tbUserMigration.GetTable());
                rUserMigration.USR_NAM = StringTable.GetString(36335);
                rUserMigration.USR_LOG = StringTable.GetString(36335);
                rUserMigration.USR_VIS = StringTable.GetString(36300);
                rUserMigration.USR_ACT = "1";
                tbUserMigration.NewRow(rUserMigration);
                Users_Factory.Save(tbUserMigration);
            }
            // The migration user becomes the current user before any step runs; the multi-company
            // flag is true only when USR_MULTI_CPY reads "1".
            CurrentUser.SetUserCourant(Convert.ToInt32(rUserMigration.USR_ID.ToString()), rUserMigration.USR_NAM.ToString(), rUserMigration.USR_LOG.ToString(), rUserMigration.USR_MULTI_CPY.ToString() == "1");


            // pos counts the steps that report progress. Each one adds one and reports pos /
            // processItemsCount as a rounded percentage; for example 2 of 3 gives 66.67, which
            // rounds to 67.
            int pos = 0;
            if (form.nodeProfil.Checked)
            {
                // CancellationPending is tested only before each step starts, so a cancel waits
                // for the running step to end and then skips the remaining steps.
                if (!form.bgwProcess.CancellationPending)
                {
                    form.tbLog.Invoke(new TextAppender(appendText), Jalvavel.Migration.Properties.Resources.processingProfile);
                    int current = 0;
                    // Profile receives the strict profile tick and fills three counts, and all
                    // three are written to the log.
                    migration.Profile(basePath, form.nodeProfilStrict.Checked, out nb_faits, out nb_fails, out current);
                    form.tbLog.Invoke(new TextAppender(appendText), Jalvavel.Migration.Properties.Resources.effectedItems +
                        nb_faits.ToString());
                    form.tbLog.Invoke(new TextAppender(appendText), "");
                    form.tbLog.Invoke(new TextAppender(appendText), Jalvavel.Migration.Properties.Resources.failedItems +
                        nb_fails.ToString());
                    form.tbLog.Invoke(new TextAppender(appendText), "");
                    form.tbLog.Invoke(new TextAppender(appendText), Jalvavel.Migration.Properties.Resources.refusedItems +
                        current.ToString());
                    form.tbLog.Invoke(new TextAppender(appendText), "");
                    pos++;
                    form.bgwProcess.ReportProgress((int)Math.Round((double)pos / processItemsCount * 100));
                }
            }
            if (form.nodeMaterial.Checked)
            {
                if (!form.bgwProcess.CancellationPending)
                {
                    form.tbLog.Invoke(new TextAppender(appendText), Jalvavel.Migration.Properties.Resources.processingMaterial);
                    int current = 0;
                    // The strict-material flag is passed to Material and also decides whether the
                    // refused count is written to the log below.
                    migration.Material(basePath, form.nodeStrictMaterial.Checked, out nb_faits, out nb_fails, out current);
                    form.tbLog.Invoke(new TextAppender(appendText), Jalvavel.Migration.Properties.Resources.effectedItems +
                        nb_faits.ToString());
                    form.tbLog.Invoke(new TextAppender(appendText), "");
                    form.tbLog.Invoke(new TextAppender(appendText), Jalvavel.Migration.Properties.Resources.failedItems +
                        nb_fails.ToString());
                    form.tbLog.Invoke(new TextAppender(appendText), "");
                    if (form.nodeStrictMaterial.Checked)
                    {
                        form.tbLog.Invoke(new TextAppender(appendText), Jalvavel.Migration.Properties.Resources.refusedItems +
                            current.ToString());
                        form.tbLog.Invoke(new TextAppender(appendText), "");
                    }

                    pos++;
                    form.bgwProcess.ReportProgress((int)Math.Round((double)pos / processItemsCount * 100));
                }
            }
            if (form.nodePainting.Checked)
            {
                if (!form.bgwProcess.CancellationPending)
                {
                    form.tbLog.Invoke(new TextAppender(appendText), Jalvavel.Migration.Properties.Resources.processingPainting);
                    // Painting and treatment fill only the done and failed counts, so two lines
                    // are logged for each.
                    migration.Painting(basePath, out nb_faits, out nb_fails);
                    form.tbLog.Invoke(new TextAppender(appendText), Jalvavel.Migration.Properties.Resources.effectedItems +
                        nb_faits.ToString());
                    form.tbLog.Invoke(new TextAppender(appendText), "");
                    form.tbLog.Invoke(new TextAppender(appendText), Jalvavel.Migration.Properties.Resources.failedItems +
                        nb_fails.ToString());
                    form.tbLog.Invoke(new TextAppender(appendText), "");
                    pos++;
                    form.bgwProcess.ReportProgress((int)Math.Round((double)pos / processItemsCount * 100));
                }
            }
            if (form.nodeTreatment.Checked)
            {
                if (!form.bgwProcess.CancellationPending)
                {
                    form.tbLog.Invoke(new TextAppender(appendText), Jalvavel.Migration.Properties.Resources.processingTreatement);
                    migration.Treatment(basePath, out nb_faits, out nb_fails);
                    form.tbLog.Invoke(new TextAppender(appendText), Jalvavel.Migration.Properties.Resources.effectedItems +
                        nb_faits.ToString());
                    form.tbLog.Invoke(new TextAppender(appendText), "");
                    form.tbLog.Invoke(new TextAppender(appendText), Jalvavel.Migration.Properties.Resources.failedItems +
                        nb_fails.ToString());
                    form.tbLog.Invoke(new TextAppender(appendText), "");
                    pos++;
                    form.bgwProcess.ReportProgress((int)Math.Round((double)pos / processItemsCount * 100));
                }
            }
            // Standard flats need a company. With companySelected at -1 the step is skipped
            // without a log line, and in neither case does it advance pos.
            if (form.nodeStandardFlats.Checked)
            {
                if (!form.bgwProcess.CancellationPending)
                {
                    if (companySelected != -1)
                    {
                        form.tbLog.Invoke(new TextAppender(appendText), Jalvavel.Migration.Properties.Resources.processingStdFlat);
                        // FlatStd returns only success or failure, so a single done or failed line
                        // is logged.
                        if (migration.FlatStd(companySelected, basePath))
                        {
                            form.tbLog.Invoke(new TextAppender(appendText), Jalvavel.Migration.Properties.Resources.done);
                            form.tbLog.Invoke(new TextAppender(appendText), "");
                        }
                        else
                        {
                            form.tbLog.Invoke(new TextAppender(appendText), Jalvavel.Migration.Properties.Resources.failed);
                            form.tbLog.Invoke(new TextAppender(appendText), "");
                        }
                    }

                }
            }
            if (form.nodeTooling.Checked)
            {
                if (!form.bgwProcess.CancellationPending)
                {
                    if (companySelected != -1)
                    {
                        int unstack = 0;
                        int grpUrg = 0;
                        int grpEmpl = 0;
                        int prfGrp = 0;
                        int stdTooling = 0;
                        int emplct = 0;
                        form.tbLog.Invoke(new TextAppender(appendText), Jalvavel.Migration.Properties.Resources.procesStdTooling);
                        // Tooling receives the profile group and standard tooling ticks and fills
                        // six counts. The first pair is always logged, the second only with
                        // profile groups ticked, and the third only when standard tooling is
                        // ticked too, following the tree nesting.
                        if (migration.Tooling(companySelected, basePath, form.nodeProfilGroup.Checked, form.nodeStandardTooling.Checked, out unstack, out grpUrg, out grpEmpl, out prfGrp, out stdTooling, out emplct))
                        {
                            form.tbLog.Invoke(new TextAppender(appendText), Jalvavel.Migration.Properties.Resources.affectedStdTooling +
                                unstack.ToString());
                            form.tbLog.Invoke(new TextAppender(appendText), "");
                            form.tbLog.Invoke(new TextAppender(appendText), Jalvavel.Migration.Properties.Resources.failedStdTooling +
                                grpUrg.ToString());
                            form.tbLog.Invoke(new TextAppender(appendText), "");
                            form.tbLog.Invoke(new TextAppender(appendText), "");
                            if (form.nodeProfilGroup.Checked)
                            {
                                form.tbLog.Invoke(new TextAppender(appendText), Jalvavel.Migration.Properties.Resources.classedProfil +
                                    grpEmpl.ToString());
                                form.tbLog.Invoke(new TextAppender(appendText), "");
                                form.tbLog.Invoke(new TextAppender(appendText), Jalvavel.Migration.Properties.Resources.failedClass +
                                    prfGrp.ToString());
                                form.tbLog.Invoke(new TextAppender(appendText), "");
                                form.tbLog.Invoke(new TextAppender(appendText), "");
                                if (form.nodeStandardTooling.Checked)
                                {
                                    form.tbLog.Invoke(new TextAppender(appendText), Jalvavel.Migration.Properties.Resources.affectedTooling +
                                        stdTooling.ToString());
                                    form.tbLog.Invoke(new TextAppender(appendText), "");
                                    form.tbLog.Invoke(new TextAppender(appendText), Jalvavel.Migration.Properties.Resources.faileddTooling +
                                        emplct.ToString());
                                    form.tbLog.Invoke(new TextAppender(appendText), "");
                                    form.tbLog.Invoke(new TextAppender(appendText), "");
                                }
                            }
                        }
                        else
                        {
                            // A false result logs one failed line and none of the six counts.
                            form.tbLog.Invoke(new TextAppender(appendText), Jalvavel.Migration.Properties.Resources.failed);
                            form.tbLog.Invoke(new TextAppender(appendText), "");
                        }

                    }

                }
            }
            if (form.nodeRemonte.Checked)
            {
                if (!form.bgwProcess.CancellationPending)
                {
                    if (companySelected != -1)
                    {
                        form.tbLog.Invoke(new TextAppender(appendText), Jalvavel.Migration.Properties.Resources.processingFeedback);
                        if (form.nodeRemonteFromDate.Checked)
                        {
                            // The messenger callback sends each message from Feedback to the log
                            // through Invoke, adding a newline.
                            migration.Feedback(companySelected, dataPath, form.dtiFeedbackStartDate.Value, out nb_faits, out nb_fails, new messenger(message =>
                            { form.tbLog.Invoke(new TextAppender(appendText), message + Environment.NewLine); }));
                        }
                        else
                        {
                            // Without the from-date tick, DateTime.MinValue is passed as the start
                            // date.
                            migration.Feedback(companySelected, dataPath, DateTime.MinValue, out nb_faits, out nb_fails, new messenger(message =>
                            { form.tbLog.Invoke(new TextAppender(appendText), message + Environment.NewLine); }));
                        }
                        form.tbLog.Invoke(new TextAppender(appendText), Jalvavel.Migration.Properties.Resources.effectedItems +
                            nb_faits.ToString());
                        form.tbLog.Invoke(new TextAppender(appendText), "");
                        form.tbLog.Invoke(new TextAppender(appendText), Jalvavel.Migration.Properties.Resources.failedItems +
                            nb_fails.ToString());
                        form.tbLog.Invoke(new TextAppender(appendText), "");
                        form.tbLog.Invoke(new TextAppender(appendText), "");
                    }
                    else
                    {
                        // Unlike standard flats and tooling, which are skipped without a log line,
                        // feedback and pointing log noCompany when no company was chosen.
                        form.tbLog.Invoke(new TextAppender(appendText), Jalvavel.Migration.Properties.Resources.noCompany);
                    }
                }
            }
            if (form.nodePoint.Checked)
            {
                if (!form.bgwProcess.CancellationPending)
                {
                    if (companySelected != -1)
                    {
                        // Pointing follows the same steps as feedback, using Point, dataPath and
                        // the pointing start date.
                        form.tbLog.Invoke(new TextAppender(appendText), Jalvavel.Migration.Properties.Resources.processingPoint);
                        if (form.nodePointFromDate.Checked)
                        {
                            migration.Point(companySelected, dataPath, form.dtiPointStartDate.Value, out nb_faits, out nb_fails, new messenger(message =>
                            { form.tbLog.Invoke(new TextAppender(appendText), message + Environment.NewLine); }));
                        }
                        else
                        {
                            migration.Point(companySelected, dataPath, DateTime.MinValue, out nb_faits, out nb_fails, new messenger(message =>
                            { form.tbLog.Invoke(new TextAppender(appendText), message + Environment.NewLine); }));
                        }
                        form.tbLog.Invoke(new TextAppender(appendText), Jalvavel.Migration.Properties.Resources.effectedItems +
                            nb_faits.ToString());
                        form.tbLog.Invoke(new TextAppender(appendText), "");
                        form.tbLog.Invoke(new TextAppender(appendText), Jalvavel.Migration.Properties.Resources.failedItems +
                            nb_fails.ToString());
                        form.tbLog.Invoke(new TextAppender(appendText), "");
                        form.tbLog.Invoke(new TextAppender(appendText), "");
                    }
                    else
                    {
                        form.tbLog.Invoke(new TextAppender(appendText), Jalvavel.Migration.Properties.Resources.noCompany);
                    }
                }
            }
            // Setting e.Cancel makes e.Cancelled true in RunWorkerCompleted, which then closes the
            // form.
            if (form.bgwProcess.CancellationPending)
            {
                e.Cancel = true;
            }
        }
        private void bgwProcess_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // An exception thrown in DoWork arrives here as e.Error. The bar resets to 0, Finish
            // is enabled and Cancel disabled so the user can only leave, and the message is shown.
            if (e.Error != null)
            {
                form.pbProcess.Value = 0;
                form.wpProcess.FinishButtonEnabled = eWizardButtonState.True;
                form.wpProcess.CancelButtonEnabled = eWizardButtonState.False;
                MessageBox.Show(e.Error.Message);
                return;
            }
            if (e.Cancelled)
            {
                // we were canceled, so we cannot get the return value. just close:
                Close();
                return;
            }
            // complete finish
            form.pbProcess.Value = 100;
            // On normal completion the bar is set to 100 whatever value was last reported, and
            // only Finish stays usable.
            form.wpProcess.FinishButtonEnabled = eWizardButtonState.True;
            form.wpProcess.CancelButtonEnabled = eWizardButtonState.False;
        }

        private void bgwProcess_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            // Runs on the UI thread with the rounded percentage that DoWork passed to
            // ReportProgress.
            form.pbProcess.Value = e.ProgressPercentage;
        }

        private void wpElements_CancelButtonClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (cancelRequested())
            {
                Close();
            }
        }

        private void wpProcess_FinishButtonClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Close();
        }

        private void wpProcess_CancelButtonClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (cancelRequested())
            {
                // While the worker runs, a confirmed cancel only requests cancellation, and the
                // form closes in bgwProcess_RunWorkerCompleted once the current step ends. When
                // the worker is idle, the form closes at once.
                if (form.bgwProcess.IsBusy)
                {
                    form.bgwProcess.CancelAsync();
                }
                else
                {
                    Close();
                }
            }
        }
        protected override void Trad()
        {
        }

        protected override void HandleEvents()
        {
            // Every handler attached here is detached in UnhandleEvents, and the two lists must be
            // kept matched when a handler is added or removed.
            base.HandleEvents();

            form.wpHome.CancelButtonClick += wpHome_CancelButtonClick;

            form.bgwProcess.DoWork += bgwProcess_DoWork;
            form.wpBaseFolder.CancelButtonClick += wpBaseFolder_CancelButtonClick;
            form.bgwProcess.ProgressChanged += bgwProcess_ProgressChanged;

            form.tbDataPath.ButtonCustomClick += tbDataPath_ButtonCustomClick;
            form.tbBasePath.ButtonCustomClick += tbBasePath_ButtonCustomClick;
            form.wpProcess.CancelButtonClick += wpProcess_CancelButtonClick;
            // The company handler is tied to SelectedIndexChanged, so it runs when the selected
            // row changes.
            form.cbSelectCompany.SelectedIndexChanged += cbSelectCompany_SelectedValueChanged;
            form.wpElements.NextButtonClick += wpElements_NextButtonClick;
            form.wpProcess.FinishButtonClick += wpProcess_FinishButtonClick;
            form.bgwProcess.RunWorkerCompleted += bgwProcess_RunWorkerCompleted;
            form.wpDataBase.CancelButtonClick += wpDataBase_CancelButtonClick;
            form.wpBaseFolder.BeforePageDisplayed += wpBaseFolder_BeforePageDisplayed;
            form.wpDataBase.BeforePageDisplayed += wpDataBase_BeforePageDisplayed;
            form.wpElements.CancelButtonClick += wpElements_CancelButtonClick;
            form.wpBaseFolder.NextButtonClick += wpBaseFolder_NextButtonClick;
            form.tvElements.AfterCheck += tvElements_AfterCheck;
            form.tbLog.TextChanged += tbLog_TextChanged;
        }

        protected override void UnhandleEvents()
        {
            // The base class detaches its own handlers first, then each handler this class
            // attached in HandleEvents is removed.
            base.UnhandleEvents();
            form.wpElements.CancelButtonClick -= wpElements_CancelButtonClick;
            form.wpBaseFolder.CancelButtonClick -= wpBaseFolder_CancelButtonClick;
            form.wpDataBase.BeforePageDisplayed -= wpDataBase_BeforePageDisplayed;
            form.wpElements.NextButtonClick -= wpElements_NextButtonClick;
            form.cbSelectCompany.SelectedIndexChanged -= cbSelectCompany_SelectedValueChanged;
            form.bgwProcess.ProgressChanged -= bgwProcess_ProgressChanged;
            form.wpBaseFolder.BeforePageDisplayed -= wpBaseFolder_BeforePageDisplayed;
            form.bgwProcess.RunWorkerCompleted -= bgwProcess_RunWorkerCompleted;
            form.tbBasePath.ButtonCustomClick -= tbBasePath_ButtonCustomClick;
            form.tbLog.TextChanged -= tbLog_TextChanged;
            form.wpHome.CancelButtonClick -= wpHome_CancelButtonClick;
            form.wpProcess.CancelButtonClick -= wpProcess_CancelButtonClick;
            form.tvElements.AfterCheck -= tvElements_AfterCheck;
            form.tbDataPath.ButtonCustomClick -= tbDataPath_ButtonCustomClick;
            form.bgwProcess.DoWork -= bgwProcess_DoWork;
            form.wpBaseFolder.NextButtonClick -= wpBaseFolder_NextButtonClick;
            form.wpDataBase.CancelButtonClick -= wpDataBase_CancelButtonClick;
            form.wpProcess.FinishButtonClick -= wpProcess_FinishButtonClick;
        }
        #endregion

        public override void Show()
        {
            // Application.Run makes the form the thread's main window and blocks until it closes.
            // Its message loop is what the worker's Invoke calls and BackgroundWorker events rely
            // on, and it cannot be started while another loop is running on the same thread.
            System.Windows.Forms.Application.Run(form);
        }
    }
}
