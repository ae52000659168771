  /*
   * Runs a report administration screen: it lists report definitions from the database merged with
   * the .rpt files found in the standard "ReportSets" folder and the custom "Reports" folder, and
   * shows the user groups allowed for the selected report. AfterOpenAndNew builds the grid
   * columns, loads the company's user-group table and calls LoadReport. Each change of the current
   * report row calls LoadUserGroup, which stores that row in myCurrentReportRow and filters the
   * user groups. OpenReport and the grid's new button open FormCustomReportManager;
   * OnOpenFormShown passes the stored row to it, and OnOpenFormClosed reloads the list. A separate
   * button downloads the Crystal Reports setup if needed and runs it with elevation.
   */
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Data;
  using System.Diagnostics;
  using System.Drawing;
  using System.IO;
  using System.Linq;
  using System.Text;
  using System.Windows.Forms;

  using DevComponents.DotNetBar;

  using NormeLin;
  using NormeLin.Base.ReportUgr;
  using ValvoNia.UI;
  using ElnoRa;
  using Jalvavel.Forms;
  using Jalvavel.Forms.Data;
  using Jalvavel.Processes;
  using Jalvavel.Processes.Base;
  using ValvoNia.Base;
  using ValvoNia.Base.Extensions;
  using Traduction = ValvoNia.Base.Traduction;

  namespace Jalvavel.Edition
  {
    //** FormEditionManager
    public sealed partial class FormEditionManager: FormStandardManager<FormEdition>
    {
      /// <summary>
      /// Rebuilt by each LoadReport call: database rows plus placeholder rows for files on disk
      /// that have no record, bound to bsReport.
      /// </summary>
      private ReportCRFull_Table myReportCRFullTable;
      /// <summary>
      /// Row that the child report form and the user-group add act on; set by OpenReport and
      /// LoadUserGroup, cleared for a new report.
      /// </summary>
      private ReportCRFull_Row myCurrentReportRow;
      /// <summary>
      /// Loaded once per open in AfterOpenAndNew and registered with SpDatabase; LoadUserGroup only
      /// changes its Filter to show one report's groups.
      /// </summary>
      private ReportUgr_Table myReportUgrTable;
      /// <summary>
      /// Stays -1 until AfterOpenAndNew reads it from the ecCle0 key editor.
      /// </summary>
      private int myCompanyID = -1;

      public FormEditionManager()
      {
        // Reports cannot be deleted from the grid, while user-group rights can; the install button
        // stays disabled until FormVisible runs.
        Form.dgvReport.EnableButtonSupprInBar = false;

        form.pnlReport.Dock = DockStyle.Fill;
        form.pnlUserGroup.Dock = DockStyle.Bottom;
        form.dgvReport.AllowUserToDeleteRows = false;
        Form.dgvUserGroup.AllowUserToDeleteRows = true;


        form.btnInstallCR.Enabled = false;

        this.LockStandard = new NormeLin.Base.Lock.LockStandard(this.Name, "Edition");
      }

      //******************************************
      #region HandleEvents
      protected override void HandleEvents()
      {
        // Every handler added here is removed in UnhandleEvents; keep both lists in step so no
        // handler is left attached after the form closes.
        base.HandleEvents();
        
        Form.dgvReport.CellDoubleClick += new DataGridViewCellEventHandler(dgvReport_CellDoubleClick);
        Form.dgvReport.ClickBtnNew += new BtnNewClickEventHandler(dgvReport_ClickBtnNew);
        form.btnInstallCR.Click += new EventHandler(barBtnInstallCR_Click);
        Form.dgvUserGroup.ClickBtnNew += new BtnNewClickEventHandler(dgvUserGroup_ClickBtnNew);
        
        Form.dgvReport.DataGridViewKeyPressEnter += new DataGridViewKeyPressEnterEventHandler(dgvReport_DataGridViewKeyPressEnter);
        Form.bsReport.CurrentItemChanged += new EventHandler(bsReport_CurrentItemChanged);
      }

      
      #endregion

      #region dgvReport_KeyDown
      //************************************************************************
      void dgvReport_DataGridViewKeyPressEnter(object sender, EventArgs e)
      {
        OpenReport();
      }
      #endregion

      #region dgvReport_ClickBtnNew
      //************************************************************************
      void dgvReport_ClickBtnNew(object sender, EventArgs e)
      {
        // With no current row, OnOpenFormShown skips all key setup, so the child form opens empty
        // for a new report.
        myCurrentReportRow = null;
        OpenModalManagedForm(new FormCustomReportManager(), false);
      }
      #endregion

      #region dgvReport_CellDoubleClick
      //************************************************************************
      void dgvReport_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
      {
        OpenReport();
      }
      #endregion

      #region OpenReport
      //************************************************************************
      private void OpenReport()
      {
        // Nothing opens while the lock state is LockVisualisationOk; if the bound item is not a
        // ReportCRFull_Row the cast yields null and the child opens as for a new report.
        if (form.dgvReport.CurrentRow != null && Verrou != ValvoNia.Base.Enums.Verrou.LockVisualisationOk) {
          ReportCRFull_Row row;
          row = form.dgvReport.CurrentRow.DataBoundItem as ReportCRFull_Row;

          //--- Lance l'écran de modif des rapports.
          myCurrentReportRow = row;
          OpenModalManagedForm(new FormCustomReportManager(), false);
        }
      }
      #endregion

      #region OnOpenFormShown
      //************************************************************************
      protected override void OnOpenFormShown(SpFormManager<SpForm> formManager, ManagedForm managedForm)
      {
        base.OnOpenFormShown(formManager, managedForm);

        // A placeholder row (a file on disk with no database record) only hands its file name to
        // the child form and returns before any key is set; standard rows also pass their REP_ID
        // for the standard query, then name and id become the child's keys.
        if (managedForm is FormCustomReportManager) {
          if (this.myCurrentReportRow != null) {
            if (this.myCurrentReportRow.RowDontExist) {
              (managedForm as FormCustomReportManager).SetDefaultFile(this.myCurrentReportRow.REP_RPT_FILE.ToString());
              return;
            }
            if (this.myCurrentReportRow != null) {
              if (this.myCurrentReportRow.IsStandard) {
                (managedForm as FormCustomReportManager).SetRepStandardQuery(this.myCurrentReportRow.REP_ID.ToInt32(0));
              }
            }

            managedForm.SetCle1(this.myCurrentReportRow.REP_NAM.ToString(), this.myCurrentReportRow.REP_ID.ToInt32(0));
          }
        }
      }
      #endregion

      #region OnOpenFormClosed
      //************************************************************************
      protected override void OnOpenFormClosed(SpFormManager<SpForm> formManager, ManagedForm managedForm)
      {
        base.OnOpenFormClosed(formManager, managedForm);

        if (managedForm is FormCustomReportManager) {
          // Reloading after the child closes shows any saved changes; LoadReport builds a new
          // table, so previously bound row objects are replaced.
          this.LoadReport();
        }
      }
      #endregion

      #region UnhandleEvents
      //*************************************************************
      protected override void UnhandleEvents()
      {
        base.UnhandleEvents();
        
        Form.dgvReport.ClickBtnNew -= new BtnNewClickEventHandler(dgvReport_ClickBtnNew);
        Form.dgvReport.CellDoubleClick -= new DataGridViewCellEventHandler(dgvReport_CellDoubleClick);
        Form.bsReport.CurrentItemChanged -= new EventHandler(bsReport_CurrentItemChanged);
        Form.dgvUserGroup.ClickBtnNew -= new BtnNewClickEventHandler(dgvUserGroup_ClickBtnNew);

        form.btnInstallCR.Click -= new EventHandler(barBtnInstallCR_Click);
        Form.dgvReport.DataGridViewKeyPressEnter -= new DataGridViewKeyPressEnterEventHandler(dgvReport_DataGridViewKeyPressEnter);
      }
      #endregion

      #region FormVisible
      protected override void FormVisible()
      {
        base.FormVisible();
        // The install button becomes usable only once the form is visible.
        form.btnInstallCR.Enabled = true;
      }

      #endregion

      #region AfterOpenAndNew
      //*****************************************
      protected override void AfterOpenAndNew()
      {
        base.AfterOpenAndNew();

        // The company id drives both the user-group load and the report filter in LoadReport.
        myCompanyID = Form.ecCle0.ValeurCleInt.ToInt32(0);
        // Columns are cleared first because this runs on every open and new, which would otherwise
        // duplicate them.
        Form.dgvReport.Columns.Clear();

        Form.dgvReport.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(ReportCRFull_Row.REP_RPT_FILE_DESC_FIELD, typeof(string).ToString(), true, Traduction.TradWord("Report File"), 180));
        Form.dgvReport.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(ReportCRFull_Row.REP_TBL_NAM_DESC_FIELD, typeof(string).ToString(), true, Traduction.TradWord("Tables"), 200));
        Form.dgvReport.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(ReportCRFull_Row.COMP_NAM_DESC_FIELD, typeof(string).ToString(), true, Traduction.TradWord("Entreprise"), 160));
        Form.dgvReport.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(ReportCRFull_Row.REP_CATEGORY_DESC_FIELD, typeof(string).ToString(), true, Traduction.TradWord("Catégorie"), 160));
        Form.dgvReport.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(ReportCRFull_Row.REP_ID_DESC_FIELD, typeof(string).ToString(), true, Traduction.TradWord("Edition ID"), 120));
        Form.dgvReport.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(ReportCRFull_Row.REP_NAM_DESC_FIELD, typeof(string).ToString(), true, Traduction.TradWord("Edition"), 180));
        Form.dgvReport.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(ReportCRFull_Row.REP_DOC_DESC_FIELD, typeof(string).ToString(), true, Traduction.TradWord("Description"), 180));
        Form.dgvReport.Columns.Add(SP_DataGridViewColumn.AddImageColumn(ReportCRFull_Row.REP_FLG_COC_DESC_FIELD, SP_ImageColumnType.CheckBox, "Cocher si Report basé sur des code ouvrages/composants PointF de vue pour le KWE", true, 100));
        Form.dgvReport.Columns.Add(SP_DataGridViewColumn.AddImageColumn(ReportCRFull_Row.REP_FLG_IS_CONFIDENTIAL_DESC_FIELD, SP_ImageColumnType.CheckBox, "Edition confidentielle", true, 100));
        Form.dgvReport.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(ReportCRFull_Row.REP_STD_OVERRIDES_DESC_FIELD, typeof(string).ToString(), true, Traduction.TradWord("Edition standard remplacée"), 100));
        Form.dgvReport.Columns.Add(SP_DataGridViewColumn.AddImageColumn(ReportCRFull_Row.REP_FLG_PERSO_DESC_FIELD, SP_ImageColumnType.CheckBox, "Personalisé", true, 100));
        Form.dgvReport.Columns.Add(SP_DataGridViewColumn.AddImageColumn(ReportCRFull_Row.REP_FLG_ACTIVE_DESC_FIELD, SP_ImageColumnType.CheckBox, "Active", true, 100));
        Form.dgvReport.Columns.Add(SP_DataGridViewColumn.AddImageColumn(ReportCRFull_Row.REP_FLG_EXPORT_DESC_FIELD, SP_ImageColumnType.CheckBox, "Exportable", true, 100));
        Form.dgvReport.Columns.Add(SP_DataGridViewColumn.AddImageColumn(ReportCRFull_Row.REP_FLG_DEFAULT_DESC_FIELD, SP_ImageColumnType.CheckBox, "Par défaut", true, 100));

        Form.dgvUserGroup.Columns.Clear();
        Form.dgvUserGroup.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(ReportUgr_Row.UGR_NAM_DESC_FIELD, typeof(string).ToString(), true, 100));
        // The user-group table must exist before LoadReport binds bsReport, since that binding can
        // raise CurrentItemChanged and LoadUserGroup sets myReportUgrTable.Filter.
        myReportUgrTable = ReportUgr_Factory.GetAllByCompany(myCompanyID);
        SpDatabase.Add(myReportUgrTable);
        Form.bsUserGroup.DataSource = myReportUgrTable;

        LoadReport();

        // A read-only lock also blocks adding report rows.
        if (Verrou == ValvoNia.Base.Enums.Verrou.LockVisualisationOk) {
          Form.dgvReport.AllowUserToAddRows = false;
        }
      }

      private void dgvUserGroup_ClickBtnNew(object sender, EventArgs e)
      {
        int CompanyID = myCompanyID;
        // The selection dialog receives the ids of the groups already held in myReportUgrTable.
        List<int> UGRID = myReportUgrTable.Select(x => x.UGR_ID.ToInt32(0)).ToList();
        using (FormSelectUserGroupManager selectUserGroupManager = new FormSelectUserGroupManager(CompanyID, UGRID)) {
          selectUserGroupManager.Load();
          if (selectUserGroupManager.ShowDialog() == DialogResult.OK) {
            //--- Update des clés : 1- Le row edition, 2- User group.
            if (selectUserGroupManager.UserGroupRow != null && myCurrentReportRow != null) {
              ReportUgr_Row rowReportUgr = new ReportUgr_Row(this.myReportUgrTable.GetTable());
              rowReportUgr.UGR_NAM = selectUserGroupManager.UserGroupRow.UGR_NAM;
              rowReportUgr.UGR_ID = selectUserGroupManager.UserGroupRow.UGR_ID;
              rowReportUgr.RUG_ALLOWED = true;
              // Rights are stored against the standard report being overridden when the row is
              // custom and overrides one; otherwise against its own id. Example: custom REP_ID 42
              // with REP_STD_OVERRIDES 7 gives 7; standard REP_ID 7 gives 7. This matches the rule
              // in LoadUserGroup, so the new row passes the current filter.
              rowReportUgr.REP_ID = myCurrentReportRow.REP_FLG_PERSO.ToBoolean(false) == false || myCurrentReportRow.REP_STD_OVERRIDES.ToInt32(0) == 0 ? myCurrentReportRow.REP_ID.ToInt32(0) : myCurrentReportRow.REP_STD_OVERRIDES.ToInt32(0);
              this.myReportUgrTable.NewRow(rowReportUgr);
            }
          }
        }
      }
      #endregion

      #region LoadReport
      private void LoadReport()
      {
        // Fresh database read; placeholder rows from a previous load are not carried over.
        myReportCRFullTable = ReportCRFull_Factory.GetAllWithAdditionalField();


        string[] files;
        int f;

        //--- Rapport Standard ---
        files = ValvoNia.Base.Directory.GetFiles(Path.Combine(Param.sBaseFolder, "ReportSets"), "*.rpt", SearchOption.TopDirectoryOnly, false, true);
        for (f = 0; f < files.Length; f++) {
          // A standard file gets a placeholder only if no standard row has the same file name,
          // compared case-insensitively through ToUpper. Example: "Invoice.rpt" on disk and a row
          // with "INVOICE.RPT" and flag 0 means no placeholder.
          if (myReportCRFullTable.Any(r => r.REP_RPT_FILE.ToString().ToUpper() == Path.GetFileName(files[f]).ToUpper() && r.REP_FLG_PERSO.ToInt32(0) == 0) == false) {
            AddReportRow(files[f], (int)ReportCRFull_Row.ReportPerso.Standard);
          }
        }


        //--- Rapport personnalisé ---
        files = ValvoNia.Base.Directory.GetFiles(Path.Combine(Param.sBaseFolder, "Reports"), "*.rpt", SearchOption.TopDirectoryOnly, false, true);
        for (f = 0; f < files.Length; f++) {
          // Same test for the custom folder, matching only rows flagged as custom, so one file
          // name may appear once as standard and once as custom.
          if (myReportCRFullTable.Any(r => r.REP_RPT_FILE.ToString().ToUpper() == Path.GetFileName(files[f]).ToUpper() && r.REP_FLG_PERSO.ToInt32(0) == (int)ReportCRFull_Row.ReportPerso.Personalise) == false) {
            AddReportRow(files[f], (int)ReportCRFull_Row.ReportPerso.Personalise);
          }
        }


        // Standard rows, including the placeholders just added, are flagged when their file is
        // absent from ReportSets and when any row names their REP_ID in REP_STD_OVERRIDES.
        foreach (ReportCRFull_Row row in myReportCRFullTable.Where(r => r.REP_FLG_PERSO.ToInt32(0) == (int)ReportCRFull_Row.ReportPerso.Standard)){
          
          if (ValvoNia.Base.Directory.GetFiles(Path.Combine(Param.sBaseFolder, "ReportSets"), row.REP_RPT_FILE.ToString(), SearchOption.TopDirectoryOnly, false, true).Count() == 0) {
            
            row.FileDontExist = true;
          }

          if (myReportCRFullTable.Any(r => r.REP_STD_OVERRIDES.ToInt32(0) == row.REP_ID.ToInt32(0))) {
            row.IsOverrided = true;
          }
        }

        //--- Trouve les rapports dont le fichier a été effacé ---
        foreach (ReportCRFull_Row row in myReportCRFullTable.Where(r => r.REP_FLG_PERSO.ToInt32(0) == (int)ReportCRFull_Row.ReportPerso.Personalise)) {
          
          if (ValvoNia.Base.Directory.GetFiles(Path.Combine(Param.sBaseFolder, "Reports"), row.REP_RPT_FILE.ToString(), SearchOption.TopDirectoryOnly, false, true).Count() == 0) {
            row.FileDontExist = true;
          }
        }

        // Shows rows with a non-zero REP_ID whose COMP_ID is 0 or the current company and whose
        // COMP_INV is false. Example: company 5 gives "[COMP_ID] IN (0,5)".
        myReportCRFullTable.Filter = string.Format("[REP_ID] <> 0 and [COMP_ID] IN (0,{0}) AND [COMP_INV] = False", myCompanyID);
        Form.bsReport.DataSource = myReportCRFullTable;
      }

      #endregion

      #region LoadUserGroup
      private void LoadUserGroup()
      {
        //--- Filtre les UGR suivant l'entreprise et le report ---
        if (Form.bsReport.Current != null) {
          // The current row is stored even when the cast yields null, so later actions see no
          // current report.
          ReportCRFull_Row row = Form.bsReport.Current as ReportCRFull_Row;
          this.myCurrentReportRow = row;
          if (row != null) {
            // For a placeholder row the filter is left unchanged, so the previous report's groups
            // stay visible.
            if (!row.RowDontExist) {
              StringBuilder str = new StringBuilder();

              // Same id rule as in dgvUserGroup_ClickBtnNew: a custom report that overrides a
              // standard shares the standard's user-group rights.
              int REP_ID = row.REP_FLG_PERSO.ToBoolean(false) == false || row.REP_STD_OVERRIDES.ToInt32(0) == 0 ? row.REP_ID.ToInt32(0) : row.REP_STD_OVERRIDES.ToInt32(0);
              {
                str.Append("[REP_ID] = ");
                str.Append(REP_ID);
              }

              // Example: REP_ID 7 gives the filter "[REP_ID] = 7".
              myReportUgrTable.Filter = str.ToString();
            }
          }
        }
      }
      #endregion

      #region AddReportRow
      private void AddReportRow(string file, int rpt_flg_perso)
      {
        ReportCRFull_Row row = new ReportCRFull_Row(myReportCRFullTable.GetTable());

        {
          // Defaults are set first so the explicit values below override them; only the file name,
          // not the full path, is stored.
          row.SetDefaultValue();
          row.REP_FLG_PERSO = rpt_flg_perso;
          row.REP_NAM = string.Empty;
          row.REP_RPT_FILE = Path.GetFileName(file);
          myReportCRFullTable.AddRow(row, false);
          // The flag is set on the table's last row, which relies on AddRow appending;
          // RowDontExist is what OnOpenFormShown and LoadUserGroup use to recognise placeholders.
          myReportCRFullTable.Last().RowDontExist = true;
        }
      }

      #endregion

      #region bsReport_CurrentItemChanged
      //*****************************************
      void bsReport_CurrentItemChanged(object sender, EventArgs e)
      {
        LoadUserGroup();
      }
      #endregion

      #region InstallCrystalReport INNO SETUP
      //*****************************************
      public static void InstallCrystalReport()
      {
        bool bFileExist = false;
        string sInstallFullFile = Param.GetCrystalReportsRedistPath();



        //--- Vérifie si le setup est présent sur le poste. ---
        if (File.Exists(sInstallFullFile)) {
          // An existing file is accepted only when its length equals the expected redistributable
          // size; any other length triggers a new download over the same path.
          bFileExist = new FileInfo(sInstallFullFile).Length == CrystalReportDownloader.GetCRRedistFileSize();
        }

        if (bFileExist == false) {
          using (FormProcess downloader = new FormProcess(
                                                  new CrystalReportDownloader(sInstallFullFile)
                                                  , false
                                                  , true
                                                  , false
                                                  , false)) {
            downloader.RunWorkerAsync();
          }
        }


        // Checked again because the download may not have produced the file.
        if (File.Exists(sInstallFullFile)) {

          try {
            // Runs setup.exe from the redistributable folder with the "runas" verb, which requests
            // elevation, passes the downloaded file as LOADINF and blocks until the installer
            // exits.
            using (Process installer = Process.Start(new ProcessStartInfo {
              FileName = "setup.exe",
              WorkingDirectory = Param.CrystalReportsRedistFolder,
              Arguments = "/LOADINF=\"" + sInstallFullFile + "\"",
              Verb = "runas"
            })) {
              installer.WaitForExit();
              installer.Close();
            }
          }
          catch (Exception exc) {
            // Errors from starting the installer, such as a refused elevation prompt, are shown to
            // the user instead of propagating.
            ElnoRa.MessageBox.Show(exc);
          }
        }
        else {
          // Reports the missing setup as a FileNotFoundException message that includes the
          // expected path.
          ElnoRa.MessageBox.Show(new FileNotFoundException(Traduction.TradWord("Le setup n'est pas disponible sur le serveur, veuillez la redémarrer l'application.") + Environment.NewLine + sInstallFullFile));
        }
      }
      #endregion


      #region barBtnInstallCR_Click
      private void barBtnInstallCR_Click(object sender, EventArgs e)
      {
        InstallCrystalReport();
      }
      #endregion
    }
  }
