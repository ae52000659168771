/*
 * Copies the CN programs of nested bars into an export folder, optionally rewriting cast values on
 * the way. Run collects the process ids and sends bar ids to ProcessBar. ProcessBar finds each
 * nesting result xml, matches bar GUIDs to program names, then calls CastModification to copy each
 * program. When the Cast option is set, EditText first writes a rewritten temporary copy. Run must
 * set outputDirectory before ProcessBar runs, because both ProcessBar and CastModification read
 * it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Jalvavel.Solrozo.Base.Helpers;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.WorkstationType;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Production;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;

namespace Jalvavel.Interfaces.WA.PlateNesting.Export
{
	public class Export : ILinkPostPro, ILinkObject, SOLVEVANReadOnly
	{
		#region Fields

		/// <summary>
		/// Starts as defaults. SetOptions and DeserializeOptions replace it, and both keep it
		/// non-null.
		/// </summary>
		private ExportOptions exportOptions;

		private bool isReadOnly;

		private string outputDirectory;

		/// <summary>
		/// Kept across calls. ProcessBar reuses the previous table when outputDirectory is empty.
		/// </summary>
		private DataTable dtBarIds;

		private IExportThreadingManager threadingManager;

		private Regex regexXmlCleaner;

		#endregion Fields

		#region Properties

		public bool HasOptions => true;

		public string Name => "Plateau";

		/// <summary>
		/// Built lazily on first use and then reused. It matches runs of optional spaces or tabs
		/// followed by line breaks.
		/// </summary>
		private Regex XmlCleaner
		{
			get
			{
				if (this.regexXmlCleaner is null)
				{
					this.regexXmlCleaner = new global::System.Text.RegularExpressions.Regex("([\\t ]*[\\r\\n]+)+", RegexOptions.Multiline | RegexOptions.Compiled);
				}
				return this.regexXmlCleaner;
			}
		}

		#endregion Properties

		#region Constructors

		public Export()
		{
			this.exportOptions = new ExportOptions();
		}

		#endregion Constructors

		#region Methods

		/// <summary>
		/// Passes the same outputFile to every bar. A non-null value sends all copies to one path,
		/// and each copy overwrites the one before.
		/// </summary>
		private void CastModification(List<BarInfo> barsInfo, string outputFile = null)
		{
			if (barsInfo != null && barsInfo.Count > 0)
			{
				foreach (BarInfo barInfo in barsInfo)
				{
					this.CastModification(barInfo, outputFile);
				}
			}
		}

		/// <summary>
		/// The default target is outputDirectory plus the program's file name. Bars with a blank
		/// PgmName are skipped, for example when the program lookup failed. If EditText throws, the
		/// exception reaches ProcessBar's handler.
		/// </summary>
		private void CastModification(BarInfo barInfo, string outputFile = null)
		{
			if (outputFile is null)
			{
				outputFile = global::System.IO.Path.Combine(this.outputDirectory, global::System.IO.Path.GetFileName(barInfo.PgmName ?? string.Empty));
			}
			string textFileTemp = null;
			string pgmName = barInfo.PgmName;
			if (!string.IsNullOrWhiteSpace(pgmName))
			{
				string sourceFile = global::System.IO.Path.Combine(global::Jalvavel.Solrozo.Base.Helpers.SolrozoPathHelper.GetMetCnPath(), pgmName);
				if (File.Exists(sourceFile))
				{
					// Rewriting needs both the Cast option and a bar cast. Otherwise the source is
					// copied unchanged.
					if (!string.IsNullOrWhiteSpace(this.exportOptions.Cast) && barInfo.BarCast.Length > 0)
					{
						textFileTemp = this.EditText(sourceFile, barInfo.BarCast);
						sourceFile = textFileTemp;
					}

					// Copy failures are logged rather than thrown, so the remaining bars are still
					// processed.
					try
					{
						File.Copy(sourceFile, outputFile, true);
					}
					catch (Exception ex)
					{
						this.threadingManager.AddLogMessage(ex);
					}
					// The temporary file from EditText is deleted after the copy, and delete
					// errors are ignored.
					if (!string.IsNullOrWhiteSpace(textFileTemp) && File.Exists(textFileTemp))
					{
						try
						{
							File.Delete(textFileTemp);
						}
						catch
						{ } // ignored
					}
				}
				else
				{
					this.threadingManager.AddLogMessage(new FileNotFoundException(Traduction.TradWord("Fichier introuvable") + ": " + sourceFile));
				}
			}
		}

		/// <summary>
		/// Writes a trimmed copy of textFile into a new temp file and returns its path. The caller
		/// must delete that file. On failure the partial temp file is deleted and the exception is
		/// rethrown.
		/// </summary>
		private string EditText(string textFile, string castValue)
		{
			string textValue = null;
			string valueInString = null;
			string textPath = global::System.IO.Path.GetTempFileName();
			StreamWriter streamWriter = null;
			try
			{
			using (StreamReader streamReader = global::ValvoNia.Base.Tools.Encoding.OpenStreamReaderWithEncoding(textFile))
			{
				// Writes with the reader's encoding.
				streamWriter = new System.IO.StreamWriter(textPath, false, streamReader.CurrentEncoding);
				while (!streamReader.EndOfStream)
				{
					string lineText = streamReader.ReadLine()?.Trim();
					if (!string.IsNullOrWhiteSpace(lineText))
					{
						// A "CD" line containing "(" sets textValue, using Left up to just past
						// its last "(". The value persists for the following lines.
						if (lineText.StartsWith("CD"))
						{
							if (lineText.Contains("("))
							{
								int indexOfClosingPortionPlateType = lineText.LastIndexOf("(") + 1;
								textValue = lineText.Left(indexOfClosingPortionPlateType).ToTrim();
							}
						}

						if (lineText.Contains(";"))
						{
							// This branch is taken only while textValue is "ML" and the Cast
							// option text occurs past position 0. valueInString is captured once,
							// from two characters after ";", and is then reused by both branches
							// on later lines.
							if (textValue == "ML" && lineText.IndexOf(this.exportOptions.Cast) > 0)
							{

								int index = lineText.IndexOf(";");
								if (string.IsNullOrWhiteSpace(valueInString))
								{
									valueInString = lineText.Substring(index + 2).ToTrim();
								}

								lineText = lineText.Replace(";" + valueInString, ";" + castValue);
							}
						}

						// Unlike the ";" case, this applies to any line with "/". Math.Min keeps
						// the Substring in range: for "AB/", index2+2 is 4 and the length is 3, so
						// the captured value is empty.
						if (lineText.Contains("/"))
						{
							int index2 = lineText.IndexOf("/");
							if (string.IsNullOrWhiteSpace(valueInString))
							{
								valueInString = lineText.Substring(Math.Min(index2 + 2, lineText.Length)).ToTrim();
							}

							lineText = lineText.Replace("/" + valueInString, "/" + castValue);
						}
					}

					// Lines are written trimmed. Blank lines are written out as empty lines.
					streamWriter?.WriteLine(lineText);
				}

				streamWriter?.Flush();
				streamWriter?.Close();
				streamWriter?.Dispose();
				streamWriter = null;

				streamReader.Close();
			}
			}
			catch
			{
				streamWriter?.Dispose();
				try
				{
					File.Delete(textPath);
				}
				catch
				{ } // ignored
				throw;
			}

			return textPath;
		}

		/// <summary>
		/// Cette méthode sert à enlever les lignes vides du fichier xml résultat de la sortie de nesting
		/// </summary>
		private string CleanXMLContent(string content)
		{
			if (content is null)
			{
				throw new global::System.ArgumentNullException("content");
			}

			// Each run collapses to one newline. For example, "a\r\n  \r\n\r\nb" becomes "a", a
			// newline, then "b", and trailing spaces before a break are dropped.
			return this.XmlCleaner.Replace(content, Environment.NewLine);
		}

		/// <summary>
		/// Method to add new line characters in a XML string to display information in vertical.
		/// </summary>
		private string InsertNewLinesInXmlContent(string content)
		{
			if (content is null)
			{
				throw new global::System.ArgumentNullException("content");
			}

			global::System.String indent = new string(' ', 2);
			// With a Windows newline, "<a/>\r\n<b/>" becomes "<root>\r\n<a/>\r\n  <b/>\r\n
			// </root>". Only lines after the first get the two-space indent.
			content = string.Format("<root>\r\n{0}\r\n{1}</root>", content.Replace(Environment.NewLine, Environment.NewLine + indent), indent);
			return content;
		}

		#endregion Methods


		/// <summary>
		/// A new list is returned on each read, holding only WsType.Low.
		/// </summary>
		public List<WsType> Workstations => new List<WsType> { WsType.Low };
		public bool CreateCAM => false;
		public bool IsMixedWSType => false;
		public void Run()
		{

		}

		public void ProcessBar(List<int> processingList)
		{
			try
			{
				// Bar ids are only queried when Run has supplied an export folder.
				if (!string.IsNullOrEmpty(this.outputDirectory))
				{
					this.dtBarIds = NestBar_Factory.GetBarIdsFromProcessIds(processingList, NestingType.Normal);
				}

				if (this.dtBarIds != null)
				{
					// Rows are grouped by program file name without its extension. Each group
					// shares one nesting result xml named after that key.
					var q = this.dtBarIds
						.AsEnumerable().GroupBy(dr => Path.GetFileNameWithoutExtension(dr["cFileNameComputer"].ToString()));

					foreach (var group in q)
					{
						string resultestFilePath = null;
						resultestFilePath = Path.Combine(SolrozoPathHelper.GetMetResulPath(), group.Key + ".xml");
						// Falls back to a per-workstation subfolder; when the group has several
						// workstation codes the first path that exists is kept.
						if (!File.Exists(resultestFilePath))
						{
							foreach (string ws in group.Select(dr => dr["cMachWS_Code"].ToString()).Distinct())
							{
								resultestFilePath = Path.Combine(SolrozoPathHelper.GetMetResulPath(), ws.ToString(), group.Key + ".xml");
								if (File.Exists(resultestFilePath))
									break;
							}
						}

						if (File.Exists(resultestFilePath))
						{
							// Builds one BarInfo per row. PgmName is left null until the lookup
							// below fills it.
							var barsInfo = group.Select(dr => new BarInfo { BarGuid = dr["cGuid"].ToTrim(), BarRemark = dr["cRemarque"].ToTrim(), BarCast = dr["dCast"].ToString() }).ToList();
							var barIds = barsInfo.Select(bi => bi.BarGuid).ToArray();

							Dictionary<string, string> dic = null;
							try
							{
								// Lookup errors are swallowed. The affected bars keep a null
								// PgmName, and CastModification then skips them.
								dic = SolrozoHelper.GetPgmNames(resultestFilePath, barIds, "WR_JobData", ActcutVersion.NotDefined);
								this.AssociateBarsWithPrograms(barsInfo, dic);
							}
							catch { }

							this.CastModification(barsInfo);
						}
					}
				}
			}
			catch (Exception ex)
			{
				this.threadingManager.AddLogMessage(ex);
			}
		}

		/// <summary>
		/// Stores the export folder, then groups the process ids by entity type. Only bar groups
		/// are handled. Any other type throws, after the groups before it have already been
		/// exported.
		/// </summary>
		public bool Run(string exportFolderPath, InputValuesList valuesList, int empId, object context)
		{
			this.outputDirectory = exportFolderPath;
			var processIds = new List<int>();
			foreach (var values in valuesList)
			{
				processIds.Add(values.PcsId);
			}

			var q = Processing_Factory.GetTypesForPcsIdList(processIds);
			foreach (var kvp in q)
			{
				if (kvp.Key == ProductionEntityType.Bar)
					this.ProcessBar(kvp.Value);
				else
					throw new Exception();
			}
			return true;
		}

		/// <summary>
		/// Each dictionary entry sets PgmName on the first bar whose GUID matches exactly. Entries
		/// with no matching bar are ignored, and with duplicate GUIDs only the first bar is set.
		/// </summary>
		private void AssociateBarsWithPrograms(List<BarInfo> barsInfo, Dictionary<string, string> barPgmDict)
		{
			if (barPgmDict != null && barPgmDict.Count > 0)
			{
				foreach (var kvp in barPgmDict)
				{
					var barInfo = barsInfo.Find(match => match.BarGuid == kvp.Key);
					if (barInfo != null)
					{
						barInfo.PgmName = kvp.Value;
					}
				}
			}
		}

		#region Options

		public DialogResult ShowDialogOptions()
		{
			// CheckLicense returns true here, so the dialog always opens. The form edits the
			// current options, honouring the read-only flag.
			if (!this.CheckLicense())
			{
				throw new ProtectException();
			}
			var dr = DialogResult.None;
			using (FormExportOptionsManager f = new FormExportOptionsManager(this.exportOptions, this.isReadOnly))
			{
				f.Load();
				dr = f.ShowDialog();
			}

			return dr;
		}

		public void SetOptions(LinkOptions options)
		{
			if (options != null)
			{
				// Null leaves the current options unchanged. Any other LinkOptions type throws and
				// also keeps them.
				var exportOptions = options as ExportOptions;
				if (exportOptions == null)
					throw new ArgumentOutOfRangeException();
				this.exportOptions = exportOptions;
			}
		}

		public LinkOptions GetOptions()
		{
			return this.exportOptions;
		}

		public string SerializeOptions()
		{
			return LinkDllLoader.Serialize(this.exportOptions);
		}

		public void DeserializeOptions(string xml)
		{
			// Falls back to default options when deserializing yields nothing of this type.
			this.exportOptions = LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions;
			if (this.exportOptions == null)
				this.exportOptions = new ExportOptions();
		}

		#endregion Options

		#region ILinkObject Members

		public bool CheckLicense() => true;

		public void SetReadOnly(bool value)
		{
			this.isReadOnly = value;
		}

		#endregion ILinkObject Members
	}
}
