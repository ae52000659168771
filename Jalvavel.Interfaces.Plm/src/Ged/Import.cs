/*
 * Matches files to existing project, drawing, assembly or part records by splitting each file name
 * into the pieces listed in ImportOptions, and collects one GedImportDescription per match.
 * BgwImportDoWork first picks the level from the configured elements. When no Project element is
 * configured, it asks once for a parent project. It then loads all names for that level into a
 * keyed DataTable and looks up each file in turn. Matches go into importResult.GedDescription;
 * failures go into its Log text and HasErrors, and GetResult hands that object back. Options come
 * from SetOptions, DeserializeOptions or the options dialog before the work runs.
 */
using System;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Base.Attributes;
using ValvoNia.Cn;
using ValvoNia.Base;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using ValvoNia.Base.Enums;
using System.Collections.Generic;
using ElnoRa.Link;

namespace Jalvavel.Interfaces.Plm.Ged
{
    [LinkObjectInfoAttribute(2)]
    public class Import : Jalvavel.Forms.Data.Link.BackgroundImport, IProjectImport
    {

        /// <summary>
        /// Set only through SetReadOnly; ShowDialogOptions passes it to the options form.
        /// </summary>
        private bool isReadOnly;

        public override bool HasOptions
        {
            get
            {

                return true;
            }
        }

        public override string Name
        {
            get { return "Plm Ged"; }
        }

        public override bool SingleFile
        {
            get { return false; }
        }

        public override bool LookInSubFolders
        {
            get { return false; }
        }

        public override string GetFileFilter()
        {
            // Every file name passes this filter; names that do not fit are sorted out later in
            // BgwImportDoWork by their piece count.
            return "*";
        }

        /// <summary>
        /// Result object handed out by GetResult: Log collects one text block per failed file, and
        /// HasErrors is raised when a file, or the whole run, throws.
        /// </summary>
        private class ImportResult : LinkImportResult
        {
            private string log;
            private bool hasErrors;

            public string Log
            {
                get
                {
                    return this.log;
                }
                set
                {
                    this.log = value;
                }
            }

            public bool HasErrors
            {
                get
                {
                    return this.hasErrors;
                }
                set
                {
                    this.hasErrors = value;
                }
            }

            public ImportResult()
            {
                this.log = string.Empty;
                this.hasErrors = false;
            }
        }

        private ImportOptions importOptions;

        public Import()
        {
            // Construction fails unless the ElectronicDocumentManagement parameter is exactly
            // true.
            if (Param.ElectronicDocumentManagement != true) { throw new InvalidOperationException(); }
            // Starts from default options (no elements, hyphen separator) until SetOptions or
            // DeserializeOptions replaces them.
            this.importOptions = new ImportOptions();
        }

        /// <summary>
        /// Replaced at the start of each run and null until the first run, so GetResult returns
        /// null before any run.
        /// </summary>
        private Import.ImportResult importResult;

        protected override void BgwImportDoWork(object sender, DoWorkEventArgs e)
        {
            string text = null;
            string text2 = null;
            try
            {
                // A fresh result per run, so matches from earlier runs are not mixed in.
                this.importResult = new Import.ImportResult();
                this.importResult.GedDescription = new List<GedImportDescription>();
                bgwImport.StartLogMode(false);
                bgwImport.AddLogMessage(text);
                bgwImport.AddLogMessage(string.Format("{0} :", Traduction.TradWord("fieldName")));
                bgwImport.AddLogMessage(string.Empty);
                List<string> list = new List<string>();
                // Builds a sample file name from the translated element names so the log shows the
                // expected pattern, e.g. elements Project, Drawing and separator "-" give the two
                // translated words joined by "-".
                foreach (FileNameElement current in this.importOptions.FileNameElements)
                {
                    list.Add(Traduction.TradWord(Traduction.GetTradEnumKeyWord<FileNameElement>(current)));
                }
                bgwImport.AddLogMessage(string.Format("{0} -> {1}", Traduction.TradWord("space"), this.importOptions.Separator));
                bgwImport.AddLogMessage(string.Format("{0} -> {1}", Traduction.TradWord("example"), string.Join(this.importOptions.Separator, list.ToArray())));
                // Keys are the configured elements, and their values are overwritten for each
                // file. A duplicate element makes Add throw, which ends the whole run in the outer
                // catch with HasErrors set.
                Dictionary<FileNameElement, string> dictionary = new Dictionary<FileNameElement, string>();
                for (int i = 0; i < this.importOptions.FileNameElements.Count; i++)
                {
                    dictionary.Add(this.importOptions.FileNameElements[i], null);
                }
                string parentName = null;
                // The level is the most specific element present, checked in the order Part,
                // Assembly, Drawing, with Project as the fallback; e.g. elements Project,
                // Assembly, Part give Level.Part.
                Level level;
                if (dictionary.ContainsKey(FileNameElement.Part))
                {
                    bgwImport.AddLogMessage(string.Format("{0} -> {1}", Traduction.TradWord("level"), Traduction.TradWord("part")));
                    level = Level.Part;
                }
                else if (dictionary.ContainsKey(FileNameElement.Assembly))
                {
                    bgwImport.AddLogMessage(string.Format("{0} -> {1}", Traduction.TradWord("level"), Traduction.TradWord("assembly")));
                    level = Level.Assembly;
                }
                else if (dictionary.ContainsKey(FileNameElement.Drawing))
                {
                    bgwImport.AddLogMessage(string.Format("{0} -> {1}", Traduction.TradWord("level"), Traduction.TradWord("drawing")));
                    level = Level.Drawing;
                }
                else
                {
                    bgwImport.AddLogMessage(string.Format("{0} -> {1}", Traduction.TradWord("level"), Traduction.TradWord("project")));
                    level = Level.Project;
                }
                bgwImport.AddLogMessage(string.Empty);
                bgwImport.AddLogMessage(string.Empty);
                // Without a Project element the project number cannot come from the file name, so
                // one parent project is chosen once for all files.
                if (!dictionary.ContainsKey(FileNameElement.Project))
                {
                    bgwImport.AddLogMessage(text);
                    bgwImport.AddLogMessage(string.Format("{0} :", Traduction.TradWord("selectParentProject")));
                    bgwImport.AddLogMessage(string.Empty);
                    parentName = null;
                    // The delegate shows the project picker and stores the choice in the captured
                    // parentName; any dialog result other than OK throws
                    // OperationCanceledException.
                    bgwImport.InvokMethod(new MethodInvoker(delegate
                    {
                        using (FormSelectProjectManager formSelectProjectManager = new FormSelectProjectManager(this.CpyId))
                        {
                            formSelectProjectManager.Load();
                            if (formSelectProjectManager.ShowDialog() != DialogResult.OK)
                            {
                                throw new OperationCanceledException();
                            }
                            parentName = formSelectProjectManager.SelectedProject;
                        }
                    }));
                    // Guards the later parentName.Trim() call, which relies on a selected project.
                    if (parentName == null) { throw new InvalidOperationException(); }
                    bgwImport.AddLogMessage(string.Format("{0} -> {1}", Traduction.TradWord("project"), parentName));
                    bgwImport.AddLogMessage(string.Empty);
                    bgwImport.AddLogMessage(string.Empty);
                }
                bgwImport.AddLogMessage(text);
                bgwImport.AddLogMessage(string.Format("{0} :", Traduction.TradWord("idDatabaseResearch")));
                bgwImport.AddLogMessage(string.Empty);
                bgwImport.AddLogMessage(string.Empty);
                // All names for the chosen level are loaded once, and a primary key is set so
                // Rows.Find can look up each file; the key column order must match the order of
                // the values passed to Find below.
                DataTable dataTable = null;
                switch (level)
                {
                    case Level.Project:
                        dataTable = NormeLin.Base.Project.Project_Factory.GetAllProjectNames(base.CpyId);
                        dataTable.PrimaryKey = new DataColumn[]
						{
							dataTable.Columns["projectNumber"]
						};
                        break;
                    case Level.Drawing:
                        dataTable = NormeLin.Plm.Drawing.Drawing_Factory.GetAllDrawingNames(base.CpyId);
                        dataTable.PrimaryKey = new DataColumn[]
                        {
                            dataTable.Columns["projectNumber"],
                            dataTable.Columns["drawingNumber"]
                        };
                        break;
                    case Level.Assembly:
                        dataTable = NormeLin.Plm.Assembly.Assembly_Factory.GetAllAssemblyNames(base.CpyId);
                        dataTable.PrimaryKey = new DataColumn[]
                        {
                            dataTable.Columns["projectNumber"],
                            dataTable.Columns["assemblyNumber"]
                        };
                        break;
                    case Level.Part:
                        dataTable = NormeLin.Plm.Part.Part_Factory.GetAllPartNames(base.CpyId);
                        dataTable.PrimaryKey = new DataColumn[]
                        {
                            dataTable.Columns["projectNumber"],
                            dataTable.Columns["partSuffix"]
                        };
                        break;
                    default:
                        throw new InvalidOperationException();
                }
                bgwImport.AddLogMessage(text);
                bgwImport.AddLogMessage(string.Format("{0} :", Traduction.TradWord("processing")));
                bgwImport.AddLogMessage(string.Empty);
                // Each path is handled on its own: its failures are caught inside the loop, so the
                // next file still runs.
                for (int i = 0; i < this.filePath.Length; i++)
                {
                    if (bgwImport.CancellationPending)
                    {
                        // On cancellation the matches collected so far are cleared, so a cancelled
                        // run yields no descriptions.
                        e.Cancel = true;
                        this.importResult.GedDescription.Clear();
                        return;
                    }
                    bgwImport.AddLogMessage(string.Format("'{0}' :", this.filePath[i]));
                    try
                    {
                        string text3 = this.filePath[i];
                        if (File.Exists(text3))
                        {
                            // The extension is dropped before splitting; e.g. "P100-D7.pdf" with
                            // separator "-" gives the pieces "P100" and "D7".
                            string[] array = Path.GetFileNameWithoutExtension(text3).Split(new string[]
							{
								this.importOptions.Separator
							}, StringSplitOptions.None);
                            // Only names with exactly one piece per configured element are
                            // matched. With no elements configured the level is always Project and
                            // any name is accepted; the project then comes from the dialog.
                            if (array.Length == this.importOptions.FileNameElements.Count || (this.importOptions.FileNameElements.Count == 0 && level == Level.Project))
                            {
                                for (int j = 0; j < this.importOptions.FileNameElements.Count; j++)
                                {
                                    // Pieces are trimmed and mapped by position, so the i-th piece
                                    // goes to the i-th element; e.g. "P100 - D7" with separator
                                    // "-" yields Project "P100" and Drawing "D7".
                                    dictionary[this.importOptions.FileNameElements[j]] = array[j].Trim();
                                }
                                string projectNumber;
                                if (dictionary.ContainsKey(FileNameElement.Project))
                                {
                                    projectNumber = dictionary[FileNameElement.Project];
                                }
                                else
                                {
                                    projectNumber = parentName.Trim();
                                }
                                int num = 0;
                                try
                                {
                                    // Continuing the example at Level.Drawing, Find with ("P100",
                                    // "D7") returns the drawing row, and its id_drawing value is
                                    // parsed into num.
                                    switch (level)
                                    {
                                        case Level.Project:
                                            num = int.Parse(dataTable.Rows.Find(projectNumber)["id_project"].ToString());
                                            string.Format("{0} {1} {2}", Traduction.TradWord("for"), Traduction.TradWord("project"), projectNumber);
                                            break;
                                        case Level.Drawing:
                                            num = int.Parse(dataTable.Rows.Find(new object[]
                                            {
                                                projectNumber,
                                                dictionary[FileNameElement.Drawing]
                                            })["id_drawing"].ToString());
                                            break;
                                        case Level.Assembly:
                                            num = int.Parse(dataTable.Rows.Find(new object[]
                                            {
                                                projectNumber,
                                                dictionary[FileNameElement.Assembly]
                                            })["id_assembly"].ToString());
                                            break;
                                        case Level.Part:
                                            num = int.Parse(dataTable.Rows.Find(new object[]
											{
												projectNumber,
												dictionary[FileNameElement.Part]
											})["id_part"].ToString());
                                            break;
                                    }
                                    // Only a successful lookup adds a description, holding the
                                    // level, the record id and the full file path.
                                    this.importResult.GedDescription.Add(new GedImportDescription(level, num, text3, ""));
                                    bgwImport.AddLogMessage(string.Format("<{0}>", Traduction.TradWord("found")));
                                }
                                catch
                                {
                                    // Reached when Find returns no row (indexing that null
                                    // reference then throws) or the id does not parse; the file is
                                    // logged as not found, but HasErrors is left unchanged.
                                    importResult.Log = importResult.Log + Traduction.TradWord("messageLog") + "errorLabel" + Traduction.TradWord("file") + " : " + filePath[i] + System.Environment.NewLine + Traduction.TradWord("notFoundInDatabase") + System.Environment.NewLine;
                                }
                            }
                        }
                        else
                        {
                            // A path that is not an existing file gets the not-compatible-format
                            // message.
                            importResult.Log = importResult.Log + Traduction.TradWord("messageLog") + "errorLabel" + Traduction.TradWord("file") + " : " + filePath[i] + System.Environment.NewLine + Traduction.TradWord("notCompatibleFormat") + System.Environment.NewLine;
                        }
                    }
                    catch (Exception exc)
                    {
                        // Any other failure for this file is logged with its exception and marks
                        // the run as having errors.
                        importResult.Log = importResult.Log + Traduction.TradWord("messageLog") + "errorLabel" + Traduction.TradWord("file") + " : " + filePath[i] + System.Environment.NewLine + Traduction.TradWord("problemEncounteredLoading") + System.Environment.NewLine;
                        bgwImport.AddLogMessage(exc);
                        this.importResult.HasErrors = true;
                    }
                    bgwImport.AddLogMessage(text2);
                    // Progress is reported after each file in integer percent; e.g. with 4 files
                    // it goes 0, 25, 50, 75, and the final 100 comes after the loop.
                    bgwImport.ReportProgress(i * 100 / filePath.Length, filePath[i]);
                }
                bgwImport.AddLogMessage(text);
                // The summary counts matched files against all paths, e.g. 3/4.
                bgwImport.AddLogMessage(string.Format("{0} : {1}/{2}", Traduction.TradWord("summary"), this.importResult.GedDescription.Count, filePath.Length));
                // EndLogMode is called only when no file added text to Log; otherwise the
                // collected messages are appended to the log instead.
                if (!string.IsNullOrEmpty(this.importResult.Log))
                {
                    bgwImport.AddLogMessage(this.importResult.Log);
                }
                else
                {
                    bgwImport.EndLogMode();
                }
                bgwImport.ReportProgress(100);
            }
            catch (Exception exc)
            {
                // Failures outside the per-file handling, such as a duplicate element or a failed
                // name query, end the run here with progress reset to 0.
                bgwImport.AddLogMessage(exc);
                if (this.importResult != null)
                {
                    this.importResult.HasErrors = true;
                }
                bgwImport.ReportProgress(0);
            }
        }

        public override DialogResult ShowDialogOptions()
        {
            // CheckLicense here always returns true, so this check does not stop the dialog.
            if (CheckLicense() != true) { throw new VelviLor.ProtectException((string)null); }
            DialogResult result = DialogResult.None;
            // The form receives the current options object together with the read-only flag from
            // SetReadOnly.
            using (FormImportOptionsManager formImportOptionsManager = new FormImportOptionsManager(this.importOptions, this.isReadOnly))
            {
                formImportOptionsManager.Load();
                result = formImportOptionsManager.ShowDialog();
            }
            return result;
        }

        public override void SetOptions(LinkOptions options)
        {
            // A null argument keeps the current options; an object that is not an ImportOptions is
            // rejected with ArgumentOutOfRangeException.
            if (options != null)
            {
                ImportOptions exchangeOptions = options as ImportOptions;
                if (exchangeOptions == null)
                {
                    throw new ArgumentOutOfRangeException();
                }
                this.importOptions = exchangeOptions;
            }
        }

        public override LinkOptions GetOptions()
        {
            return this.importOptions;
        }

        public override string SerializeOptions()
        {
            return LinkDllLoader.Serialize(this.importOptions);
        }

        public override void DeserializeOptions(string xml)
        {
            // Text that does not yield an ImportOptions falls back to default options, so the
            // field is not left null.
            this.importOptions = (LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions);
            if (this.importOptions == null)
            {
                this.importOptions = new ImportOptions();
            }
        }


        public override bool CheckLicense()
        {
            return true;
        }
        public void SetReadOnly(bool value)
        {
            this.isReadOnly = value;
        }

        public bool Restitution
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the result of the latest run, or null before any run.
        /// </summary>
        public ILinkImportResult GetResult()
        {
            return this.importResult;
        }
    }
}
