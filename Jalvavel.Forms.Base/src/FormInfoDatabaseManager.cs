/*
 * Drives the database information form. On load it fills edition, size and file details from SQL
 * Server system views and the SP_DISK table, sums the sizes of the temporary tables, and builds a
 * tree of licensed modules grouped by category. The reindex, truncate, module refresh, translation
 * import, shrink database, shrink log and delete revision buttons each run their work on a
 * BackGroundWorkerForm, attaching the DoWork handler for the call and detaching it in a finally
 * block. The licence fetch gives updateCallback to the LDK helper; the callback writes licStatus
 * and licLog, and the click handler reads both once the fetch returns. The module refresh raises
 * the ReloadMenu and ReloadParameters flags that the two interfaces expose.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using ValvoNia.Base.TradCombos;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using ElnoRa;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Trad;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Base.Helper;
using Jalvavel.Forms.Base.Properties;
using VelviLor;
using VelviLor.Enforcers;
using Jalvavel.Processes;
using Jalvavel.Processes.Base;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Drawing;
using Jalvavel.Processes.Base.AzClient;
using System.IO;
using System.Windows.Forms;
using Log = ValvoNia.UI.Log;
using Math = System.Math;
using Traduction = ValvoNia.Base.Traduction;
using Variables = ValvoNia.Base.Variables;

namespace Jalvavel.Forms.Base
{
	public class FormInfoDatabaseManager : FormStandardManager<FormInfoDatabase>, IFormSuportReloadMenu, IFormSuportReloadParameters
	{
		/// <summary>
		/// Set to true only by DataBaseManagement_DoWork and never reset in this class, so once
		/// modules have been refreshed a reload is reported for as long as this manager lives. The
		/// same holds for pReloadParameters.
		/// </summary>
		private bool pReloadMenu = false;
		private bool pReloadParameters = false;
		/// <summary>
		/// Assigned in the constructor only when the enforcement helper is an LDKHelper. Otherwise
		/// it stays null, and in that case the fetch button is hidden.
		/// </summary>
		private Action<LicenceUpdateStatus, string, string> updateCallback;
		/// <summary>
		/// Created afresh at the start of each licence fetch click. updateCallback appends to it,
		/// so the callback relies on that click having created the list first.
		/// </summary>
		private List<string> licLog;

		/// <summary>
		/// Holds the status of the current fetch. updateCallback writes it, the click handler reads
		/// it after PerformFetchUpdates returns, and the handler then resets it to Unknown for the
		/// next click.
		/// </summary>
		private SpAzClientHelper.CloudLicenceUpdateStatus licStatus;

		public bool ReloadMenu
		{
			get { return pReloadMenu; }
		}
		public bool ReloadParameters
		{
			get { return pReloadParameters; }
		}

		/// <summary>
		/// Constructeur
		/// </summary>
		public FormInfoDatabaseManager()
			: base()
		{
			this.SetTradControlException(Form.btnShrinkDb, Form.btnShrinkLogFile);
			Form.btnDeleteRevision.Visible = Param.GestionRevision;
			// Licence fetching is offered only when the licence manager is initialized and its
			// helper is an LDKHelper. Otherwise the fetch button is hidden and the module button
			// is resized.
			if (!Manager.Initialized || !(Manager.EnforcementHelper is LDKHelper))
			{
				Form.btnFetchLicenseUpdate.Visible = false;
				Form.btnClearAndUpdateUsedModule.Width = 392;
			}
			else
			{
				// Maps the helper's update status onto the cloud status that is posted later. Only
				// a successful update reloads the modules, and it does so by calling the module
				// button's handler, so the module tree and both reload flags are refreshed as if
				// that button had been clicked.
				updateCallback = (status, response, content) =>
				{
					switch (status)
					{
						case LicenceUpdateStatus.StatusOk:
							licStatus = SpAzClientHelper.CloudLicenceUpdateStatus.OK;
							break;
						case LicenceUpdateStatus.AlreadyUpToDate:
							// Up to date is stored as NoUpdate, and after the fetch a NoUpdate status triggers
							// the offline message.
							licStatus = SpAzClientHelper.CloudLicenceUpdateStatus.NoUpdate;
							break;
						case LicenceUpdateStatus.UpdateFailed:
							licStatus = SpAzClientHelper.CloudLicenceUpdateStatus.Error;
							break;
						default:
							licStatus = SpAzClientHelper.CloudLicenceUpdateStatus.Unknown;
							break;
					}

					if (licStatus == SpAzClientHelper.CloudLicenceUpdateStatus.OK)
					{
						// Reload modules.
						Form_btnClearAndUpdateUsedModule_Click(this, new EventArgs());
					}

					// Each call to the callback appends its content whatever the status, so the
					// posted log holds one entry per call.
					licLog.Add(content);
				};
			}
		}

		#region Events

		/// <summary>
		/// Each subscription here has a matching removal in UnhandleEvents. A new button handler
		/// must be added to both lists.
		/// </summary>
		protected override void HandleEvents()
		{
			base.HandleEvents();

			Form.Load += Form_Load;
			Form.btnReindex.Click += Form_btnReindex_Click;
			Form.btnTruncateTemporaryTable.Click += Form_btnTruncateTemporaryTable_Click;
			Form.btnClearAndUpdateUsedModule.Click += Form_btnClearAndUpdateUsedModule_Click;
			Form.btnUpdateTrad.Click += Form_btnUpdateTrad_Click;
			Form.btnShrinkDb.Click += Form_btnShrinkDb_Click;
			Form.btnShrinkLogFile.Click += Form_btnShrinkLogFile_Click;
			Form.btnDeleteRevision.Click += Form_btnDeleteRevision_Click;
			Form.btnActivateCLR.Click += Form_btnActivateCLR_Click;
			Form.btnFetchLicenseUpdate.Click += Form_btnFetchLicenseUpdate_Click;
		}

		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();

			Form.Load -= Form_Load;
			Form.btnReindex.Click -= Form_btnReindex_Click;
			Form.btnTruncateTemporaryTable.Click -= Form_btnTruncateTemporaryTable_Click;
			Form.btnClearAndUpdateUsedModule.Click -= Form_btnClearAndUpdateUsedModule_Click;
			Form.btnUpdateTrad.Click -= Form_btnUpdateTrad_Click;
			Form.btnShrinkDb.Click -= Form_btnShrinkDb_Click;
			Form.btnShrinkLogFile.Click -= Form_btnShrinkLogFile_Click;
			Form.btnDeleteRevision.Click -= Form_btnDeleteRevision_Click;
			Form.btnActivateCLR.Click -= Form_btnActivateCLR_Click;
			Form.btnFetchLicenseUpdate.Click -= Form_btnFetchLicenseUpdate_Click;
		}

		protected override void FormVisible()
		{
			// The information tab is selected before the base class shows the form, so the form
			// always opens on it.
			Form.tsGeneral.SelectedTab = Form.tiInformation;

			base.FormVisible();
		}

		#region ----- Evenements Form -----

		/// <summary>
		/// Evenement au chargement du formulaire
		/// </summary>
		/// <param name="sender">Objet qui envoi un evenement</param>
		/// <param name="e">Paramètre de l'événement</param>
		private void Form_Load(object sender, EventArgs e)
		{
			// The edition is always filled. The database name, size, version and server fields are
			// filled only when the used percentage is above zero; otherwise the progress bar is
			// hidden and those fields are left unset here.
			Form.tbEdition.Text = ConnexionManager.PlmMain.Info.EditionId.Trim();
			Form.pgbExpress.Value = ConnexionManager.PlmMain.Info.PercentUsed;

			if (Form.pgbExpress.Value > 0)
			{
				Form.tbDatabase.Text = ConnexionManager.PlmMain.DbName.Trim();

				Form.pgbExpress.Text = Form.pgbExpress.Value + @" %";
				Form.tbDatabaseSize.Text = ConnexionManager.PlmMain.Info.DatabaseSize.Trim();
				Form.tbVersion.Text = ConnexionManager.PlmMain.Info.VersionText.Trim();
				Form.tbServer.Text = ConnexionManager.PlmMain.ServerName.Trim();
			}
			else
			{
				Form.pgbExpress.Visible = false;
			}
			string sRequete;

			// Get data table Info database.
			sRequete = @"SELECT
	df.PhysicalName as FILE_PATH,
	df.Type as FILE_TYPE_SHORT,
	df.Type_desc as FILE_TYPE_DESC,
	FILEADD.FILE_PHYTOTALSIZE AS FILE_PHYTOTALSIZE,
	FILEADD.FILE_PHYUSEDSIZE AS FILE_PHYUSEDSIZE,
	FILEADD.FREE_SPACE AS FREE_SPACE,
	(SELECT CAST (sss.the_sum / sizebase.size * 8 * 1024 AS INTEGER)
	FROM (
		SELECT sum(DATALENGTH(iep.data)/1024.0) as the_sum
		FROM
		accessgroup
		INNER JOIN strategy_stringtable_entry and ON and.stringtableid = accessgroup.name_a_stringtable
		inner join strategygroup_spacestrategy gs on accessgroup.objectid = gs.strategygroupid
		inner join strategy_object_a so on gs.spacestrategyid = so.objectid
		inner join space_occurence a on a.objectid = so.unnamed_a
		left join element_ref er on er.objectid = so.unnamed_a
		inner join instance_ref ir on ir.objectid = er.unnamed_a
		left join instance_ref_path_to_root_arr irp on irp.this = er.unnamed_a
		inner join instance i on i.objectid = ir.instanceid
		inner join exchange_item_part iep on iep.replicateid = i.objectid
		where and.language_object = 0
		) sss
	INNER JOIN (
		SELECT CAST(SUM(CAST(size AS MONEY) * 8192 / 1024 / 1024)
		AS DECIMAL(15, 2)) AS size FROM sys.database_files) sizebase on
	1 = 1) AS FILEADD_SIZE_REPLICATE
FROM
	(SELECT
		physical_name as Physicalname,
		type as type,
		type_desc as Type_desc
	FROM master.sys.master_files
	WHERE master.sys.master_files.database_id =(SELECT TOP 1 dbid FROM sys.sysdatabases WHERE name = @Database)) AS df
LEFT JOIN
(
	SELECT
	CAST (FILEINFO.TOTAL_EXTENTS * 64.0 / 1024 AS MONEY) AS FILE_PHYTOTALSIZE,
	CAST (FILEINFO.USED_EXTENTS * 64.0 / 1024 AS MONEY) AS FILE_PHYUSEDSIZE,
	(CAST (FILEINFO.TOTAL_EXTENTS * 64.0 / 1024 AS MONEY) - CAST (FILEINFO.USED_EXTENTS * 64.0 / 1024 AS MONEY)) AS FREE_SPACE
	FROM
		(SELECT
		SUM(total_extents) AS TOTAL_EXTENTS,sum(allocated_extents) AS ALLOCATED_EXTENTS,SUM(used_extents) AS USED_EXTENTS, error	FROM sys.dm_db_file_space_usage) AS FILEINFO ) AS FILEADD ON
	1 = 1";

			DataTable dataBaseInformation = new DataTable();

			using (DbDataReader readerBase = ConnexionManager.PlmMain.GetReader(sRequete))
			{
				dataBaseInformation.Load(readerBase);

				// Columns loaded from a reader can come back read-only from the result schema.
				// These are made writable so the loop below can overwrite FILE_TYPE_DESC, and
				// MaxLength 20 bounds the text written there.
				dataBaseInformation.Columns[@"FILE_TYPE_DESC"].ReadOnly = false;
				dataBaseInformation.Columns[@"FREE_SPACE"].ReadOnly = false;

				dataBaseInformation.Columns[@"FILE_TYPE_DESC"].MaxLength = 20;
			}

			// Get Partition.
			string sRequeteDisk = @"SELECT ID AS ID, NAME AS Label, SIZE AS Available_Space FROM SP_DISK";
			DataTable dtDisk = new DataTable();

			using (DbDataReader readerDataBase = ConnexionManager.PlmMain.GetReader(sRequeteDisk))
			{
				dtDisk.Load(readerDataBase);
				dtDisk.PrimaryKey = new DataColumn[] { dtDisk.Columns[0] };
			}

			for (int compteurinfo = 0; compteurinfo < dataBaseInformation.Rows.Count; compteurinfo++)
			{
				// Each file path is reduced to its drive root, and the text before the colon
				// becomes the lookup key: D:\Data\base.mdf becomes D:\, which gives the key D. The
				// root must contain a colon, because IndexOf would return -1 and Substring would
				// then throw. When SP_DISK has the key, FILE_TYPE_DESC becomes that row's second
				// column followed by Go; otherwise the file type description stays.
				dataBaseInformation.Rows[compteurinfo]["FILE_PATH"] = new DirectoryInfo(Path.GetDirectoryName(dataBaseInformation.Rows[compteurinfo]["FILE_PATH"].ToString())).Root;
				DataRow drDisk = dtDisk.Rows.Find(dataBaseInformation.Rows[compteurinfo]["FILE_PATH"].ToString().Substring(0, dataBaseInformation.Rows[compteurinfo]["FILE_PATH"].ToString().IndexOf(':')));
				if (drDisk != default(DataRow))
				{
					dataBaseInformation.Rows[compteurinfo]["FILE_TYPE_DESC"] = (String)drDisk[1].ToString() + " Go";
				}
			}
			// Applied after the loop, once every FILE_PATH holds only a short drive root.
			dataBaseInformation.Columns["FILE_PATH"].MaxLength = 10;

			// Per-table size query grouped WITH ROLLUP, so rows where GROUPING(index_id) = 1 sum
			// the used pages over all indexes. The size in KB is used pages × 8. TABLE_SIZE_STR
			// pairs a number with a unit: Go above 1,000,000 KB, Mo above 1000 KB and Ko
			// otherwise, and the number is 1 when the size is under 1.
			const string fileTemporaryRequests = @"SELECT DATA_BASE_NAME = DB_NAME() , TABLE_NAME = t.NAME , DATA_BASE_OBJECT_TYPE = t.type_desc , TABLE_SECTION_ID = p.PARTITION_NUMBER , ROW_COUNT = p.ROWS , METADATA_VALUE = s.row_count ,
                    TABLE_SIZE = CASE WHEN GROUPING(i.index_id) = 1 THEN SUM(p.USED_PAGE_COUNT) * 8 ELSE MAX(p.USED_PAGE_COUNT) * 8 END,
                    TABLE_SIZE_STR= CASE WHEN (CASE WHEN GROUPING(i.index_id) = 1 THEN SUM(p.USED_PAGE_COUNT) * 8 ELSE MAX(p.USED_PAGE_COUNT) * 8 END)>1000000 THEN CAST ((CASE WHEN GROUPING(i.index_id) = 1 THEN SUM(p.USED_PAGE_COUNT) * 1 ELSE MAX(p.USED_PAGE_COUNT) * 1 END)/1000000.00  AS  DECIMAL(36,2)) WHEN  (CASE WHEN GROUPING(i.index_id) = 1 THEN SUM(p.USED_PAGE_COUNT) * 8 ELSE MAX(p.USED_PAGE_COUNT) * 8 END)> 1000 THEN CAST(CAST((CASE WHEN GROUPING(i.index_id) = 1 THEN SUM(p.USED_PAGE_COUNT) * 1 ELSE MAX(p.USED_PAGE_COUNT) * 1 END)/1000.00 AS DECIMAL(36,2)) AS VARCHAR(50))
                    WHEN (CASE WHEN GROUPING(i.index_id) = 1 THEN SUM(p.USED_PAGE_COUNT) * 8 ELSE MAX(p.USED_PAGE_COUNT) * 8 END)<1 THEN '1' ELSE CAST (CAST((CASE WHEN GROUPING(i.index_id) = 1 THEN SUM(p.USED_PAGE_COUNT) * 8 ELSE MAX(p.USED_PAGE_COUNT) * 8 END)/1.00 AS DECIMAL(36,0)) AS VARCHAR(50)) END + ' ' +CASE WHEN (CASE WHEN GROUPING(i.index_id) = 1 THEN SUM(p.USED_PAGE_COUNT) * 8 ELSE MAX(p.USED_PAGE_COUNT) * 8 END)>1000000 THEN N'Go'  WHEN (CASE WHEN GROUPING(i.index_id) = 1 THEN SUM(p.USED_PAGE_COUNT) * 8 ELSE MAX(p.USED_PAGE_COUNT) * 8 END)>1000 THEN N'Mo'  ELSE N'Ko'  END

                    FROM Sys.OBJECTS AS t JOIN Sys.INDEXES AS i ON t.OBJECT_ID=i.OBJECT_ID JOIN Sys.PARTITIONS AS p ON i.OBJECT_ID=p.OBJECT_ID AND i.index_id=p.index_id JOIN SYS.dm_db_partition_stats AS s ON p.partition_id=s.partition_id WHERE t.NAME in ( {0})
                    GROUP BY t.NAME , i.object_id , p.partition_number , p.ROWS, t.type_desc, s.row_count  WITH ROLLUP ORDER BY t.NAME , i.object_id ASC , p.partition_number ASC , p.ROWS ASC, t.type_desc";

			Form.dgvInfoBase.DataSource = dataBaseInformation;

			RefreshStatistics();

			string[] arrayTempTable = NormeLin.Base.TempTable.GetTempTableList();
			double sizeInfotempTable = 0;
			string splitText = string.Empty;
			// Only the first row of each table's result is read. Its TABLE_SIZE_STR is split on
			// the space, the number is added to the total with 0d as the fallback, and the unit is
			// kept. With 1.50 Mo and 2.00 Mo the label reads 3.5 Mo, and the unit shown is the one
			// from the last table that returned a row.
			for (int ID = 0; ID < arrayTempTable.Length; ID++)
			{
				String sRequete1 = fileTemporaryRequests + " " + arrayTempTable[ID];

				using (DbDataReader dr = ConnexionManager.PlmMain.GetReader(sRequete1))
				{
					if (dr.Read())
					{
						sizeInfotempTable += ObjectExtensions.ToDouble(dr[@"TABLE_SIZE_STR"].ToString().Split(' ')[0], 0d);
						splitText = dr[@"TABLE_SIZE_STR"].ToString().Split(' ')[1];
					}
				}
			}
			// The label is shown only when the summed size is positive.
			if (sizeInfotempTable > 0)
			{
				Form.lblSizeTemporaryTable.Visible = true;
				Form.lblSizeTemporaryTable.Text = Traduction.TradWord("Taille de la table temporaire") + " " + sizeInfotempTable.ToString() + " " + splitText;
			}
			else
			{
				Form.lblSizeTemporaryTable.Visible = false;
			}

			// Current server address.
			try
			{
				Form.tbCurrentServer.Text = ValvoNia.Base.Variables.ServerKey;
			}
			catch (System.Exception ex)
			{
				ElnoRa.MessageBox.Show(ex);
			}
			// Updated modules.
			RefreshModules();
		}

		private void Form_btnReindex_Click(object sender, EventArgs e)
		{
			Log.WriteLogClickButton(Form.btnReindex);

			try
			{
				// Reindexes every table returned by GetDataTableInDatabase and reports each table
				// name before working on it. If one table fails, its name and message are logged
				// and the loop moves on to the next.
				DoWorkEventHandler handler = (senderBgw, eBgw) =>
				{
					int percentProgress = 0;

					if (senderBgw is BackGroundWorkerForm bgw)
					{
						int i = 0;

						bgw.LogEnabled = true;
						bgw.ReportProgress(-1);

						DataTable defs = ConnexionManager.PlmMain.GetDataTableInDatabase(@"");

						foreach (DataRow row in defs.Rows)
						{
							i++;
							bgw.ReportProgress(percentProgress, row[@"DATA_BASE_NAME"]);

							try
							{
								NormeLin.ConnexionManager.PlmMain.ReindexDataTable(row[@"DATA_BASE_NAME"].ToString().Trim(), 100);
							}
							catch (Exception err)
							{
								bgw.AddLogMessage(@"---> " + row[@"DATA_BASE_NAME"] + System.Environment.NewLine + err.Message);
							}

							// Progress is the share of tables handled so far: after 3 of 12 tables
							// it is 3 / 12 × 100 = 25.
							percentProgress = (int)Math.Round(((double)i / (double)defs.Rows.Count) * 100);
						}

						bgw.ReportProgress(percentProgress);
					}
				};

				using (BackGroundWorkerForm bgw = new BackGroundWorkerForm(false, false, false))
				{
					{
						bgw.WorkerSupportsCancellation = true;
						bgw.TradText = false;
						bgw.TradStatusText = false;

						bgw.WorkerReportsProgress = true;
						bgw.Text = Form.btnReindex.Text;

						bgw.DoWork += handler;
						try
						{
							bgw.RunWorkerAsync();
							ElnoRa.MessageBox.Show(Traduction.TradWord(@"Réindexation finie"), @"");
						}
						finally
						{
							// The handler is detached and the statistics label refreshed even if
							// starting the worker throws.
							bgw.DoWork -= handler;

							RefreshStatistics();
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				ElnoRa.MessageBox.Show(ex);
			}
		}

		private void Form_btnTruncateTemporaryTable_Click(object sender, EventArgs e)
		{
			Log.WriteLogClickButton(Form.btnTruncateTemporaryTable);

			try
			{
				DoWorkEventHandler handler = (senderBgw, eBgw) =>
				{
					if (senderBgw is BackGroundWorkerForm bgw)
					{
						// The truncation process's progress and log events are forwarded to the
						// worker form, and the process is disposed even if Run throws.
						TruncateTempTableProcess process = new TruncateTempTableProcess();
						try
						{
							process.ProgressChanged += (senderProcess, eProcess) => { bgw.ReportProgress(eProcess.Percent, eProcess.StatusText); };
							process.Log += (senderProcess, eProcess) => { bgw.AddLogMessage(eProcess.Message); };

							process.Run();
						}
						finally
						{
							process.Dispose();
						}
					}
				};

				using (BackGroundWorkerForm bgw = new BackGroundWorkerForm(false, false, false))
				{
					{
						bgw.WorkerSupportsCancellation = true;
						bgw.TradText = false;
						bgw.TradStatusText = false;

						bgw.WorkerReportsProgress = true;
						bgw.Text = Form.btnTruncateTemporaryTable.Text;

						bgw.DoWork += handler;
						try
						{
							bgw.RunWorkerAsync();
							ElnoRa.MessageBox.Show(Traduction.TradWord("Troncature de la table temporaire finie"), @"");
						}
						finally
						{
							bgw.DoWork -= handler;
							// The size label is hidden after the truncation, whether or not it
							// succeeded, instead of being recomputed.
							Form.lblSizeTemporaryTable.Visible = false;
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				ElnoRa.MessageBox.Show(ex);
			}
		}

		private void Form_btnClearAndUpdateUsedModule_Click(object sender, EventArgs e)
		{
			Log.WriteLogClickButton(Form.btnClearAndUpdateUsedModule);

			try
			{
				using (BackGroundWorkerForm bgw = new BackGroundWorkerForm(false, false, false))
				{
					{
						// Uses DataBaseManagement_DoWork, which is also reached through
						// updateCallback after a successful licence update. This worker offers no
						// progress and no cancellation.
						DoWorkEventHandler handler = DataBaseManagement_DoWork;

						bgw.TradText = false;
						bgw.TradStatusText = false;

						bgw.WorkerSupportsCancellation = false;
						bgw.WorkerReportsProgress = false;
						bgw.Text = Form.btnClearAndUpdateUsedModule.Text;

						bgw.DoWork += handler;
						try
						{
							bgw.RunWorkerAsync();

							ElnoRa.MessageBox.Show(Traduction.TradWord("Vidage et mise à jour des modules finis"), @"");

							// The module tree is rebuilt only when the work returns without
							// throwing, while the statistics label is refreshed in every case.
							RefreshModules();
						}
						finally
						{
							bgw.DoWork -= handler;
							RefreshStatistics();
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				ElnoRa.MessageBox.Show(ex);
			}
		}

		private void Form_btnShrinkDb_Click(object sender, EventArgs e)
		{
			Log.WriteLogClickButton(Form.btnShrinkDb);

			try
			{
				using (BackGroundWorkerForm bgwProcess = new BackGroundWorkerForm(false, false, false))
				{
					{
						DoWorkEventHandler handler = (senderBgw, eBgw) =>
						{
							bgwProcess.ReportProgress(-1);
							NormeLin.ConnexionManager.PlmMain.ShrinkDataBase("");
							bgwProcess.ReportProgress(100);
						};

						bgwProcess.TradText = false;
						bgwProcess.TradStatusText = false;
						bgwProcess.WorkerSupportsCancellation = false;
						bgwProcess.WorkerReportsProgress = true;
						bgwProcess.Text = Form.btnShrinkDb.Text;

						bgwProcess.DoWork += handler;
						try
						{
							bgwProcess.RunWorkerAsync();

							ElnoRa.MessageBox.Show(Traduction.TradWord("Compactage de base de données terminé"), "");
						}
						finally
						{
							bgwProcess.DoWork -= handler;
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				ElnoRa.MessageBox.Show(ex);
			}
		}

		private void Form_btnShrinkLogFile_Click(object sender, EventArgs e)
		{
			Log.WriteLogClickButton(Form.btnShrinkLogFile);

			try
			{
				using (BackGroundWorkerForm bgwProcess = new BackGroundWorkerForm(false, false, false))
				{
					{
						DoWorkEventHandler handler = (senderBgw, eBgw) =>
						{
							bgwProcess.ReportProgress(-1);
							// The log file shrink receives the name of the current database.
							NormeLin.ConnexionManager.PlmMain.ShrinkLogFile(NormeLin.ConnexionManager.PlmMain.DbName);
							bgwProcess.ReportProgress(100);
						};

						bgwProcess.Text = Form.btnShrinkLogFile.Text;
						bgwProcess.TradStatusText = false;
						bgwProcess.TradText = false;
						bgwProcess.WorkerReportsProgress = true;
						bgwProcess.WorkerSupportsCancellation = false;

						bgwProcess.DoWork += handler;
						try
						{
							bgwProcess.RunWorkerAsync();

							ElnoRa.MessageBox.Show(Traduction.TradWord("Compactage du fichier de log terminé"), "");
						}
						finally
						{
							bgwProcess.DoWork -= handler;
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				ElnoRa.MessageBox.Show(ex);
			}
		}

		private void RefreshStatistics()
		{
			// The label text is rewritten only when the count is positive. At zero the label is
			// hidden and keeps its old text. With 5 days it reads the translated prefix, then 5,
			// then jour(s).
			int statementDayBeforeOld = ConnexionManager.PlmMain.NbDayStatisticsNotUpdate();

			if (statementDayBeforeOld > 0)
			{
				Form.lblStatOld.Text = Traduction.TradWord(@"Stat. Utilisation non à jour depuis") + @" " + statementDayBeforeOld.ToString().Trim() + @" " + Traduction.TradWord(@"jour(s)");
			}

			if (statementDayBeforeOld > 0)
			{
				Form.lblStatOld.Visible = true;
			}
			else
			{
				Form.lblStatOld.Visible = false;
			}
		}

		private void RefreshModules()
		{
			// Captured before the tree is cleared, so that each new category node's bold italic
			// font is derived from the tree's font.
			Font defaultFontCategory = Form.advModules.Font;

			// Liste des modules.
			List<Module> listModules = new List<Module>();
			// The modules are copied into a list and sorted by feature name. A comparison that
			// throws, for example on a null Feature or Name, counts as equal instead of ending the
			// sort.
			foreach (Module module in ModuleManager.Manager.ModuleList)
			{
				listModules.Add(module);
			}
			listModules.Sort((m1, m2) =>
			{
				try
				{
					return m1.Feature.Name.CompareTo(m2.Feature.Name);
				}
				catch (Exception)
				{
					return 0;
				}
			});

			// The tree is rebuilt from scratch on every call.
			Form.advModules.Nodes.Clear();


			#region Refresh liste des modules

			string sUnlimited = Traduction.TradWord(@"(EPI illimités)");

			foreach (Module module in listModules)
			{
				// Each module node has three cells: the name (with ID and OldID in technical debug
				// mode), then Illimité or the seat count, then the expiry date in the culture's
				// short date pattern, which is null when there is no date.
				Node nModuleUtilisation = new Node();
				bool moduleUnlimited = module.Feature.Unlimited;

				if (Variables.IsModeDebugTech)
				{
					string sTextModule = string.Format(@"{0} {1} / {2}", module.Feature.Name, module.Feature.ID, module.Feature.OldID);
					nModuleUtilisation.Cells[0].Text = sTextModule;
				}
				else
				{
					nModuleUtilisation.Cells[0].Text = module.Feature.Name;
				}

				if (moduleUnlimited)
				{
					Cell cModuleUtilisation = new Cell();
					string sTrad = Traduction.TradWord("Illimité");
					cModuleUtilisation.Text = sTrad;

					nModuleUtilisation.Cells.Add(cModuleUtilisation);
				}
				else
				{
					nModuleUtilisation.Cells.Add(new Cell(module.SeatNum.ToString()));
				}

				nModuleUtilisation.Cells.Add(new Cell(module.ExperyDate?.ToString(Variables.Culture.DateTimeFormat.ShortDatePattern)));

				// A category node is found by its Name, which holds the category code set when the
				// node was created.
				Node[] aNodeCategory = Form.advModules.Nodes.Find(module.Feature.Category, false);

				if (aNodeCategory.Length > 0)
				{
					aNodeCategory[0].Nodes.Add(nModuleUtilisation);
					// From the second module of a category on, the category's second cell is
					// rewritten with the current child count, so with three modules it begins with
					// 3 licences.
					aNodeCategory[0].Cells[1].Text = string.Format("{0} licences, {1} avec EPI illimités", aNodeCategory[0].Nodes.Count, sUnlimited);
				}
				else
				{
					Node nCategory = new Node
					{
						Name = module.Feature.Category,
						Style = new ElementStyle()
						{
							Font = new Font(defaultFontCategory, FontStyle.Bold | FontStyle.Italic)
						}
					};
					// An empty second cell is added so that Cells[1] exists when later modules of
					// this category write the count into it.
					nCategory.Cells.Add(new Cell());

					Form.advModules.Nodes.Add(nCategory);

					// The node's own text is the category description followed by ( ), while the
					// count text goes only into the second cell.
					nCategory.Text = Features.GetCategoryDescription(module.Feature.Category) + " ( )";
					nCategory.Nodes.Add(nModuleUtilisation);
				}
			}

			#endregion

			// Sorting is done once all nodes are added, and then the whole tree is expanded.
			Form.advModules.Nodes.Sort();
			Form.advModules.ExpandAll();
		}

		#endregion

		private void Form_btnUpdateTrad_Click(object sender, EventArgs e)
		{
			Log.WriteLogClickButton(Form.btnUpdateTrad);

			try
			{
				// Reads the translations file Path.ini from the base folder and writes each
				// language's entries into that language's translation table. It then reloads the
				// in-memory dictionary.
				DoWorkEventHandler handler = (senderBgw, eBgw) =>
				{
					int percentProgress = 0;

					if (senderBgw is BackGroundWorkerForm bgw)
					{
						int nb = 0;

						bgw.LogEnabled = true;
						bgw.ReportProgress(-1);

						TranslationsFile mapInOut = new TranslationsFile();
						mapInOut.Open(Path.Combine(Param.sBaseFolder, @"Path.ini"));

						LanguageCollection langCol = LanguageCollection.GetAll();

						foreach (KeyValuePair<string, TranslationsDataList> kpMap in mapInOut.AllTrad)
						{
							// The language key from the file is trimmed, upper-cased and compared
							// with each known language value. A key with no match is skipped
							// together with all its lines.
							int valLangue = -1;
							foreach (Language lang in langCol)
							{
								if (lang.LanguageValue.ToString().Trim().ToUpper() == kpMap.Key.Trim().ToUpper())
								{
									valLangue = lang.Value;
									break;
								}
							}

							if (valLangue > -1)
							{

								Trad_Table tradTable = Trad_Factory.GetTradLang(valLangue);

								foreach (TranslationsData line in kpMap.Value)
								{
									nb++;
									bgw.ReportProgress(percentProgress);

									// Lines with a blank key still count towards progress but are
									// not written.
									if (line.Key.Trim() != string.Empty)
									{
										// The key is escaped with StringToRowFilter before it goes
										// into the row filter. The first matching row is updated
										// in place; when no row matches, a new row with language,
										// key and texts is added.
										DataRow[] drs = tradTable.SelectDataRows(@"trad_lang = " + valLangue.ToString() + @" AND trad_cle = '" + line.Key.Trim().StringToRowFilter() + @"'");

										if (drs.Length > 0)
										{
											drs[0].ToSpRow<Trad_Row>().TRAD_MESS = line.Text.Trim();
											drs[0].ToSpRow<Trad_Row>().TRAD_BOO_MESS = line.IsTranslated ? 1 : 0;
											drs[0].ToSpRow<Trad_Row>().TRAD_CLE_FE = line.FeKey;
											drs[0].ToSpRow<Trad_Row>().TRAD_MOBILE = line.Mobile ? 1 : 0;
										}
										else
										{
											Trad_Row row = new Trad_Row(tradTable.GetTable());

											row.TRAD_MESS = line.Text.Trim();
											row.TRAD_BOO_MESS = line.IsTranslated ? 1 : 0;
											row.TRAD_LANG = valLangue;
											row.TRAD_CLE = line.Key.Trim();
											row.TRAD_CLE_FE = line.FeKey;
											row.TRAD_MOBILE = line.Mobile ? 1 : 0;

											tradTable.NewRow(row);
										}
									}

									// Progress counts lines against NbTrad for the whole file:
									// after 250 of 1000 lines it is 25.
									percentProgress = (int)Math.Round(((double)nb / (double)mapInOut.NbTrad) * 100);
								}

								// Saved once per language, after all its lines are processed.
								tradTable.FactorySave();
							}
						}

						bgw.ReportProgress(percentProgress);

						// Reloaded after every language has been saved, so that the new texts are
						// used.
						Trad_Factory.ChargeDictionnaireTrad();
					}
				};

				using (BackGroundWorkerForm bgw = new BackGroundWorkerForm(false, false, false))
				{
					{
						bgw.WorkerSupportsCancellation = true;
						bgw.TradText = false;
						bgw.TradStatusText = false;

						bgw.WorkerReportsProgress = true;
						bgw.Text = Form.btnUpdateTrad.Text;

						bgw.DoWork += handler;
						try
						{
							bgw.RunWorkerAsync();
							ElnoRa.MessageBox.Show(Traduction.TradWord("Importation des traductions terminé"), "");
						}
						finally
						{
							bgw.DoWork -= handler;
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				ElnoRa.MessageBox.Show(ex);
			}
		}

		private void Form_btnActivateCLR_Click(object sender, EventArgs e)
		{
			// Runs directly on the calling thread, without a worker form or a click log entry.
			ConnexionManager.PlmMain.ActivateCLR();
		}

		private void Form_btnDeleteRevision_Click(object sender, EventArgs e)
		{
			Log.WriteLogClickButton(Form.btnDeleteRevision);

			try
			{
				using (BackGroundWorkerForm bgwProcess = new BackGroundWorkerForm(false, false, false))
				{
					{
						DoWorkEventHandler handler = (senderBgw, eBgw) =>
						{
							bgwProcess.ReportProgress(-1);
							// The number returned by DeleteRevision is passed to the completed
							// handler through Result.
							eBgw.Result = NormeLin.ConnexionManager.PlmMain.DeleteRevision();
							bgwProcess.ReportProgress(100);
						};

						RunWorkerCompletedEventHandler handlerEvent = (senderBgw, eBgw) =>
						{
							// Revision management is turned off only when the result converts to a
							// number above zero; a value that doesn't convert counts as 0. The
							// delete button's visibility reads this setting only in the
							// constructor.
							if (ObjectExtensions.ToInt32(eBgw.Result, 0) > 0)
							{
								Param.GestionRevision = false;
							}
						};

						bgwProcess.Text = Form.btnDeleteRevision.Text;
						bgwProcess.WorkerSupportsCancellation = false;
						bgwProcess.WorkerReportsProgress = true;
						bgwProcess.TradStatusText = false;
						bgwProcess.TradText = false;

						bgwProcess.DoWork += handler;
						bgwProcess.RunWorkerCompleted += handlerEvent;
						try
						{
							bgwProcess.RunWorkerAsync();

							ElnoRa.MessageBox.Show(Traduction.TradWord("La suppression des révisions périmées est terminée"), "");
						}
						finally
						{
							bgwProcess.DoWork -= handler;
							bgwProcess.RunWorkerCompleted -= handlerEvent;
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				ElnoRa.MessageBox.Show(ex);
			}
		}

		private void Form_btnFetchLicenseUpdate_Click(object sender, EventArgs e)
		{
			// The button stays disabled and the wait cursor is shown for the whole fetch, and both
			// are restored at the end of the handler.
			Form.Cursor = Cursors.WaitCursor;
			Form.btnFetchLicenseUpdate.Enabled = false;
			licLog = new List<string>();

			// Each failure path adds a resource message to licLog instead of throwing, so a result
			// is still posted below.
			if (!Manager.Initialized)
			{
				licLog.Add(Properties.Resources.KB2476_NO_HELPER_OBJECT);
			}
			else
			{
				var helper = Manager.EnforcementHelper;
				if (helper == null)
				{
					licLog.Add(Properties.Resources.KB2476_NO_HELPER_OBJECT);
				}
				else
				{
					try
					{
						var ldkHelper = helper as LDKHelper;
						if (ldkHelper != null)
						{
							// Fetch updates.
							if (!ldkHelper.PerformFetchUpdates(updateCallback))
							{
								ElnoRa.MessageBox.Show(Traduction.TradWord("Cant_Fetch_Licence_Key"),
													Traduction.TradWord("Mise à jour des licences de SPSystem"));
							}
						}
						else
						{
							licLog.Add(Properties.Resources.KB2476_NO_VALID_LDK);
						}
					}
					catch (Exception ex)
					{
						licLog.Add(Properties.Resources.KB2476_NO_PERFORM_FETCH + ex.Message);
					}
				}

			}

			// The result is posted whatever happened, with the log entries joined by newlines. If
			// the callback was never called, licStatus still holds the value left by the last
			// reset.
			SpAzClientHelper.PostPlmLicenceFetchResult(SpAzClientHelper.CloudProgramSource.Plm, licStatus, string.Join(Environment.NewLine, licLog));

			if (licStatus == SpAzClientHelper.CloudLicenceUpdateStatus.NoUpdate)
			{
				ElnoRa.MessageBox.Show(Traduction.TradWord("Cant_Fetch_Licence_Key_Offliine"),
									Traduction.TradWord("Mise à jour des licences de SPSystem"));
			}

			licStatus = SpAzClientHelper.CloudLicenceUpdateStatus.Unknown;

			Form.Cursor = Cursors.Default;
			Form.btnFetchLicenseUpdate.Enabled = true;
		}

		#endregion

		#region Genral

		/// <summary>
		/// Builds a new database source module, updates its table, and installs it as the module
		/// manager's source. It then raises both reload flags, updates the software data and posts
		/// through the cloud helper. This runs inside the module button's worker.
		/// </summary>
		private void DataBaseManagement_DoWork(object senderBgw, DoWorkEventArgs eBgw)
		{
			DataBaseSourceModule module = new DataBaseSourceModule(false);

			module.UpdateTableWithProtectManager();

			ModuleManager.Manager.SetSourceModule(module);

			pReloadMenu = true;
			pReloadParameters = true;

			Helper.SoftwareHelper.UpdateSoftwareData(Helper.SoftwareHelper.SoftwareName.Solrozo, SpDatabase);
			SpAzClientHelper.PostPlmLicenceSnitch(SpAzClientHelper.CloudProgramSource.Plm);
		}
		#endregion
	}
}
