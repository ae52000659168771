/*
 * Exports the nesting data of a fabrication job as delimited text files, one file per run of rows
 * sharing a MEF_ID. Run checks the license and gathers the nesting ids to export. It then walks a
 * bar/part table row by row into a WorkBook, writing a POS line whenever IDNEST_ID changes and a
 * BAR line for every row. SaveWorkBook names and writes each finished workbook using the current
 * ExportOptions, which the dialog edits and SetOptions or DeserializeOptions replace.
 */
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Nesting;
using Jalvavel.Forms;
using Jalvavel.Forms.Data.Link;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Link;
using SmartXLS;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.GarraNix.JobExport
{
	public class Export : IFabricationJobExport, ILinkExport, ILinkObject, SOLVEVANReadOnly
	{
		public bool HasOptions { get; } = true;
		public string Name { get; } = "GarraNix";

		/// <summary>
		/// Set only in the constructor and left null when Manager is not initialized, so
		/// CheckLicense then fails for this object's whole life.
		/// </summary>
		private FeatureInfo softProtect = null;
		private ExportOptions options = null;
		/// <summary>
		/// Stored by Run and read by SaveWorkBook, so workbooks can only be written once Run has
		/// set it.
		/// </summary>
		private string exportFolderPath;
		private bool readOnly = false;

		public Export()
		{

			if(Manager.Initialized)
				softProtect = Manager.CompleteFeatureInfoList[Features.CustomInterface];

			options = new ExportOptions();
		}

		public void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath,
			ILinkExportParameters parameters)
		{
			if(!CheckLicense())
				throw new ProtectException();

			int linkId = linkData.Id;
			int mefId = -1;
			List<int> nesIds = new List<int>();

			this.exportFolderPath = exportFolderPath;

			FabricationJobExportParameters fjepTmp = null;
			
			if(parameters is FabricationJobExportParameters)
			{		
				fjepTmp = (FabricationJobExportParameters)parameters;
				mefId = fjepTmp.MefId;

				// A missing or empty list means every nesting returned by GetByMefIdSansProvisoire
				// for the job; a given list is used as is.
				if(fjepTmp.NestingIdList == null || fjepTmp.NestingIdList.Count == 0)
				{
					foreach(Nesting_Row row in Nesting_Factory.GetByMefIdSansProvisoire(fjepTmp.MefId))
						nesIds.Add(row.NES_ID.ToInt32());
				}
				else
					nesIds.AddRange(parameters.NestingIdList);
			}
			else
				nesIds.AddRange(parameters.NestingIdList);

			if(nesIds.Count > 0)
			{
				DataTable tab = NestBar_Factory.GetGarraNixBarPartInfos(CurrentCompany.ID, mefId);

				if(tab != null && tab.Rows.Count > 0)
				{
					int saveRow = 1;
					int saveColumn = 0;
					// Holds the MEF_ID of the workbook being filled, compared with mefIDTemp; it
					// is -1 before the first workbook.
					int nesIDTmp = -1;
					int idnestIDTmp = -1;
					WorkBook wb = null;

					foreach(DataRow row in tab.Rows)
					{
						int nesIDTemp = row["NES_ID"].ToInt32(-1);

						if(!nesIds.Contains(nesIDTemp))
							continue;

						int mefIDTemp = row["MEF_ID"].ToInt32(-1);

						int idnestIDTemp = row["IDNEST_ID"].ToInt32(-1);

						if(nesIDTemp > 0)
						{
							// A new MEF_ID saves the current workbook under the previous MEF_ID
							// and starts a fresh one at row 1. For example, MEF_IDs 3,3,8 give two
							// files: Fab3 is saved when the row with 8 is read, and Fab8 is saved
							// after the loop.
							if(mefIDTemp != nesIDTmp)
							{
								if(wb != null)
									SaveWorkBook(wb, nesIDTmp);

								nesIDTmp = mefIDTemp;

								saveRow = 1;
								saveColumn = 0;
								wb = new WorkBook();
							}

							if(wb != null)
							{
								saveColumn = 0;
								// A POS line precedes each run of equal IDNEST_IDs. For IDNEST_IDs
								// 5,5,7 the rows are: POS 5 on row 1, BARs on rows 2 and 3, POS 7
								// on row 4, BAR on row 5. Both kinds of line write nine columns,
								// blanks included, so the columns line up.
								if(idnestIDTemp != idnestIDTmp)
								{
									wb.setText(saveRow, saveColumn++, "POS");
									wb.setText(saveRow, saveColumn++, row["NES_REFFERENCE"].ToTrimmedString());
									wb.setText(saveRow, saveColumn++, row["MEF_ID"].ToTrimmedString());
									wb.setText(saveRow, saveColumn++, row["IDNEST_ID"].ToTrimmedString());
									wb.setText(saveRow, saveColumn++, "");
									wb.setText(saveRow, saveColumn++, "");
									wb.setText(saveRow, saveColumn++, row["NES_CODE_ARTICLE"].ToTrimmedString());  
									wb.setText(saveRow, saveColumn++, row["ITEMNESTING_CODE_ARTICLE"].ToTrimmedString());
									wb.setText(saveRow, saveColumn++, row["IDNEST_QUANTITY"].ToTrimmedString());   
									saveRow++;
									saveColumn = 0;

									idnestIDTmp = idnestIDTemp;
								}

								wb.setText(saveRow, saveColumn++, "BAR");
								
								wb.setText(saveRow, saveColumn++, row["NESBAR_REFFERENCE"].ToTrimmedString());
								wb.setText(saveRow, saveColumn++, row["MEF_ID"].ToTrimmedString());
								wb.setText(saveRow, saveColumn++, row["IDNEST_ID"].ToTrimmedString());
								wb.setText(saveRow, saveColumn++, row["NESBAR_CODE_ARTICLE"].ToTrimmedString());
								wb.setText(saveRow, saveColumn++, row["NESBAR_QUANTITY"].ToTrimmedString());  
								wb.setText(saveRow, saveColumn++, "");
								wb.setText(saveRow, saveColumn++, row["IDNEST_CODE_ARTICLE"].ToTrimmedString());  
								wb.setText(saveRow, saveColumn++, "");
								saveRow++;
							}
						}
					}

					// The loop only saves a workbook when the next MEF_ID begins, so the last one
					// is saved here.
					if(wb != null && nesIDTmp > 0)
					{
						SaveWorkBook(wb, nesIDTmp);
					}
				}
			}
		}

		void SaveWorkBook(WorkBook wb, int mefId)
		{
			// For mefId 42 the name is Fab42_ followed by the local time to the second; it has no
			// extension, so ChangeExtension below appends one.
			string filePath = Path.Combine(exportFolderPath, $"Fab{mefId}_{DateTime.Now.ToString("yyyyMMdd_HHmmss")}");

			switch(options.Format)
			{
				case GarraNixImportFileFormat.Easnest_1_7:
					filePath = Path.ChangeExtension(filePath, "csv");
					break;

				default:
					// Only the enum's default value gets .ddt; any other format not handled above
					// keeps the name without an extension.
					if(options.Format == default(GarraNixImportFileFormat))
						filePath = Path.ChangeExtension(filePath, "ddt");
					break;
			}

			// A cleared separator writes the default ';'; otherwise char.Parse throws unless the
			// separator is exactly one character.
			wb.WriteCSV(filePath, string.IsNullOrEmpty(options.CSVSeparator) ? ';' : char.Parse(options.CSVSeparator), false);
		}

		public DialogResult ShowDialogOptions()
		{
			if(!CheckLicense())
				throw new ProtectException();

			DialogResult result = DialogResult.None;
			// The manager binds the form to this same options object, so edits go straight into
			// it; readOnly is passed on.
			using(FormExportOptionsManager manager = new FormExportOptionsManager(options, readOnly))
			{
				manager.Load();
				result = manager.ShowDialog();
			}
			return result;
		}

		public void SetOptions(LinkOptions options)
		{
			if(options != null)
			{
				if(!(options is ExportOptions imp))
					throw new ArgumentOutOfRangeException();

				this.options = imp;
			}
		}

		public LinkOptions GetOptions()
		{
			return options as LinkOptions;
		}

		public string SerializeOptions()
		{
			return LinkDllLoader.Serialize(options);
		}

		public void DeserializeOptions(string xml)
		{
			options = LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions;
			if(options == null)
				options = new ExportOptions();
		}

		public bool CheckLicense()
		{
			return softProtect != null && softProtect.IsValid;
		}

		public void SetReadOnly(bool value)
		{
			readOnly = value;
		}
	}
}
