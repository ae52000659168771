/*
 * Appends one exported piece file to a shared batch file for CNC workstations and records each
 * piece's ids in a sidecar file. On the last call of a batch, it post-processes the batch file and
 * hands it to an external program. Run reads the piece file at exportFolderPath and pulls a lot
 * code out of it. It appends the text to the batch file named by the options, and appends a line
 * of ids to a file beside it with the pid extension. The call with index equal to total must come
 * first, since it clears earlier batch files, and the call with index 1 must come last, since it
 * finalizes. The options object is shared with the options dialog and the serialization methods,
 * and is read on every Run.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Ini;
using ValvoNia.Base.WorkstationType;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Api.Link;

using ElnoRa;
using System.Text;
using Jalvavel.Processes.Plm.Minosse;
using Core = ValvoNia;
using Licensing = VelviLor;

namespace Jalvavel.Interfaces.WA.Tranmission.Export
{
    public class Export : Jalvavel.Processes.Base.Link.ILinkTransmission, Jalvavel.Processes.Api.Model.Link.ILinkObject, Jalvavel.Processes.Api.Model.SOLVEVANReadOnly
    {
        #region Variables

        /// <summary>
        /// Holds the directory, file name and external program settings; SetOptions or
        /// DeserializeOptions replace it, and it is handed by reference to the options form.
        /// </summary>
        private ExportOptions options;
        /// <summary>
        /// Set through SetReadOnly and passed to the options form manager when the dialog opens.
        /// </summary>
        private bool isReadOnly;
        private string path = null;
        private bool post = false;
        private string postExe;
        private string postName;
        #endregion

        #region LinkOptions
        public bool HasOptions
        {
            get
            {
                return true;
            }
        }

        public string Name
        {
            get
            {
                return "Genera file BTL per traforatura";
            }
        }
        public Export()
        {
            options = new ExportOptions();
            
        }

        #endregion

        #region ILinkTransmission

        /// <summary>
        /// Only CNC workstations use this transmission; a new list is built on each read.
        /// </summary>
        public System.Collections.Generic.List<ValvoNia.Base.WorkstationType.WsType> Workstations
        {
            get
            {
                return new List<Core.Base.WorkstationType.WsType> { WsType.Cnc };
            }
        }

        public void Run(string exportFolderPath, int PcsId, int BarPcsId, int index, int total, CodePage codePage)
        {
            this.path = exportFolderPath;
            // With an undefined code page the platform default encoding is used for reading the
            // piece file and for writing both output files.
            Encoding desiredEncoding = Encoding.Default;
            if (codePage != CodePage.Undefined)
            {
                desiredEncoding = ValvoNia.Base.Tools.Encoding.GetEncoding(codePage);
            }
            // With the default name this is the configured directory plus Elaborazioni.ldl.
            string pathExport = Path.Combine(options.Directory, options.Name);
			

			// In debug mode "_ctrl" is inserted before the last four characters, so
			// Elaborazioni.ldl becomes Elaborazioni_ctrl.ldl and a debug run writes to a separate
			// file.
			if (Variables.ExecutionMode == ExecutionMode.Debug)
				pathExport = pathExport.Insert(pathExport.Length - 4, "_ctrl");
			// The sidecar path cuts the last three characters and adds pid, so Elaborazioni.ldl
			// gives Elaborazioni.pid, or Elaborazioni_ctrl.pid in debug mode; this relies on a
			// three-letter extension.
			string output = pathExport.Left(pathExport.Length - 3) + "pid";
            // The call with index equal to total starts a batch by removing the previous batch
            // file and its sidecar; every other call appends, so this one has to come first. The
            // sidecar is only deleted when the batch file exists.
            if (index == total)
            {
                if (File.Exists(pathExport))
                {
                    File.Delete(pathExport);
                    File.Delete(output);
                }
            }


            // Stays empty when the piece file cannot be read or holds no lot marker, and is then
            // written empty into the sidecar line.
            string strLotto = "";
            try
            {
                int startIndex = 0;
                int endIndex = 0;
                StreamReader reader = new StreamReader(exportFolderPath, desiredEncoding);
                string input = reader.ReadToEnd();
                reader.Close();
                
                // The lot code starts two characters after the first "::2" following the marker
                // and runs to the next closing parenthesis; for "(Informazioni relative UDC)
                // x::2L45)" that gives "2L45".
                startIndex = input.IndexOf("(Informazioni relative UDC)");
                if (startIndex >= 0)
                {
                    endIndex = input.IndexOf("::2", startIndex);
                    if (endIndex >= 0)
                    {
                        endIndex += 2;
                        // If no closing parenthesis follows, the length is negative and Substring
                        // throws; the outer catch logs it, so this piece's text is not appended to
                        // the batch file.
                        strLotto = input.Substring(endIndex, input.IndexOf(")", endIndex) - endIndex);
                    }
                }
            	try
            	{

                    // Opened in append mode so each call adds its piece after those of earlier
                    // calls.
                    StreamWriter fileWriter = new StreamWriter(pathExport, true, desiredEncoding);
                    fileWriter.Write(input);
                    fileWriter.Close();
                }
                catch (Exception ex)
                {
                    // Write failures are only logged; Run continues and still writes the sidecar
                    // line.
                    Log.WriteLog(ex, "", "", false);
                }
            }
            catch (Exception ex) 
            {
                Log.WriteLog(ex, "", "", false);
            }

            try
            {
                try
                {
                    StreamWriter fileWriter = new StreamWriter(output, true, desiredEncoding);
                    // One line per call, such as "Pcs-Id 12 BarCode-Id 34 LottoBTL 2L45", appended
                    // in the same order as the piece texts.
                    fileWriter.WriteLine(string.Format(@"Pcs-Id {0} BarCode-Id {1} LottoBTL {2}", new object[] {
                                                        PcsId,
                                                        BarPcsId,
                                                        strLotto}));
                    fileWriter.Close();
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex, "", "", false);
                }
            }
            catch(Exception ex)
            {
                Log.WriteLog(ex, "", "", false);
            }
            
             
            // The call with index 1 closes the batch; the steps below run only if the batch file
            // exists.
            if (index == 1)
            {
                if (File.Exists(pathExport))
                {
                    // Applied to the complete batch file before the external program starts, so it
                    // must stay after all appends.
                    MinosseProgram.AddMD5HeaderForPegaso(pathExport, "BTL5");

                    // Each finalization rewrites three keys of the Main section in btlposts.ini
                    // inside the export directory.
                    string iniFile = Path.Combine(options.Directory, "btlposts.ini");

                    IniFile inifile = new IniFile();
                    inifile.Open(iniFile);
                    inifile.SetString("Main", "Track dumping via TCP", "true");
                    inifile.SetString("Main", "spWinDir", "PPWin");
                    inifile.SetString("Main", "ftpPath", "/WinDir/Bde/Transmit");
                    inifile.Save();

                    // Post is true in debug mode, where no external program is started; PostExe
                    // and PostName still record the program and the file for callers that read
                    // these properties.
                    Post = ValvoNia.Base.Variables.ExecutionMode == ExecutionMode.Debug;
                    PostExe = options.Program;
                    PostName = pathExport;

                    if (!Post)
                    {
                        bool okToStart = false;
                        bool lanciaPost = true;
                        // Loops while IsPostRunning finds the external application. Retry checks
                        // again, while Cancel ends the loop with lanciaPost false so the program
                        // is not started. The batch file stays written either way.
                        while (!okToStart && lanciaPost == true)
                        {
                            if (IsPostRunning())
                            {
                                if (ElnoRa.MessageBox.Show(String.Format("Siemens Customer Data Manager:{0}È necessario chiudere l'applicazione esterna prima di proseguire l'esportazione.{0}{0}", Environment.NewLine), ValvoNia.Base.Traduction.TradWord(@"Applicazione esterna bloccata"), SP_Message_Image.Information, MessageBoxButtons.RetryCancel) == DialogResult.Retry)
                                {
                                    lanciaPost = true;
                                }
                                else
                                {
                                    lanciaPost = false;
                                }
                            }
                            else
                            {
                                okToStart = true;
                            }
                        }

                        if (lanciaPost)
                        {
                            Process exportLDL = new Process();
                            // The batch file path is quoted so a path with spaces reaches the
                            // program as one argument.
                            exportLDL.StartInfo.Arguments = "\"" + pathExport + "\"";
                            exportLDL.StartInfo.FileName = options.Program;
                   
                            try
                            {
                                exportLDL.Start();
                                Log.WriteLog(LogEventType.Debug, "Export file BTL per traforatura", "" , "");
                                if (exportLDL != null)
                                {
                                    // Blocks the calling thread, polling once a second, until the
                                    // external program exits; Run returns only after that.
                                    do
                                    {
                                        if (!exportLDL.HasExited)
                                        {
                                            exportLDL.Refresh();
                                        }
                                    }
                                    while (!exportLDL.WaitForExit(1000));
                                    exportLDL.Close();
                                }
                            }
                            catch (Exception ex)
                            {
                                // A failed start is only logged and Run returns normally.
                                Log.WriteLog(ex, "", "", false); 
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Set only during finalization with index 1; before that it reads false and the two string
        /// properties read null.
        /// </summary>
        public bool Post
        {
            get { return post; }
            private set { post = value; }
        }

        public string PostExe
        {
            get { return postExe; }
            private set { postExe = value; }
        }

        public string PostName
        {
            get { return postName; }
            private set { postName = value; }
        }
        #endregion

        #region ILinkObject
        /// <summary>
        /// The license check comes before the dialog opens; the form edits the shared options
        /// object through its bindings.
        /// </summary>
        public DialogResult ShowDialogOptions()
        {
            if (!CheckLicense())
                throw new Licensing.ProtectException((string)null);


            DialogResult dr = System.Windows.Forms.DialogResult.None;
            using (FormExportOptionsManager fpom = new FormExportOptionsManager(options, isReadOnly))
            {
            	fpom.Load();
                dr = fpom.ShowDialog();
            }
            return dr;
        }
        /// <summary>
        /// A null argument leaves the current options in place; an object of another LinkOptions
        /// type throws ArgumentOutOfRangeException.
        /// </summary>
        public void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                ExportOptions pegasoOptions = options as ExportOptions;
                if (pegasoOptions == null)
                    throw new ArgumentOutOfRangeException();

                this.options = pegasoOptions;
            }
        }
        public LinkOptions GetOptions()
        {
            return options;
        }
        public string SerializeOptions()
        {
            return LinkDllLoader.Serialize(options);
        }
        /// <summary>
        /// If the XML does not yield an ExportOptions, default options replace the current ones, so
        /// options is not null after this call.
        /// </summary>
        public void DeserializeOptions(string xml)
        {
            options = LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions;
            if (options == null)
                options = new ExportOptions();
        }
        public bool CheckLicense()
        {
            return true;
        }
        #endregion

        #region SOLVEVANReadOnly
        public void SetReadOnly(bool value)
        {
            isReadOnly = value;
        }
        #endregion
       

        #region Private
        /// <summary>
        /// True when any process with that name exists on the local machine; Run uses it to hold
        /// back the external program while that application is open.
        /// </summary>
        private bool IsPostRunning()
        {
            Process[] prs = System.Diagnostics.Process.GetProcessesByName("CDMExtended");
            if(prs.Length != 0)
            {
                return true;
            }
           

            return false;
        }
        #endregion
    }
}
