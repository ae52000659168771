/*
 * Runs from the command line: it parses dash-prefixed name=value arguments into static settings,
 * checks the licence value, then initializes modules, parameters, translations and remoting before
 * running a list of processes read from a file. Main calls SetParams first, and only if it returns
 * true does it prepare the console or visual styles and call Run. Run executes the process list
 * either through FormProcess or directly. Its log and progress events go through PushMessage to a
 * named pipe client, which exists only when the feedback flag is set. Main then always ends the
 * log session and calls Exit, which stops the pipe client and terminates the process with the exit
 * code.
 */
using Jalvavel.Solrozo.Base.Remoting;
using ValvoNia.Base;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using ValvoNia.Base.NamedPipe;
using ValvoNia.Base.Remoting;
using ValvoNia.Base.Threading;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Graphics;
using ValvoNia.UI;
using ValvoNia.UI.Enums;
using Jalvavel.Forms;
using Jalvavel.Processes;
using Jalvavel.Processes.ProgramManager;
using Jalvavel.Processes.ProgramManager.Params;
using NormeLin.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using NormeLin.Base.Users;
using NormeLin.Base.Param;
using VelviLor.ITF;
using NormeLin.Base.Trad;
using Log = ValvoNia.Base.Log;
using RemotingManager = ValvoNia.Base.Remoting.RemotingManager;

namespace Jalvavel.Run
{
    /// <summary>
    /// All run state lives in static fields that SetParams fills and that Run and the pipe helpers
    /// read, so SetParams must run before Run.
    /// </summary>
    static class Program
    {
        #region Fields

        /// <summary>
        /// Set from the NamedPipeFeedback argument and true only when its value converts to 1; both
        /// StartPipeServer and StopPipeServer do nothing while it is false.
        /// </summary>
        private static bool developpement;
        /// <summary>
        /// Keeps the enum's zero value when no display-mode argument is given.
        /// </summary>
        private static DisplayMode displayMode;
        /// <summary>
        /// Starts as an empty instance, is replaced by ReadFile for each Params argument, and is
        /// set to null by UnInitialize.
        /// </summary>
        private static ProgramManagerParam programManagerParam = new ProgramManagerParam();
        /// <summary>
        /// Each recognised argument key is appended in order, duplicates included; if it is still
        /// empty after parsing, SetParams reports an argument error.
        /// </summary>
        private static List<RunProgramParam> runProgramParams = new List<RunProgramParam>();
        /// <summary>
        /// Created only by StartPipeServer; while it is null, PushMessage drops every message.
        /// </summary>
        private static NamedPipeClient<MessageEventArgs> pipeClient;
        private static bool multiUser;

        #endregion Fields

        #region Methods

        [STAThread]
        private static void Main(string[] args)
        {
            // The culture is set first, so every later step on this thread runs under it.
            Application.CurrentCulture = ValvoNia.Base.Variables.Culture;
            int exitCode = 0;
            try
            {
                // Style initialisation comes before SetParams, so a SoftStylePlm argument can
                // still overwrite SoftStyle afterwards.
                ValvoNia.UI.Variables.InitStyle();
                // A false result means an argument error; nothing is initialized and the exit code
                // becomes 1.
                if (SetParams(args))
                {
                    if (displayMode == DisplayMode.Console)
                        InitConsole();
                    else
                    {
                        // Visual styles are set up only for the two modes that show a form, and
                        // this must happen before any form is created.
                        if (displayMode == DisplayMode.Window || displayMode == DisplayMode.Log)
                        {
                            Application.EnableVisualStyles();
                            Application.SetCompatibleTextRenderingDefault(false);
                        }
                    }

                    Run();
                }
                else
                    exitCode = 1;
            }
            catch (Exception e)
            {
                // Any failure during setup or the run is logged. Control still falls through
                // to cleanup, and the process exits with a non-zero code.
                LogEx(e.Message);
                exitCode = 1;
            }
            // In console mode the window stays open until a key is pressed, whether or not an
            // error occurred.
            if (displayMode == DisplayMode.Console)
            {
                Log.WriteLine("Press any key to continue...");
                Console.ReadKey();
            }
            // Run loads remoting only in a 64-bit process, so unloading checks the same condition.
            if (Environment.Is64BitProcess)
                RemotingManager.UnLoad();
            Log.EndSession();
            // Exit does not return, because it ends the process after stopping the pipe client.
            Exit(exitCode);
        }

        /// <summary>
        /// Gives the log file its name and starts every help line.
        /// </summary>
        public static string Name
        {
            get { return "Jalvavel.Run.exe"; }
        }

        /// <summary>
        /// Any of these anywhere in args makes SetParams print usage, and the first one replaces an
        /// empty argument list.
        /// </summary>
        public static string[] HelpCommands
        {
            get
            {
                return new string[] { "--help", "-h", "/?" };
            }
        }

        /// <summary>
        /// Sets the parameters.
        /// </summary>
        private static bool SetParams(string[] args)
        {
            // customer takes the customer-file value, which is later passed to every process;
            // deciphered takes the licence-file value, which CheckCustomer tests.
            string customer = null;
            bool isArgError = false;
            string deciphered = null;

            // With no arguments, args becomes just "--help". EnumByName finds no '=' in "-help",
            // so no key is recorded, runProgramParams stays empty, and the call ends with an
            // argument error and the help text.
            if (args.Length == 0)
                args = new string[] { HelpCommands[0] };

            // The log file sits in a Log subfolder of the roaming application data folder. Any
            // earlier log is deleted so each run starts fresh, and a failed delete is ignored.
            string logFile = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Log"), string.Format("{0}.log", Name));
            if (File.Exists(logFile))
            {
                try { File.Delete(logFile); }
                catch { }
            }
            LocalSettingsHelper.LoadFile("Jalvavel.Run");

            ValvoNia.Base.Variables.LogArgs = true;
            // From here on, logging goes to both console and file, so messages from argument
            // parsing are kept.
            Log.StartSession(LogTarget.Console | LogTarget.File, logFile, "Run");

            for (int i = 0; i < args.Length; i++)
            {
                string argument = args[i];

                // Only arguments that start with '-' after trimming are examined; all others are
                // skipped without an error.
                if (argument.ToTrim().StartsWith("-"))
                {
                    object value;
                    // The leading dash is removed before matching, so "-f=plan.pst" is looked up
                    // as "f=plan.pst".
                    RunProgramParam? key = EnumByName(argument.Substring(1), out value);

                    if (key != null)
                    {
                        Log.WriteLine(LogEventType.Debug, "Command Line : {0}", argument);
                        runProgramParams.Add(key.Value);
                        if (key != null)
                        {
                            switch (key.Value)
                            {
                                case RunProgramParam.Params:
                                    // A later Params argument replaces the earlier file's contents
                                    // entirely.
                                    programManagerParam = ReadFile(value.ToString());
                                    break;

                                case RunProgramParam.NamedPipeFeedback:
                                    developpement = value.ToInt32(0) == 1;
                                    break;

                                case RunProgramParam.DisplayMode:
                                    // The integer is cast directly; the help text lists 0 to 3 as
                                    // the meaningful values.
                                    displayMode = (DisplayMode)value.ToInt32(0);
                                    break;

                                case RunProgramParam.LicenceFile:
                                    // If Decipher throws, the exception's status decides. A
                                    // missing file is an argument error. An OK status with a
                                    // non-empty value still supplies the licence value, and an OK
                                    // status with an empty value is an error. Any other status
                                    // leaves deciphered null.
                                    try
                                    {
                                        deciphered = ITFHelper.Decipher(value.ToString());
                                    }
                                    catch(DecipherException dex)
                                    {
                                        if (dex.Status == DecipherStatus.FileDoesNotExist)
                                        {
                                            LogEx("Le fichier de licence n'existe pas");
                                            isArgError = true;
                                        }

                                        if (dex.Status == DecipherStatus.OK)
                                        {
                                            if (dex.DecipheredValue != string.Empty)
                                            {
                                                LogInfo("ITF licence file successfully loaded (cust number : "+dex.DecipheredValue+")");
                                                deciphered = dex.DecipheredValue;
                                            }
                                            else
                                            {
                                                LogEx("Le fichier de licence de contient rien");
                                                isArgError = true;
                                            }
                                        }
                                    }
                                    break;
                                // Handled the same way as the licence file, except that the result
                                // goes to customer.
                                case RunProgramParam.CustomerFile:
                                    try
                                    {
                                        customer = ITFHelper.Decipher(value.ToString());

                                    }
                                    catch (DecipherException dex)
                                    {
                                        if (dex.Status == DecipherStatus.FileDoesNotExist)
                                        {
                                            LogEx("Le fichier de licence n'existe pas");
                                            isArgError = true;
                                        }

                                        if (dex.Status == DecipherStatus.OK)
                                        {
                                            if (dex.DecipheredValue != string.Empty)
                                            {
                                                LogInfo("ITF customer file successfully loaded (cust number : " + dex.DecipheredValue + ")");
                                                customer = dex.DecipheredValue;
                                            }
                                            else
                                            {
                                                LogEx("Le fichier de secteur de contient rien");
                                                isArgError = true;
                                            }
                                        }
                                    }
                                    break;

                                case RunProgramParam.Language:
                                    // Sets the global language; the help text lists 0 as French, 1
                                    // as English and 2 as Italian.
                                    ValvoNia.Base.Variables.Langue = (Langue)value.ToInt32(0);
                                    break;

                                case RunProgramParam.SoftStylePlm:
                                    ValvoNia.UI.Variables.SoftStyle = (ColorSchemePlm)value.ToInt32(0);
                                    break;
                                case RunProgramParam.MultiUser:
                                    multiUser = value.ToBoolean(false);
                                    break;
                                case RunProgramParam.UserId:
                                    // An unknown user id leaves CurrentUser unchanged instead of
                                    // failing the parse.
                                    Users_Row user = Users_Factory.GetById(value.ToInt32(0)).GetFirst();
                                    if (user == null)
                                        break;
                                    CurrentUser.ID = user.USR_ID.ToInt32(0);
                                    CurrentUser.StartupModule = user.MFC_ID.ToInt32(0);
                                    // Multi-company is true only when the stored value's string
                                    // form is exactly "1".
                                    CurrentUser.IsUserMultiCompany = user.USR_MULTI_CPY.ToString() == "1";
                                    // The display name is the first name and then the surname,
                                    // each trimmed, joined by one space.
                                    CurrentUser.Name = user.USR_FNM.ToString().Trim() + " " + user.USR_NAM.ToString().Trim();
                                    CurrentUser.Login = user.USR_LOG.ToString().Trim();
                                    break;
                                case RunProgramParam.CompanyId:
                                    CurrentCompany.ID = value.ToInt32(0);
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
            }
            // This runs after the loop, so the customer value applies wherever its argument
            // appeared; without a customer file, every process receives null.
            if (programManagerParam != null)
            {
                foreach (ProcessArgs pargs in programManagerParam.Processes)
                    pargs.SetCustomerName(customer);
            }

            // Parsing fails when no argument was recognised; otherwise the licence value must also
            // pass CheckCustomer.
            if (runProgramParams.Count == 0)
                isArgError = true;
            else if (!CheckCustomer(deciphered))
            {
                LogEx("Licence invalide");
                isArgError = true;
            }

            if (isArgError)
            {
                Log.WriteLine("Paramètres invalides");
                Log.WriteLine("");
                PrintHelp();
            }
            else if (args.Any(cmd => HelpCommands.Contains(cmd)))
            {
                Log.WriteLine("You need to pass a file to the program manager before executing the program ( -f myProcessFile.pst )");
                Log.WriteLine("");
                PrintHelp();
            }

            return !isArgError;
        }

        /// <summary>
        /// Returns true only for a non-blank value containing "TRIAL" with an ordinal,
        /// case-sensitive match. For example "TRIAL-12" passes, while "trial", null or blank return
        /// false and make SetParams fail.
        /// </summary>
        private static bool CheckCustomer(string customerNumber)
        {
            // Vérification de la validité de secteur

            if (!string.IsNullOrWhiteSpace(customerNumber))
            {
                if (customerNumber.Contains("TRIAL"))
                {
                    Log.WriteLine(LogEventType.Security, "Programme en mode démo");
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Initializes the console.
        /// </summary>
        private static void InitConsole()
        {
            // If ConsoleHelper.AttachConsoleWindow returns true, the attached console's sizes are
            // left alone. Otherwise the buffer is set to 180 by 3000 and the window is capped at
            // 180 by 60.
            bool attachConsole = ConsoleHelper.AttachConsoleWindow();
            // UTF-16 output lets non-ASCII characters in messages be written.
            Console.OutputEncoding = System.Text.Encoding.Unicode;
            if (!attachConsole)
            {
                Console.SetBufferSize(180, 3000);
                // Each dimension is limited to what the screen allows; if the largest window is
                // 150 columns wide, the width becomes 150 instead of 180.
                Console.SetWindowSize(Console.LargestWindowWidth < 180 ? Console.LargestWindowWidth : 180, Console.LargestWindowHeight < 60 ? Console.LargestWindowHeight : 60);
            }
        }

        /// <summary>
        /// Reads the file.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <returns></returns>
        private static ProgramManagerParam ReadFile(string fileName)
        {
            return ProgramManagerParam.ReadFromFile(fileName);
        }

        /// <summary>
        /// Enums the by name.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        private static RunProgramParam? EnumByName(string parameter, out object value)
        {
            // Matching is by prefix. The text before the first '=' must be a case-insensitive
            // prefix of a value's description followed by '='. The first enum value in declaration
            // order that matches wins, and the text after '=' becomes the value. With a
            // description "f", "F=plan.pst" matches and yields "plan.pst". Text with no '=', or
            // starting with '=', never matches.
            int separatorIndex;
            value = null;
            foreach (RunProgramParam param in Enum.GetValues(typeof(RunProgramParam)))
            {
                separatorIndex = parameter.IndexOf("=");
                if (separatorIndex <= 0)
                    continue;

                if ((param.GetDescription().ToLowerInvariant() + "=").StartsWith(parameter.ToLowerInvariant().Left(separatorIndex)))
                {
                    value = parameter.Substring(separatorIndex + 1);
                    return param;
                }
            }

            return null;
        }

        /// <summary>
        /// Initializes the application and runs the process file.
        /// </summary>
        private static void Run()
        {
            // Initialisation
            Log.WriteLine("Loading application, please wait...");

            DataBaseSourceModule dataBaseSourceModule = new DataBaseSourceModule();
            ModuleManager.Manager.SetSourceModule(dataBaseSourceModule);
            EyeshotHelper.UnlockLicense();

            Param_Factory.InitParam(false);
            Param_Factory.InitParam_Nesting();
            Param_Factory.InitParam_Winsteel(false, true);
            Trad_Factory.ChargeDictionnaireTrad();
            Param_Factory.InitParamCompany(null);
            Param_Factory.InitParamCompany_Winsteel(false);

            ThreadPool.Initialize();

            // Local settings are initialized and loaded again with null here, after the
            // "Jalvavel.Run" file that SetParams loaded.
            LocalSettingsHelper.Initialize(null);
            LocalSettingsHelper.LoadFile(null);

            // The handler is subscribed before Load, so the Solrozo control description is present
            // when remoting is loaded in a 64-bit process.
            if (Environment.Is64BitProcess)
            {
                // Chargement du module distant
                RemotingManager.AddingRemotingDescription += delegate (RemotingDescriptionEventArgs argsRemoting)
                {
                    argsRemoting.Add(new RemotingDescription("SolrozoRemoting", typeof(ISolrozoControl), typeof(SolrozoControl)));
                };
                RemotingManager.Load(false);
            }

            // Si applicatif spécifié
            if (programManagerParam != null && programManagerParam.Processes.Count > 0)
            {
                StartPipeServer();
                ProcessListArgs args = new ProcessListArgs(programManagerParam.Processes.ToArray());

                // Each progress event becomes a pipe message carrying the percent and status text
                // with the default log event type.
                ProgressChangedEventHandler progressChangedEventHandler = (sender, e) => { PushMessage(new MessageEventArgs() { Percent = e.Percent, Type = default(LogEventType), Message = e.StatusText }); };
                LogEventHandler logEventHandler = (sender, e) => { PushMessage(e); };

                // The ProcessList is disposed when the block ends; its constructor receives
                // whether the display mode is Log.
                using (ProcessList process = new ProcessList(displayMode == DisplayMode.Log))
                {
                    try
                    {
                        process.Log += logEventHandler;
                        process.ProgressChanged += progressChangedEventHandler;

                        // In window or log mode the run goes through FormProcess.RunWorkerAsync;
                        // in any other mode ProcessList.Run runs on this thread.
                        if (displayMode == DisplayMode.Window || displayMode == DisplayMode.Log)
                        {
                            using (FormProcess formProcess = new FormProcess(process, true, false, true, displayMode == DisplayMode.Log))
                            {
                                formProcess.RunWorkerAsync(args);
                            }
                        }
                        else
                            process.Run(args);
                    }
                    finally
                    {
                        // Detaching in finally means a failing run leaves no handlers on the
                        // process list.
                        process.Log -= logEventHandler;
                        process.ProgressChanged -= progressChangedEventHandler;
                    }
                }
            }
        }

        /// <summary>
        /// Prints the help message.
        /// </summary>
        private static void PrintHelp()
        {
            // EnumByName parses each parameter only as name=value, for example -m=1.
            Log.WriteLine("{0}", Name);
            Log.WriteLine("Available parameters :");
            Log.WriteLine("");

            Log.WriteLine("{0} -f[File]", Name);
            Log.WriteLine("Execute process file");
            Log.WriteLine("");

            Log.WriteLine("{0} -m[integer]", Name);
            Log.WriteLine("Display mode : 0: None (default value). 1: Console. 2: Interface (WindowsForm). 3: Log.");
            Log.WriteLine("");

            Log.WriteLine("{0} -l[File path] -c[File path]", Name);
            Log.WriteLine("Licence file, customer file");
            Log.WriteLine("");

            Log.WriteLine("{0} -o[Company ID] -u[User ID]", Name);
            Log.WriteLine("Company ID, user ID");
            Log.WriteLine("");

            Log.WriteLine("{0} -t[integer]", Name);
            Log.WriteLine("0 = French; 1= English; 2 = Italian");
            Log.WriteLine("");
        }

        /// <summary>
        /// Used for every parsing failure and for the exception message caught in Main.
        /// </summary>
        private static void LogEx(string message)
        {
            Log.WriteLine(LogEventType.Error, message);
        }

        private static void LogInfo(string message)
        {
            Log.WriteLine(LogEventType.Information, message);
        }

        private static void Exit(int exitCode)
        {
            // Environment.Exit ends the process right away, so nothing after a call to Exit runs.
            Log.WriteLine(LogEventType.Debug, "Exit code : {0}", exitCode);

            UnInitialize();

            System.Environment.Exit(exitCode);
        }

        /// <summary>
        /// The pipe client is stopped before the parsed state is dropped.
        /// </summary>
        private static void UnInitialize()
        {
            StopPipeServer();

            runProgramParams = null;
            programManagerParam = null;
        }

        /// <summary>
        /// Pipe client errors are only logged and are not rethrown.
        /// </summary>
        private static void Server_Error(Exception exception)
        {
            Log.WriteLog(exception);
        }

        private static void PushMessage(MessageEventArgs e)
        {
            if (pipeClient != null)
                pipeClient.PushMessage(e);
        }

        private static void StartPipeServer()
        {
            // Acts only in feedback mode. A call while a client already exists does nothing, and
            // after Start it waits up to two seconds for the connection.
            if (developpement)
            {
                if (pipeClient == null)
                {
                    pipeClient = new NamedPipeClient<MessageEventArgs>(ValvoNia.Base.Variables.PipeNameSpRun);
                    pipeClient.Error += Server_Error;
                    pipeClient.Start();
                    // Attente que le client de s'est correctement connecté
                    pipeClient.WaitForConnection(TimeSpan.FromSeconds(2));
                }
            }
        }

        private static void StopPipeServer()
        {
            // After Stop it waits up to two seconds for disconnection, then detaches the error
            // handler and clears the field, so PushMessage drops any later messages.
            if (developpement)
            {
                if (pipeClient != null)
                {
                    pipeClient.Stop();
                    // Attente que le client de s'est correctement déconnecté
                    pipeClient.WaitForDisconnection(TimeSpan.FromSeconds(2));
                    pipeClient.Error -= Server_Error;

                    pipeClient = null;
                }
            }
        }

        #endregion Methods
    }
}
