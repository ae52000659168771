/*
 * Exports feedback records for the current company to a spreadsheet file. After a license check,
 * Run writes a header row from Fb3Header, then one row per record fetched after the stored
 * last-processed id, and saves the workbook as CSV or XLSX in the given folder under a timestamped
 * name. The options object holds the format, the CSV separator and that id cursor. SetOptions or
 * DeserializeOptions replace it, the options dialog edits it, and Run advances its cursor only
 * after a file is written.
 */
namespace Jalvavel.Interfaces.Feedback.Seldelio.Fb3.Excel.Export
{
	using Processes.Base.Link;
	using Processes.Api.Model.Link;
	using VelviLor;
	using ValvoNia.Base;
	using ValvoNia.Base.Attributes;
	using ValvoNia.Base.Collections;
	using ValvoNia.Base.Enums;
	using ValvoNia.Base.Exceptions;
	using ValvoNia.Base.Extensions;
	using ValvoNia.Base.Tools;
	using ValvoNia.Base.Xls;
	using NormeLin;
	using NormeLin.Base.Link;
	using NormeLin.Plm.Feedback.FeedbackAlrCsl;
	using Processes.Api.Link;
	using SmartXLS;
	using System;
	using System.IO;
	using System.Windows.Forms;

	[LinkObjectInfoAttribute(LinkType.Export)]
	public class Export : IFeedbackDataExport
	{
		private FeatureInfo softProtect;
		private string exportFolderPath;
		private bool readOnly;
		private ExportOptions options;

		public bool HasOptions { get { return true; } }
		public string Name { get { return "Fb3 Export";  } }

		/// <summary>
		/// The feature entry is read only when Manager is initialized; otherwise softProtect stays
		/// null and is passed as null to every later license check.
		/// </summary>
		public Export()
		{
			if (Manager.Initialized)
			{
				this.softProtect = Manager.CompleteFeatureInfoList[Features.CustomInterface];
			}

			this.options = new ExportOptions();
		}
		private string GetMeasureString(double value)
		{
			string result = value.ToString();
			if ((value % 1) != 0)
			{
				result = ConversionFunctions.DoubleToString(value, 2, ".");
			}

			return result;
		}
		/// <summary>
		/// Throws ProtectException without a license. Otherwise it hands the current options object
		/// and the readOnly flag to the form manager, disposes the manager once the modal dialog
		/// closes, and returns that dialog's result.
		/// </summary>
		public DialogResult ShowDialogOptions()
		{
			if (!this.CheckLicense())
			{
				throw new ProtectException();
			}
			DialogResult result = DialogResult.None;
			using (FormExportOptionsManager formManager = new FormExportOptionsManager(this.options, this.readOnly))
			{
				formManager.Load();
				result = formManager.ShowDialog();
			}

			return result;
		}
		/// <summary>
		/// A null argument leaves the current options unchanged, and any type other than
		/// ExportOptions throws. The object is kept by reference, so the cursor update made by Run
		/// is visible through the caller's instance.
		/// </summary>
		public void SetOptions(LinkOptions options)
		{
			if (options != null)
			{
				ExportOptions optionsAsExportOptions = options as ExportOptions;
				if (optionsAsExportOptions == null)
				{
					throw new ArgumentOutOfRangeException();
				}

				this.options = optionsAsExportOptions;
				if (Param.UniteDefaut)
				{
					this.options.Unit = Param.Unite;
				}
			}
		}
		public LinkOptions GetOptions()
		{
			return this.options;
		}
		public String SerializeOptions()
		{
			return LinkDllLoader.Serialize(this.options);
		}
		/// <summary>
		/// A null result or one of another type falls back to default options, so options is never
		/// null afterwards.
		/// </summary>
		public void DeserializeOptions(string xml)
		{
			this.options = LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions;
			if (this.options == null)
			{
				this.options = new ExportOptions();
			}
			if (Param.UniteDefaut)
			{
				this.options.Unit = Param.Unite;
			}
		}

		public bool CheckLicense()
		{
			return LinkExtensions.CheckFeedbackDataExportLicense(this.softProtect);
		}

		/// <summary>
		/// Returns without writing any file when the query yields nothing. In that case the cursor
		/// stays as it was and the caller can run again later.
		/// </summary>
		public void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters)
		{
			if (!this.CheckLicense())
			{
				throw new ProtectException();
			}

			string path = default(string);

			this.exportFolderPath = exportFolderPath;
			WorkBook workbook = new WorkBook();

			int row = 0;

			Fb3Header fieldNames = new Fb3Header();
			// Row 0 receives the header names, one per column in list order.
			for (int i = 0; i < fieldNames.HeaderLines[0].Items.Count; i++)
			{
				workbook.setText(row, i, fieldNames.HeaderLines[0].Items[i]);
			}

			FeedbackAlrCsl_Table lines = FeedbackAlrCsl_Factory.GetForFb3Export(CurrentCompany.ID, this.options.LastProcessedFeedbackId);
			if (lines != null && lines.Count > 0)
			{
				row++;
				foreach (FeedbackAlrCsl_Row line in lines)
				{
					int column = 0;


					workbook.setText(row, column++, Convert.ToString(line.WS_NAM).Trim());

					string dateDebut = Convert.ToString(line.FAC_DAT_DEB).Trim();
					string heureDebut = null;
					DateTime? convertedDateDebut = null;

					// If parsing fails, the trimmed raw text stays in the date column and the
					// start-time cell gets null.
					if (!string.IsNullOrWhiteSpace(dateDebut))
					{
						try
						{
							convertedDateDebut = DateTime.Parse(dateDebut, Variables.Culture);
							heureDebut = convertedDateDebut.Value.ToString(@"hh\:mm\:ss");
							dateDebut = convertedDateDebut.Value.ToString(@"dd/MM/yyyy");
						}
						catch { }
					}

					workbook.setText(row, column++, dateDebut);

					workbook.setText(row, column++, heureDebut);
					workbook.setText(row, column++, Convert.ToString(line.FAC_TYP).Trim());
					// The two values are joined untrimmed with a hyphen, for example 12 and 3 give
					// "12-3".
					workbook.setText(row, column++, string.Format(@"{0}-{1}", Convert.ToString(line.FAC_AL1), Convert.ToString(line.FAC_AL2)));
					workbook.setText(row, column++, Convert.ToString(line.DESCRIPTION).Trim().Replace(Environment.NewLine, ""));
					workbook.setText(row, column++, Convert.ToString(line.FAC_OPE).Trim());


					// Only the time part of the end value is written; its date feeds the duration
					// below.
					string dateFin = Convert.ToString(line.FAC_DAT_FIN).Trim();
					string heureFin = null;
					DateTime? convertedDateFin = null;

					if (!string.IsNullOrWhiteSpace(dateFin))
					{
						try
						{
							convertedDateFin = DateTime.Parse(dateFin, Variables.Culture);
							heureFin = convertedDateFin.Value.ToString(@"hh\:mm\:ss");
						}
						catch { }
					}

					workbook.setText(row, column++, heureFin);

					// The duration is set only when both values parsed. For example, a start of
					// 10:00:00 and an end of 10:01:30 give "90", and an end before the start gives
					// a negative number.
					string metaTempsDeConnexion = @"";
					if (convertedDateDebut != null && convertedDateFin != null)
						metaTempsDeConnexion = convertedDateFin.Value.Subtract(convertedDateDebut.Value).TotalSeconds.ToString();

					workbook.setText(row, column++, metaTempsDeConnexion);

					++row;
				}
				// Takes the id of the last row returned, so the next run starts after it only if
				// the rows come back in ascending id order; the cursor moves once the file is written.
				int lastFeedbackId = lines[lines.Count - 1]["FAC_CFE_ID"].ToInt32(0);

				InterfaceFileFormat format = this.options.Format;

				// Any format other than CSV writes an XLSX file.
				if (format != InterfaceFileFormat.CSV)
				{
					// The timestamp has no dots, so ChangeExtension appends the extension. Two
					// runs in the same second produce the same path.
					path = Path.Combine(exportFolderPath, string.Format(@"{0} {1}", @"ExportFeedbacAR", DateTime.Now.ToString(@"yyyy-MM-dd-HH-mm-ss")));
					path = Path.ChangeExtension(path, ".xlsx");
					workbook.writeXLSX(path);
				}
				else
				{
					path = Path.Combine(exportFolderPath, string.Format(@"{0} {1}", @"ExportFeedbacAR", DateTime.Now.ToString(@"yyyy-MM-dd-HH-mm-ss")));
					path = Path.ChangeExtension(path, ".csv");
					// char.Parse needs a separator of exactly one character; otherwise it throws
					// before the file is written and before the cursor moves.
					workbook.WriteCSV(path, char.Parse(this.options.CSVSeparator), false);
				}
				// The new cursor lives only in the options object and lasts beyond this instance
				// only if the caller serializes it.
				this.options.LastProcessedFeedbackId = lastFeedbackId;
			}
		}

		/// <summary>
		/// The flag takes effect the next time the options dialog is opened.
		/// </summary>
		public void SetReadOnly(bool value)
		{
			this.readOnly = value;
		}
	}
}
