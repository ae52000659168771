/*
 * Imports a set of .3cm files on a background worker. Each path in filePath is deserialized as an
 * Xml3DFile, converted by Xml3DConverter into a Cam3D, and collected into an ImportResult that
 * GetResult returns. The import only runs when the CustomInterface feature looked up in the
 * constructor is valid; otherwise it throws ProtectException. Options are held as ImportOptions
 * and can be replaced through SetOptions or DeserializeOptions, while HasOptions is false and the
 * options dialog only shows a message. GetResult is meaningful only after BgwImportDoWork has run,
 * since the result object is created there.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;

using ValvoNia.Base;
using ElnoRa;
using ElnoRa.Link;
using ValvoNia.Cad.Cam3D;
using Jalvavel.Interfaces.Dorlafen.Xml;

using Jalvavel.Forms.Data.Link;

using Jalvavel.Processes.Api.Model.Link;

using Jalvavel.Processes.Api.Link;
using Jalvavel.Interfaces.Dorlafen.Converter;
using VelviLor;
using ValvoNia.Base.Enums;

namespace Jalvavel.Interfaces.Dorlafen.Import {
	public class Import : BackgroundImport, IProjectImport {

		private bool readOnly;
		private FeatureInfo softProtect;
		private Import.ImportResult importResult;
		private ImportOptions options;

		public override bool HasOptions {
			get {
				return false;
			}
		}

		public override string Name {
			get { return "3D CAM file (*.3cm)"; }
		}

		public override bool SingleFile {
			get { return false; }
		}

		public override bool LookInSubFolders {
			get { return false; }
		}

		public Import() {
			options = new ImportOptions();
			this.softProtect = Manager.CompleteFeatureInfoList[Features.CustomInterface];
		}

		public override string GetFileFilter() {
			return "3D CAM file (*.3cm)|*.3cm";
		}

		/// <summary>
		/// Processes the files in order, and a file that fails to read, parse or convert is logged
		/// and skipped, so one bad file doesn't stop the rest. Progress is the share of files done
		/// before the current one, using integer division: with 4 files it reports 0, 25, 50 and
		/// 75, then 100 after the loop.
		/// </summary>
		protected override void BgwImportDoWork(object sender, DoWorkEventArgs e) {
			XmlSerializer xmlSerializer = null;
			int i = 0;
			// Enable logging
			bgwImport.LogEnabled = true;

			if (!this.CheckLicense()) {
				throw new ProtectException();
			}

			// A fresh result for each run, so files from an earlier run don't carry over.
			importResult = new Import.ImportResult();

			// One serializer is built and reused for every file.
			xmlSerializer = new XmlSerializer(typeof(Xml3DFile));

			while (true) {
				// Exit case
				if (i == filePath.Length)
					break;

				// Check if cancel
				if (bgwImport.CancellationPending) {
					e.Cancel = true;
					return;
				}

				// Get filename without path
				string fileName = Path.GetFileName(filePath[i]);

				try {
					Xml3DFile xml = null;
					using (StreamReader reader = new StreamReader(filePath[i]))
						xml = xmlSerializer.Deserialize(reader) as Xml3DFile;
					if (xml != null) {
						Cam3D cam3d = Xml3DConverter.ToCam3D(xml);
						this.importResult.Cam3D.Add(cam3d);
					}
				} catch (Exception exc) {
					bgwImport.AddLogMessage(exc);
				}

				bgwImport.ReportProgress(i * 100 / filePath.Length, fileName);
				i++;
			}

			bgwImport.ReportProgress(100);
		}

		public override DialogResult ShowDialogOptions() {
			// No options available
			DialogResult result = DialogResult.None;

			// Traduction
			string message = Traduction.TradWord("No option available");
			string title = Traduction.TradWord("Import");

			ElnoRa.MessageBox.Show(message, title, SP_Message_Image.Question);

			return result;
		}

		/// <summary>
		/// Null leaves the current options unchanged, and options of any other type are rejected
		/// with ArgumentOutOfRangeException.
		/// </summary>
		public override void SetOptions(LinkOptions options) {
			if (options != null) {
				ImportOptions import = options as ImportOptions;
				if (import == null)
					throw new ArgumentOutOfRangeException();
				this.options = import;
			}
		}

		public override LinkOptions GetOptions() {
			return options;
		}

		public override string SerializeOptions() {
			return LinkDllLoader.Serialize(options);
		}

		public override void DeserializeOptions(string xml) {
			// Falls back to default options when the text does not yield an ImportOptions.
			options = LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;
			if (options == null)
				options = new ImportOptions();
		}

		public override bool CheckLicense() {
			// A missing feature entry counts as unlicensed.
			return (this.softProtect != null && this.softProtect.IsValid);
		}

		public void SetReadOnly(bool value) {
			this.readOnly = value;
		}

		public bool Restitution {
			get {
				return false;
			}
		}

		public ILinkImportResult GetResult() {
			return importResult;
		}

		private class ImportResult: LinkImportResult {
			private string log;
			private bool hasErrors;

			public string Log {
				get { return this.log; }
				set { this.log = value; }
			}

			public bool HasErrors {
				get { return this.hasErrors; }
				set { this.hasErrors = value; }
			}

			public ImportResult() {
				this.log = string.Empty;
				this.hasErrors = false;
			}

			public void Add(Cam3D cam3D) {
				if (cam3D != null)
					this.Cam3D.Add(cam3D);
			}

			public void SetUnitMode(LinkImportUnitMode unitMode) {
				base.UnitMode = unitMode;
			}
		}
	}
}
