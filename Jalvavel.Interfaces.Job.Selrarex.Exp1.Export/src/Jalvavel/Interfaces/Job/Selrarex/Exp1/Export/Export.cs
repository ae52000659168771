/*
 * Exports a fabrication job's bar data to spreadsheet files, one file per run of consecutive rows
 * sharing a trame number, written as .xlsx or .csv according to the options. Run checks the
 * license, builds the set of nesting ids to keep, fetches the job's bar rows and fills one
 * workbook row per bar. When the trame number changes, Run hands the finished workbook to
 * SaveWorkBook and starts a new one. SaveWorkBook writes into the folder that Run stores in a
 * field. Options come from SetOptions, DeserializeOptions or the dialog.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;

using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Job.Selrarex.Exp1.Export
{
	public class Export : Jalvavel.Processes.Base.Link.IFabricationJobExport
	{
		/// <summary>
		/// Stays null when the license manager is not initialized at construction, so CheckLicense
		/// returns false and both Run and ShowDialogOptions throw.
		/// </summary>
		private VelviLor.FeatureInfo softProtect = null;
		private ExportOptions options = null;
		/// <summary>
		/// Assigned by Run before any workbook is saved, because SaveWorkBook builds its paths from
		/// it.
		/// </summary>
		private string exportFolderPath;
		/// <summary>
		/// Passed to the options form by ShowDialogOptions.
		/// </summary>
		private bool readOnly = false;

		public bool HasOptions => true;

		public string Name => "TEXT_SELRAREX";

		public Export()
		{
			if (VelviLor.Manager.Initialized)
				this.softProtect = VelviLor.Manager.CompleteFeatureInfoList[Features.CustomInterface];

			this.options = new ExportOptions();
		}

		public void Run(Jalvavel.Processes.Api.Model.Link.ILinkData linkData, Jalvavel.Processes.Base.Link.IExportThreadingManager exportThreading, string exportFolderPath, Jalvavel.Processes.Api.Model.Link.ILinkExportParameters parameters)
		{

			if (!this.CheckLicense())
				throw new VelviLor.ProtectException();

			// Lancé depuis la liaison OF
			//'***************************
			int mefId = -1;

			// Gestion du paramétrage 
			List<int> listeNestingId_ToProcess = new List<int>();

			this.exportFolderPath = exportFolderPath;

			// Only fabrication-job parameters carry a MefId; for other parameter types mefId stays
			// -1 and the given NestingIdList is used as is.
			if (parameters is Jalvavel.Processes.Plm.Link.FabricationJobExportParameters)
			{
				Jalvavel.Processes.Plm.Link.FabricationJobExportParameters fabricationJobExportParameters = (Jalvavel.Processes.Plm.Link.FabricationJobExportParameters)parameters;
				mefId = fabricationJobExportParameters.MefId;

				// A null or empty list means every nesting the factory returns for this MefId.
				if (fabricationJobExportParameters.NestingIdList == null || fabricationJobExportParameters.NestingIdList.Count == 0)
				{
					// prendre tous les nestings
					foreach (NormeLin.Plm.Nesting.Nesting_Row nestingRow in NormeLin.Plm.Nesting.Nesting_Factory.GetByMefIdSansProvisoire(fabricationJobExportParameters.MefId))
					{
						listeNestingId_ToProcess.Add(((NormeLin.Plm.Nesting.Nesting_Base_Row)nestingRow).NES_ID.ToInt32(0));
					}
				}
				else
				{                    
					// Récupération du paramétrage de la liaison
					listeNestingId_ToProcess.AddRange(parameters.NestingIdList);
				}
			}
			else
			{                
				// AddRange throws if NestingIdList is null here.
				listeNestingId_ToProcess.AddRange(parameters.NestingIdList);
			}

			// With no nesting ids, nothing is queried and no file is written.
			if (listeNestingId_ToProcess.Count > 0)
			{
				// The query is not limited to the chosen nestings, so each row is checked against
				// the list below.
				DataTable nestBarTable = NormeLin.Plm.NestBar.NestBar_Factory.GetSelrarexBarInfos(mefId, linkData.Id, "");

				if (nestBarTable != null && nestBarTable.Rows.Count > 0)
				{
					int rowIndex = 1;
					int trameNumberCurrent = -1;
					SmartXLS.WorkBook workbook = null;

					// pour chaque nesting
					foreach (DataRow nestBarTableRow in nestBarTable.Rows)
					{
						int nestingIdCurrent = nestBarTableRow["NES_ID"].ToInt32(-1);
						
						int trameNumber = default;

						// Rows without a positive NES_ID are skipped.
						if (nestingIdCurrent > 0)
						{
							trameNumber = nestBarTableRow["NBA_POS_TRAM"].ToInt32(-1);
							if (listeNestingId_ToProcess.Contains(nestingIdCurrent))
							{
								//'Sauvegarde du nesting précédent si besoin
								if (trameNumber != trameNumberCurrent)
								{
									// fermeture du nesting précédent
									if (!(workbook == null))
									{
										// Rows are grouped only while they are consecutive. For
										// example, trames 3, 3, 5 give two files: rows 1 and 2 in
										// the trame 3 workbook, then row 1 in the trame 5
										// workbook.
										SaveWorkBook(workbook, trameNumberCurrent);
									}

									trameNumberCurrent = trameNumber;
									// Data starts at row 1, so row 0 of each sheet stays empty.
									rowIndex = 1;

									// nouveau fichier
									workbook = new SmartXLS.WorkBook();
								}

								// insertion des données d'une barre de la trame
								if (!(workbook == null))
								{
									int columnIndex = 0;

									// Fills columns 0 to 3 with bar length, trame name, object
									// name and material code.
									workbook.setText(rowIndex, columnIndex++, nestBarTableRow["BAR_LONGUEUR"].ToStringValue(string.Empty));
									workbook.setText(rowIndex, columnIndex++, nestBarTableRow["TRAM_NOM"].ToStringValue(string.Empty));
									workbook.setText(rowIndex, columnIndex++, nestBarTableRow["NOM_OBJE"].ToStringValue(string.Empty));
									workbook.setText(rowIndex, columnIndex++, nestBarTableRow["CODE_MATIERE"].ToStringValue(""));

									// indice incrémenté en fin de boucle
									rowIndex += 1;
								}
							}
						}
					}

                    // fermeture du dernier fichier généré
                    if (!(workbook == null))
					{
						// The last workbook is written whatever its trame number, like the previous ones.
						SaveWorkBook(workbook, trameNumberCurrent);
					}
				}
			}
		}

        // helper function
        private void SaveWorkBook(SmartXLS.WorkBook workbook, int trameNumber)
		{
			// The name is the trame number plus a minute-precision timestamp, for example
			// Trame5_yyyyMMdd_1407 before the extension is added.
			string filePath = Path.Combine(this.exportFolderPath, string.Format("Trame{0}_{1}", trameNumber, System.DateTime.Now.ToString("yyyyMMdd_HHmm")));

			// Any other format writes nothing.
			switch (this.options.Format)
			{
				case ValvoNia.Base.InterfaceFileFormat.Excel:
					// excel
					filePath = Path.ChangeExtension(filePath, ".xlsx");
					workbook.writeXLSX(filePath);
					break;

				case ValvoNia.Base.InterfaceFileFormat.CSV:
					// csv
					filePath = Path.ChangeExtension(filePath, ".csv");
					// char.Parse throws unless the separator is exactly one character.
					workbook.WriteCSV(filePath, char.Parse(options.CSVSeparator), false);
					break;
				default:
					break;
			}
		}

		public DialogResult ShowDialogOptions()
		{
			if (!this.CheckLicense())
				throw new VelviLor.ProtectException();

			DialogResult result = DialogResult.None;

			// The using block disposes the form once ShowDialog returns.
			using (FormExportOptionsManager totalForm = new FormExportOptionsManager(this.options, this.readOnly))
			{
				totalForm.Load();
				result = totalForm.ShowDialog();
			}

			return result;
		}

		public void SetOptions(Jalvavel.Processes.Api.Model.Link.LinkOptions options)
		{
			if (options != null)
			{
				ExportOptions ot = options as ExportOptions;

				// A null argument leaves the current options unchanged, while an options object of
				// another type throws.
				if (ot is null)
				{
					throw new ArgumentOutOfRangeException();
				}
				else
				{
					this.options = ot;
				}
			}
		}

		public Jalvavel.Processes.Api.Model.Link.LinkOptions GetOptions()
		{
			return this.options;
		}

		public string SerializeOptions()
		{
			return (string)Jalvavel.Processes.Api.Link.LinkDllLoader.Serialize((Jalvavel.Processes.Api.Model.Link.LinkOptions)this.options);
		}

		public void DeserializeOptions(string xml)
		{
			// Falls back to default options when deserialization yields null or an object of
			// another type.
			this.options = Jalvavel.Processes.Api.Link.LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions;

			if (this.options == null)
			{
				this.options = new ExportOptions();
			}
		}

		public bool CheckLicense()
		{
			return (this.softProtect != null && this.softProtect.IsValid);
		}

		public void SetReadOnly(bool value)
		{
			this.readOnly = value;
		}
	}
}
