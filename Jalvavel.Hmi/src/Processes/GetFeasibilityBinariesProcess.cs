/*
 * Downloads a zip of feasibility binaries from a machine's HMI, unpacks it into an emptied
 * destination folder, then runs the PlcHmiTalker.exe it contains with the machine address and
 * credentials. OnRun requires a Rensaren version of at least 1.32.6.0. It copies the downloaded
 * stream to a temp zip, checks that every entry stays inside the folder, extracts, and waits for
 * the tool to exit. A version that is too low, a non-zero exit code or any other error inside the
 * run surfaces as FeasibilityBinariesNotFoundException. The temp zip is deleted on every path once
 * it has been named.
 */
using Ionic.Zip;
using ValvoNia.Base;
using Jalvavel.Processes;
using System;
using System.Diagnostics;
using Debugger = System.Diagnostics.Debugger;
using System.IO;
using Directory = System.IO.Directory;
using System.Text.RegularExpressions;

namespace Jalvavel.Hmi.Processes
{
    public class GetFeasibilityBinariesProcess : ApplicationProcess
    {
        #region Override

        public override string Name => Const.GetFeasibilityBinariesProcessName;

        public override string Text => Const.GetFeasibilityBinariesProcessDescription;

        #endregion Override

        #region Public Properties

        public object RensarenProgram { get; private set; }

        #endregion Public Properties

        #region Ctor

        public GetFeasibilityBinariesProcess()
        {
            TradStatus = true;
            CloseOnEnd = true;
        }

        #endregion Ctor

        #region Protected Methods

        protected override void OnRun(RunParam<object, object> param)
        {
            //Check params
            var args = param.Args as GetFeasibilityBinariesProcessParams;
            // A missing or wrongly typed Args aborts the run without throwing and leaves the
            // folder untouched.
            if (args == null)
            {
                OnAborted(new ArgumentException(Const.GetMachineConfigExceptionOnGetFullBinaries));
                return;
            }

            //Clear folder
            foreach (var file in Directory.EnumerateFiles(args.DestinationFolder))
            {
                // Emptying happens before any download, so a later failure leaves the destination
                // folder empty.
                File.Delete(file);
            }

            // Subfolders are removed recursively, and errors from this clearing occur outside the
            // try below, so they are not wrapped.
            foreach (var folder in Directory.EnumerateDirectories(args.DestinationFolder))
            {
                Directory.Delete(folder, true);
            }

            //Get zip and temp file
            string tempName = Path.GetTempFileName();
            // GetTempFileName creates an empty file, which is deleted here so that only its unique
            // name is reused with a .zip extension, e.g. tmp1A2B.tmp becomes tmp1A2B.zip.
            File.Delete(tempName);
            string tempPath = Path.ChangeExtension(tempName, ".zip");

            try
            {
                ////Connect machine
                using var hmiHelper = new HmiHelper(args.Ip);
                if (hmiHelper.RensarenVersion < new Version(1, 32, 6, 0))
                {
                    throw new FeasibilityBinariesNotFoundException(FeasibilityBinariesNotFoundException.ReasonEnum.InvalidVersion);
                }

                OnInitializing(Traduction.TradWord(Const.GetFeasibilityBinariesProcessDownload));

                ////Get zip binaries locally
                var zipStream = hmiHelper.GetFeasibilityBinariesStream();

                using (FileStream f = new FileStream(tempPath, FileMode.OpenOrCreate, FileAccess.Write))
                {
                    // Rewinding makes the copy start at the beginning of the archive whatever the
                    // stream's current position.
                    zipStream.Seek(0, SeekOrigin.Begin);
                    zipStream.CopyTo(f);
                }

                ////Unzip in local folder
                using (var zip = new ZipFile(tempPath))
                {
                    // Every entry is checked before anything is extracted, so an archive with one
                    // escaping entry writes nothing.
                    EnsureEntriesInsideFolder(zip, args.DestinationFolder);
                    zip.ExtractAll(args.DestinationFolder);
                }

                // The helper's default user and password are passed to the tool on its command
                // line.
                var process = CreateExecProcess(args.DestinationFolder, args.Ip, hmiHelper.defaultUser, hmiHelper.defaultPassword);
                using (process)
                {
                    ////Start
                    process.Start();
                    // Both output streams are redirected, and reading them asynchronously keeps
                    // the child from blocking on full pipe buffers while WaitForExit runs.
                    process.BeginOutputReadLine();
                    process.BeginErrorReadLine();
                    process.WaitForExit();
                    // Any non-zero exit code is reported as FailedAndNoPreviousProvided.
                    if (process.ExitCode != 0)
                    {
                        throw new FeasibilityBinariesNotFoundException(FeasibilityBinariesNotFoundException.ReasonEnum.FailedAndNoPreviousProvided);
                    }
                }
            }
            catch (Exception ex) when (!(ex is FeasibilityBinariesNotFoundException))
            {
                // Only other exception types are wrapped, so the InvalidVersion and exit-code
                // reasons stay intact, and the original error is kept as InnerException.
                throw new FeasibilityBinariesNotFoundException(FeasibilityBinariesNotFoundException.ReasonEnum.FailedAndNoPreviousProvided, ex);
            }
            finally
            {
                ////Delete Temp file
                if (File.Exists(tempPath))
                    File.Delete(tempPath);
            }
        }

        /// <summary>
        /// Builds the process without starting it: it runs bin\PlcHmiTalker.exe under the given
        /// folder, with that bin directory as the working directory, and each argument value is
        /// quoted through QuoteArgument.
        /// </summary>
        private Process CreateExecProcess(string folder, string ip, string user, string pass)
        {
            var processInfo = new ProcessStartInfo();
            {
                // A console window is shown only when a debugger is attached.
                processInfo.CreateNoWindow = !Debugger.IsAttached;
                processInfo.UseShellExecute = false;
                processInfo.RedirectStandardError = true;
                processInfo.RedirectStandardOutput = true;
                processInfo.RedirectStandardInput = true;
                processInfo.WorkingDirectory = Path.Combine(folder, @"bin\");
                processInfo.FileName = Path.Combine(folder, @"bin\", "PlcHmiTalker.exe");
                processInfo.Arguments = $"-RENSAREN {QuoteArgument(ip)} -USER {QuoteArgument(user)} -PWD {QuoteArgument(pass)}";
            };

            return new Process()
            {
                EnableRaisingEvents = true,
                StartInfo = processInfo
            };
        }

        /// <summary>
        /// Resolves each entry name against the destination root and rejects any whose full path
        /// falls outside it. For example, with root C:\out\ the entry ..\x.dll resolves to C:\x.dll
        /// and throws InvalidDataException, which OnRun then wraps.
        /// </summary>
        private static void EnsureEntriesInsideFolder(ZipFile zip, string folder)
        {
            string root = Path.GetFullPath(folder);
            // The trailing separator stops a sibling such as C:\out2 from passing the prefix test
            // for C:\out.
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
                root += Path.DirectorySeparatorChar;

            foreach (ZipEntry entry in zip)
            {
                string target = Path.GetFullPath(Path.Combine(root, entry.FileName));
                if (!target.StartsWith(root, StringComparison.OrdinalIgnoreCase))
                    throw new InvalidDataException($"Archive entry '{entry.FileName}' is outside the destination folder.");
            }
        }

        /// <summary>
        /// Quotes a value by Windows command-line rules: backslashes before a quote are doubled and
        /// the quote is escaped, so a\"b becomes "a\\\"b". Trailing backslashes are doubled so they
        /// cannot escape the closing quote, so c:\dir\ becomes "c:\dir\\".
        /// </summary>
        private static string QuoteArgument(string value)
        {
            // Null or empty input yields an empty quoted pair, so the option still receives an
            // argument.
            if (string.IsNullOrEmpty(value))
                return "\"\"";

            var escaped = Regex.Replace(value, @"(\\*)""", @"$1$1\""");
            escaped = Regex.Replace(escaped, @"(\\+)$", @"$1$1");
            return "\"" + escaped + "\"";
        }

        #endregion Protected Methods
    }

    /// <summary>
    /// Ip is used both to reach the HMI and as a tool argument, and DestinationFolder is the folder
    /// that gets emptied.
    /// </summary>
    public class GetFeasibilityBinariesProcessParams
    {
        public string Ip { get; set; }

        public string DestinationFolder { get; set; }
    }

    public class GetFeasibilityBinariesProcessResult
    {
        #region Public Properties

        public string MachineConfiguration { get; set; } = string.Empty;

        public bool FromMachine { get; private set; }

        public string Error { get; private set; } = string.Empty;

        #endregion Public Properties

        #region Ctor

        public GetFeasibilityBinariesProcessResult(bool fromMachine, string error = null)
        {
            FromMachine = fromMachine;
            // This overwrites the string.Empty initializer, so Error is null when no error is
            // passed.
            Error = error;
        }

        #endregion Ctor
    }

    public class FeasibilityBinariesNotFoundException : Exception
    {
        public enum ReasonEnum
        {
            Undefined = 0,
            InvalidVersion = 1,
            FailedAndNoPreviousProvided = 2,
            PreviousCorrupted = 3
        }

        #region Public Properties

        public ReasonEnum Reason { get; private set; }

        #endregion Public Properties

        #region Ctor

        /// <summary>
        /// The message always comes from Const.GetMachineConfigExceptionOnGetBinary, and Reason
        /// tells callers which failure occurred.
        /// </summary>
        public FeasibilityBinariesNotFoundException(ReasonEnum reason, Exception innerException = null) : base(Const.GetMachineConfigExceptionOnGetBinary, innerException)
        {
            Reason = reason;
        }

        #endregion Ctor
    }
}
