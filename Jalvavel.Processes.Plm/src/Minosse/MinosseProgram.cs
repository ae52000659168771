using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Ini;
using ValvoNia.Base.Tools;
using ValvoNia.Single;
using Jalvavel.Fnc;
using Jalvavel.Fnc.BarBlock;
using Jalvavel.Fnc.Entity;
using VelviLor;
using Jalvavel.Processes.Plm.Melbevan;
using Jalvavel.Processes.Plm.ProductionTree.Serialization;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Management;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace Jalvavel.Processes.Plm.Minosse
{
    /// <summary>
    /// Enveloppe pour le programme MinosseProgram
    /// </summary>
    public abstract class MinosseProgram : MelbevanProgram, IDisposable
    {

        /// <summary>
        /// Nom du programme Minosse
        /// </summary>
        public const string MinosseProgramName = "MTFEASIBILITY.EXE";
        /// <summary>
        /// Nom du programme Pegaso
        /// </summary>
        public const string ProtectEnvironementVariableName = "LSFORCEHOST";
        /// <summary>
        /// Nom du processus de PEGASO
        /// </summary>
        public const string PegasoProcessName = "Pegaso";
        /// <summary>
        /// Nom du processus de Minosse
        /// </summary>
        public const string MinosseProcessName = "Minosse";
        /// <summary>
        /// Nom du processus de MinosseDBDRV
        /// </summary>
        public const string DbDrvProcessName = "DbDrv";
        string m_MinosseFolder = string.Empty;
        string m_MinosseCheckingPath = string.Empty;
        string m_ReserveRCPath = string.Empty;
        string m_FileNameGuid = string.Empty;
        string m_FncFilePath = string.Empty;
        string m_LogFilePath = string.Empty;
        string m_TimeLogFilePath = string.Empty;
        string m_CanonicFilePath = string.Empty;
        IApplicationProcess m_bgw = null;

        private Process m_Process = null;
        private MinosseMode m_CurMode;
        private MinosseProgramInfo m_CurType;
        private bool m_RobotNozomi;
        private MachineType? m_MachineType = MachineType.Virtual;

        /// <summary>
        /// Marque minimum pour chaque version de programme
        /// </summary>
        protected abstract Dictionary<MinosseProgramType, Version> MinVersion { get; }

        /// <summary>
        /// Mode pour le choix du robot en base 0
        /// </summary>
        protected virtual int? NozomiMode => 1;

        /// <summary>
        /// Obtenir le dossier qui contient le programme minosse
        /// </summary>
        protected string MinosseFolder => m_MinosseFolder;

        /// <summary>
        /// Obtenir le chemin vers l'artifice Minosse
        /// </summary>
        protected string MinosseCheckingPath => m_MinosseCheckingPath;

        /// <summary>
        /// Obtenir le nom du fichier et millieme
        /// </summary>
        protected string FileNameGuid => m_FileNameGuid;

        /// <summary>
        /// Obtenir le chemin du fichier FNC
        /// </summary>
        protected string FncFilePath => m_FncFilePath;

        /// <summary>
        /// Obtenir le chemin du fichier Marque
        /// </summary>
        protected string LogFilePath => m_LogFilePath;

        /// <summary>
        /// Obtenir le chemin du fichier time.log
        /// </summary>
        protected string TimeLogFilePath => m_TimeLogFilePath;

        /// <summary>
        /// Obtenir le chemin du fichier Robot
        /// </summary>
        protected string CanonicFilePath => m_CanonicFilePath;

        /// <summary>
        /// Le chemin vers l'application BGW
        /// </summary>
        protected IApplicationProcess BgwProcess => m_bgw;

        /// <summary>
        /// Obtenir le mode de la simulation
        /// </summary>
        protected MinosseMode Mode => m_CurMode;

        /// <summary>
        /// Détails sur le type de programme qui minosse est
        /// </summary>
        protected MinosseProgramInfo ProgramType => m_CurType;

        /// <summary>
        /// Type de robot, Nouvelle génération
        /// </summary>
        protected bool RobotNozomi => m_RobotNozomi;

        /// <summary>
        /// Construit un nouveau programme minosse
        /// </summary>
        /// <param name="minosseFolder">Le programme minosse qui sera lancé</param>
        /// <param name="mode">Le mode de l'exécution</param>
        /// <exception cref="System.ArgumentNullException">Si paramètre invalide</exception>
        public MinosseProgram(string minosseFolder, MinosseMode mode, MachineType? machineType = null, IApplicationProcess bgwProcess = null)
        {
            // on sauvegarde le mode
            m_CurMode = mode;
            // Vérification du paramètre
            CheckFolder(minosseFolder, "minosse");
            // le process
            m_bgw = bgwProcess;
            // Le type de machine
            m_MachineType = machineType;
            // On sauvegarde le chemin du dossier contenant le programme minosse
            m_MinosseFolder = minosseFolder;
            // Le chemin du programme
            var strMinosseLocalPath = Path.Combine(m_MinosseFolder, MinosseProgramName);
            // verifier que le programme existe
            if (!File.Exists(strMinosseLocalPath))
            {
                // Le programme n'existe pas
                throw new FileNotFoundException(strMinosseLocalPath);
            }
            // On sauvegarde le chemin vers l'artifice de minosse
            m_MinosseCheckingPath = strMinosseLocalPath;

            // On recupere les informations sur le programme
            m_CurType = CheckProgramVersion(m_MinosseCheckingPath, MinVersion);

            // check licence
            CheckProgramLicence(m_CurType);

            // Le chemin de l'executable qui gere la simulation de minosse
            m_ReserveRCPath = Path.Combine(m_MinosseFolder, m_CurType.ProgramType == MinosseProgramType.Pegaso ? "PGERESERVERC.EXE" : "RESERVERC.EXE");

            // Pas de nozomi
            m_RobotNozomi = false;

            // Si c'est un pegaso trouver le type de robot
            if (m_CurType.ProgramType == MinosseProgramType.Pegaso)
            {
                // Nozomi ou toumali
                if ((m_CurType.Version < new Version(4, 10, 1)) || (NozomiMode == null) || (NozomiMode < 0))
                {
                    // Nozomi n'est pas activée
                    m_RobotNozomi = false;
                }
                else
                {
                    // On récupère le contenu du fichier ReserveRC
                    IniFile contentFile = new IniFile();
                    contentFile.Open(m_ReserveRCPath, TrimValueStyle.Login);
                    // Si on a trouvé M-20iA ou M-10iA le fichier fonctionne en nozomi
                    if (contentFile.GetString("NozomiModelTable", "RCX_NozomiMode", string.Empty).ToInt32() == 0
                        || contentFile.GetString("NozomiModelTable", "RCX_NozomiMode", string.Empty).ToInt32() == 37)
                    {
                        if (contentFile.GetString("NozomiModelTable", "NozomiModel", string.Empty).ToInt32() > 0
                            && contentFile.GetString("NozomiModelTable_LR-Mate200", "RCX_NozomiMode", string.Empty).ToInt32() == 1
                            && contentFile.GetString("NozomiModelTable_LR-Mate200", "NozomiModel", string.Empty).ToInt32() == 1)
                        {
                            // Nozomi. On passe en mode Nozomi
                            m_RobotNozomi = true;
                        }
                    }
                }
            }

            // Nom du fichier guid
            m_FileNameGuid = Guid.NewGuid().ToString();

            // Le chemin vers le fichier Fnc
            m_FncFilePath = string.Format(@"{0}{1}.fnc", m_MinosseFolder, m_FileNameGuid);
            // Le chemin vers le fichier log
            m_LogFilePath = string.Format(@"{0}{1}.log", m_MinosseFolder, m_FileNameGuid);
            // Only TimeCalulator has a .tmp time file and only robot modes have a canonic .xml;
            // the delete and debug-copy methods use the same mode tests.
            if (m_CurMode == MinosseMode.TimeCalulator)
            {
                // TimeCalculator
                m_TimeLogFilePath = string.Format(@"{0}{1}.tmp", m_MinosseFolder, m_FileNameGuid);
            }
            else if (m_CurMode == MinosseMode.RobotSimulation || m_CurMode == MinosseMode.TTSTimeCalc)
            {// Robot
                m_CanonicFilePath = string.Format(@"{0}{1}.xml", m_MinosseFolder, m_FileNameGuid);
            }

            // Ligne de commandes
            string strArguments = null;
            // The argument order is fnc, log, then the mode-specific output file, each path in
            // quotes; in Nozomi robot mode no canonic file is passed.
            if (m_CurMode == MinosseMode.TimeCalulator)
            {
                // Time calculator
                if (!m_RobotNozomi)
                {
                    strArguments = string.Format(@"""{0}"" ""{1}"" ""{2}""", m_FncFilePath, m_LogFilePath, m_TimeLogFilePath);
                }
                else
                {
                    strArguments = string.Format(@"""{0}"" ""{1}"" ""{2}"" nozomi", m_FncFilePath, m_LogFilePath, m_TimeLogFilePath);
                }
            }
            else if (m_CurMode == MinosseMode.BrutStimeCalculator)
            {
                // BrutStimeCalc
                strArguments = string.Format(@"""{0}"" ""{1}""", FncFilePath, LogFilePath);
            }
            else if (m_CurMode == MinosseMode.RobotSimulation || m_CurMode == MinosseMode.TTSTimeCalc)
            {
                // Robot
                if (!m_RobotNozomi)
                {
                    strArguments = string.Format(@"""{0}"" ""{1}"" ""{2}""", FncFilePath, LogFilePath, CanonicFilePath);
                }
                else
                {
                    strArguments = string.Format(@"""{0}"" ""{1}""", FncFilePath, LogFilePath);
                }
            }
            else
            {
                // Any other mode stops construction here, before a process object is created.
                throw new InvalidOperationException("Invalid mode !");
            }

            // Il n'y a pas besoin de specifier la version si la version est inferieur à 3.0 car en pegaso par defaut la version est la 1
            if (m_CurType.ProgramType == MinosseProgramType.Pegaso && m_CurType.Version >= new Version(3, 0, 2))
            {
                // On specifie la version 2
                strArguments += " temp";
            }

            // Mode nozomi
            if (m_RobotNozomi)
            {
                // NozomiMode is not null here because Nozomi is only enabled when it has a value.
                strArguments = strArguments + string.Format(" modetype {0}", NozomiMode.Value);
            }

            // Process
            m_Process = new Process();
            m_Process.StartInfo.CreateNoWindow = true;
            m_Process.StartInfo.Arguments = strArguments;
            m_Process.StartInfo.WorkingDirectory = minosseFolder;
            m_Process.StartInfo.FileName = m_MinosseCheckingPath;
            // Applied after StartInfo is filled, since it acts on the environment of the process
            // about to be started.
            MinosseHelper.SetProtectVariableToProcess(m_Process);
            m_Process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
        }

        /// <summary>
        /// Faire la suppression des fichiers créer en dispose
        /// </summary>
        public override void Dispose()
        {
            // Supprimer les fichiers temporaires
            DeleteFiles();

            // Clean the handlers
            m_FncFilePath = null;
            m_MinosseFolder = null;
            m_MinosseCheckingPath = null;
            m_bgw = null;
            m_LogFilePath = null;
            m_FncFilePath = null;
            m_FncFilePath = null;
            m_FileNameGuid = null;

            // The process object exists once construction succeeded; it is closed and released
            // after the temporary files are removed.
            if (m_Process != null)
            {
                m_Process.Close();
                m_Process.Dispose();
                m_Process = null;
            }

            // Aller dans l'object
            base.Dispose();
        }

        /// <summary>
        /// Définir les noms des parts renvoyés par sim
        /// </summary>
        /// <param name="fncfile">fichier FNC</param>
        protected static Dictionary<string, PartDef> SetFncPartName(Jalvavel.Fnc.CFnc fncfile)
        {
            // Dictionary, clé: nouveau part name, valeur : ancien part name
            Dictionary<string, PartDef> allParts = new Dictionary<string, PartDef>();

            List<BarEntity> exceptBars = new List<BarEntity>();

            // Each part gets a new short name: its index written in base 36 (index 0 -> "0", 35 ->
            // "z", 36 -> "10"); the old mark is kept in the description and in the returned
            // PartDef.
            for (int i = 0; i < fncfile.Parts.Count; i++)
            {
                PartEntity part = fncfile.Parts[i];
                string currentPart = part.Head.Mark;
                string newPartName = ConversionFunctions.ConvertToBase(i, 36);
                for (int j = 0; j < fncfile.Bars.Count; j++)
                {
                    BarEntity currentBar = fncfile.Bars[j];

                    // A bar is renamed for at most one part; once matched it is skipped for later
                    // parts, so a bar holding blocks of several parts takes the name of the first
                    // part in part order.
                    if (exceptBars.Contains(currentBar))
                        continue;

                    for (int x = 0; x < currentBar.PartCollection.Count; x++)
                    {
                        if (currentBar.PartCollection[x] is PartBlock)
                        {
                            PartBlock curPartBlock = (PartBlock)currentBar.PartCollection[x];
                            if (curPartBlock.PartName == currentPart)
                            {
                                currentBar.Head.Name = newPartName;
                                curPartBlock.PartName = newPartName;
                                // The bar head takes the part's new name along with the block, and
                                // only the first matching block of the bar is renamed.
                                exceptBars.Add(currentBar);
                                break;
                            }
                        }
                    }
                }
                part.Head.Mark = newPartName;
                // Add throws on a duplicate key, but base-36 names of distinct indexes never
                // collide.
                allParts.Add(newPartName, new PartDef("D", currentPart));
                part.Head.Description = currentPart;
            }
            return allParts;
        }

        /// <summary>
        /// Démarre la simulation
        /// </summary>
        /// <param name="file">Fichier à simulé</param>
        protected void StartMinosse(CFnc file)
        {
            // In TTSTimeCalc mode no job file is needed, so a null file is accepted and no fnc
            // file is written.
            if (file == null && this.m_CurMode != MinosseMode.TTSTimeCalc)
                // Exception
                throw new ArgumentNullException();

            if (file != null)
                file.WriteTo(m_FncFilePath);
            // On commence la simulation
            DoLog(LogEventType.Information, "START M15 MINOSSE", "", "");

            DoLog(LogEventType.Debug, "Lancement de "+ m_Process.StartInfo.FileName + " " + m_Process.StartInfo.Arguments, "", "");
            DoLog(LogEventType.Information, "Dans   " + m_Process.StartInfo.WorkingDirectory, "", "");
            DoLog(LogEventType.Debug, "PGECLEAR " + m_Process.StartInfo.CreateNoWindow + "/" + m_Process.StartInfo.WindowStyle, "", "");
            DoLog(LogEventType.Debug, "Sécu ! Variables env ", "", "");
            foreach (DictionaryEntry DictEntry in m_Process.StartInfo.EnvironmentVariables)
            {
                DoLog(LogEventType.Debug, string.Format("   {0} = {1}", DictEntry.Key, DictEntry.Value), "", "");
            }

            // Verifier que PGECLEAR a été tué
            KillUnMangedProcess();

            // On sauvegarde les modifications du dossier pegaso avant le lancement d'après le paramétrage ini de l'utilisateur
            using (var setter = new IniTempSetter(m_ReserveRCPath))
            {
                // The virtual-mode keys in the ReserveRC ini are changed only while the simulator
                // runs; the using block restores them when the process has ended or been killed.
                if (m_MachineType != null)
                {
                    setter.SetValue("RobotParm", "RCX_VirtualMode1_Enable", "1");
                    setter.SetValue("RobotParm", "RCX_VirtualMode1_UseRealNC", m_MachineType.Value == MachineType.Virtual ? "1": "0");
                }
                // Lancement du process
                m_Process.Start();
                // On attend que le programme se ferme ou que l'on annule la procedure
                while (!m_Process.HasExited && (m_bgw == null || !m_bgw.Cancel))
                {
                    System.Windows.Forms.Application.DoEvents();
                    // On attend
                }

                // Si le process est toujours lancé
                // Il faut killer les different child process
                if (!m_Process.HasExited)
                {
                    // On kill le process
                    KillProcess(m_Process.Id);
                }
                // On attend que tout soit bien fermé
                m_Process.WaitForExit();
            }

            // Archive ?
            if (Variables.IsModeDebug || Tools.IsUserSelbeRel(CurrentUser.Login))
            {
                // Dans les fichier de debug le fichier minosse est enregistré
                SaveFilesToDebugFile();
            }
            else if (m_CurMode == MinosseMode.RobotSimulation)
            {
                SaveCanonicFileToDebugFile();
            }

            // Write BcFile Général pour les 3 type
            WritePegasoLogToPriroBexLog();
        }
        /// <summary>
        /// Verifier que Minosse ne s'est pas arrêté sur erreur
        /// </summary>
        protected void CheckErrors()
        {
            // On vérifie que l'on a pas un log file
            if (File.Exists(m_LogFilePath))
            {
                // On relit le fichier pour mettre à jour les infos
                MinosseLogFile logFile = null;

                // On lit un log file normal, pas de type
                ProcessType? processType = null;
                logFile = new MinosseLogFile(processType);
                logFile.Read(m_LogFilePath);

                // All error texts of every bar with an error are joined into one exception, so one
                // bad bar fails the whole simulation.
                if (logFile.HaveBarError())
                {
                    // on recupere les bars ayant des erreurs
                    string[] barErrorFlag = logFile.GetBarsError();
                    // variable declare en dehors de la boucle for
                    string exeptStr = string.Empty;
                    // pour chaque barre ayant une erreurs
                    for (int i = 0; i < barErrorFlag.Length; i++)
                    {
                        // on recupere les erreurs Barre par Barre.
                        string barFlag = barErrorFlag[i];
                        // on recupere les erreurs de la barre
                        Dictionary<PartDef, MinosseLogError[]> errorsBar = logFile.GetBarError(barFlag);
                        // pour chaque erreurs 
                        foreach (var errorBar in errorsBar)
                        {
                            MinosseLogError[] errors = errorBar.Value;
                            for (int j = 0; j < errors.Length; j++)
                            {
                                MinosseLogError error = errors[j];

                                exeptStr += error.ToString();
                            }
                        }
                    }
                    // On envoie l'exception
                    throw new SimulationMinosseException(exeptStr);
                }
            }
        }

        /// <summary>
        /// Kill process de PEGASO
        /// </summary>
        private void KillUnMangedProcess()
        {
            foreach (var procName in new HashSet<string> { PegasoProcessName, MinosseProcessName, DbDrvProcessName })
            {
                var processes = Process.GetProcessesByName(procName);
                for (int i = 0; i < processes.Length; i++)
                {
                    // On kill le process et ses process enfants
                    KillProcess(processes[i].Id);
                }
            }
        }

        /// <summary>
        /// Ecrire les logs de PEGASO dans le log SP
        /// </summary>
        protected virtual void WritePegasoLogToPriroBexLog()
        {
            // à surcharger
        }

        /// <summary>
        /// Supprimer tous les fichiers temporaires
        /// </summary>
        protected virtual void DeleteFiles()
        {
            // Supprimer le fichier fnc si il existe
            DeleteFncFile();

            // Supprimer le fichier log de minosse si il existe
            DeleteLogFile();

            // Supprimer le fichier logtime de minosse si il existe
            DeleteTimeLogFile();

            // Supprimer le fichier canonic de minosse si il existe
            DeleteCanonicFile();
        }

        /// <summary>
        /// The debug copies use a fixed name per extension and overwrite each other across runs,
        /// unlike the GUID-named working files.
        /// </summary>
        protected string GetCanonicDebugFileName()
        {
           return m_MinosseFolder + DebugFileName + ".xml";
        }

        protected string GetFncDebugFileName()
        {
            return m_MinosseFolder + DebugFileName + ".fnc";
        }

        protected string GetTempLogDebugFileName()
        {
            return m_MinosseFolder + DebugFileName + ".tmp";
        }
        protected string GetLogDebugFileName()
        {
            return m_MinosseFolder + DebugFileName + ".log";
        }

        /// <summary>
        /// Supprimer le fichier fnc
        /// </summary>
        private void DeleteFncFile()
        {
            if (File.Exists(m_FncFilePath))
            {
                File.Delete(m_FncFilePath);
            }
        }

        /// <summary>
        /// Supprimer les anciens fichiers log
        /// </summary>
        private void DeleteLogFile()
        {
            if (File.Exists(m_LogFilePath))
            {
                File.Delete(m_LogFilePath);
            }
        }

        /// <summary>
        /// Supprimer les anciens fichiers log
        /// </summary>
        private void DeleteTimeLogFile()
        {
            // Mode time calc ?
            if (m_CurMode == MinosseMode.TimeCalulator)
            {
                // Temp file
                if (File.Exists(m_TimeLogFilePath))
                {
                    File.Delete(m_TimeLogFilePath);
                }
            }
        }

        /// <summary>
        /// Supprimer le fichier canonic
        /// </summary>
        private void DeleteCanonicFile()
        {
            // Mode robot ?
            if (m_CurMode == MinosseMode.RobotSimulation || m_CurMode == MinosseMode.TTSTimeCalc)
            {
                // Temp file
                if (File.Exists(m_CanonicFilePath))
                {
                    File.Delete(m_CanonicFilePath);
                }
            }
        }

        /// <summary>
        /// Enregistrer les fichiers pour le debug
        /// </summary>
        private void SaveFilesToDebugFile()
        {
            // Le log du programme
            SaveLogFileToDebugFile();

            // Si on a un mode time calc
            if (m_CurMode == MinosseMode.TimeCalulator)
            {
                SaveTimeFileToDebugFile();
            }

            // Si on a un mode time calc ou Robot
            if (m_CurMode == MinosseMode.RobotSimulation || m_CurMode == MinosseMode.TTSTimeCalc)
            {
                SaveCanonicFileToDebugFile();
            }

            // Le fichier Fnc pour le debug
            SaveFncFileToDebugFile();
        }

        private void SaveLogFileToDebugFile()
        {
            // Debug copies are best effort: a failed copy is logged and never stops the run.
            try
            {
                if (File.Exists(m_LogFilePath))
                {
                    File.Copy(m_LogFilePath, GetLogDebugFileName(), true);
                }
            }
            catch (Exception ex)
            {
                DoLog(ex, "Impossible de copier le logFile vers le dossier de debug.", "", false);
            }
        }

        private void SaveTimeFileToDebugFile()
        {
            try
            {
                if (File.Exists(m_TimeLogFilePath))
                {
                    File.Copy(m_TimeLogFilePath, GetTempLogDebugFileName(), true);
                }
            }
            catch (Exception ex)
            {
                DoLog(ex, "Impossible de copier le timeFile vers le dossier de debug.", "", false);
            }
        }

        /// <summary>
        /// Sauvegarder le fichier d'un canonic
        /// </summary>
        protected void SaveCanonicFileToDebugFile()
        {
            try
            {
                if (File.Exists(m_CanonicFilePath))
                {
                    File.Copy(m_CanonicFilePath, GetCanonicDebugFileName(), true);
                }
            }
            catch (Exception ex)
            {
                DoLog(ex, "Impossible de copier le timeFile vers le dossier de debug.", "", false);
            }
        }

        /// <summary>
        /// Sauvegarder le fichier fnc
        /// </summary>
        private void SaveFncFileToDebugFile()
        {
            try
            {
                if (File.Exists(m_FncFilePath))
                {
                    File.Copy(m_FncFilePath, GetFncDebugFileName(), true);
                }
            }
            catch (Exception ex)
            {
                DoLog(ex, "Impossible de copier le timeFile vers le dossier de debug.", "", false);
            }
        }

        /// <summary>
        /// Kill process
        /// </summary>
        /// <param name="parentPid">Le child process</param>
        protected static void KillProcess(int parentPid)
        {
            // Recuperer les child process
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("Select * From Win32_Process Where ParentProcessID=" + parentPid))

            // On récupere la liste des process renvoyés par la query
            using (ManagementObjectCollection results = searcher.Get())
            using (var returnList = results.GetEnumerator())
            {
                // Pour chaque process
                while (returnList.MoveNext())
                {
                    // Pour chaque child process
                    KillProcess(Convert.ToInt32(returnList.Current["ProcessID"]));
                }
            }
            // On tue le process si il existe toujours
            try
            {
                Process proc = Process.GetProcessById(parentPid);
                proc.Kill();
            }
            catch (Exception ex)
            {
                // Log l'execption
                Log.WriteLog(ex);
                // Il n'y a pas de process qui porte l'id specifié
            }
        }

        /// <summary>
        /// Verifier le programme minosse va etre executé
        /// </summary>
        /// <param name="programPath">le dossier</param>
        /// <param name="minProgramVersion">Version minimum de ce programme</param>
        /// <returns>Le type de programme minosse</returns>
        /// <exception cref="System.ArgumentNullException">si le chemin du programme est nul</exception>
        /// <exception cref="System.ArgumentNullException">si mininum des versions est nul</exception>
        /// <exception cref="System.IO.FileLoadException">si la version du programme n'est pas la bonne</exception>
        protected static MinosseProgramInfo CheckProgramVersion(string programPath, Dictionary<MinosseProgramType, Version> minProgramVersion)
        {
            // Verif param
            if (string.IsNullOrWhiteSpace(programPath))
            {
                throw new ArgumentNullException("On ne peut pas vérifier un programme dont le chemin est nul");
            }
            if (minProgramVersion == null)
            {
                throw new ArgumentNullException("Le mininum des versions du programe est nul");
            }

            // Recuperation du fichier
            FileVersionInfo prog = FileVersionInfo.GetVersionInfo(programPath);

            // On recupere le type
            Version fileVersion;
            MinosseProgramType progType = MinosseProgramType.Minosse;

            // A product name of "MINOSSE" is classified as Pegaso and every other name as Minosse;
            // the type then selects the minimum version and the ReserveRC file name.
            if (prog.ProductName.ToUpper() == "MINOSSE")
            {
                progType = MinosseProgramType.Pegaso;
            }

            // Sauvegarde
            fileVersion = new Version(prog.FileMajorPart, prog.FileMinorPart, prog.FileBuildPart);

            // A program type missing from the minimum-version table passes without any version
            // check.
            if (minProgramVersion.ContainsKey(progType))
            {
                // La version minimum requise
                var minVersion = minProgramVersion[progType];

                // le programme minosse n'et pas de la bonne version
                if (fileVersion < minVersion)
                {
                    // On envoie un message pour dire que la version n'est pas la bonne
                    throw new FileLoadException($"Problème avec le programme '{Traduction.TradWord("FeasibilityMtSimulation")}' :\r\nLa marque minimum est de {minVersion}.\r\n" + $"Veillez metttre à jour votre machine pour utiliser l'application '{Traduction.TradWord("FeasibilityMtSimulation")}' en toute sécurité.");
                }
            }

            return new MinosseProgramInfo(progType, fileVersion);
        }

        /// <summary>
        /// Verifier que la licence n'est pas expiré
        /// </summary>
        /// <param name="programInfo">Les informations sur le programme</param>
        protected static void CheckProgramLicence(MinosseProgramInfo programInfo)
        {
            // Chack machine Id
            if (!Manager.HaveAutorisation(Features.TelsazoMtFeasability))
                throw new ProtectException(Features.TelsazoMtFeasability);
        }

        /// <summary>
        /// Ajouter l'entete MD5 dans le fichier à envoyer au programme Minosse
        /// </summary>
        /// <param name="fncFilePath">Le chemin du fichier à envoyer</param>
        /// <param name="passPhrase">La clé de cryptage</param>
        internal static void AddMD5HeaderForPegaso(string fncFilePath, string passPhrase)
        {
            var md5 = new MD5CryptoServiceProvider();
            byte[] fnc;
            using (var stream = File.OpenRead(fncFilePath))
            {
                fnc = File.ReadAllBytes(fncFilePath);
            }
            var key = System.Text.Encoding.ASCII.GetBytes(passPhrase);
            var data = new byte[fnc.Length + key.Length];
            Buffer.BlockCopy(fnc, 0, data, 0, fnc.Length);
            Buffer.BlockCopy(key, 0, data, fnc.Length, key.Length);
            var infoalFirstLine = ByteArrayToHexString(md5.ComputeHash(data));
            var infoalPath = fncFilePath + ".encrypted";

            // On envoie le fichier
            using (StreamReader sr = ValvoNia.Base.Tools.Encoding.OpenStreamReaderWithEncoding(fncFilePath))
            {
                using (var sw = new StreamWriter(infoalPath, false, sr.CurrentEncoding))
                {
                    sw.WriteLine(infoalFirstLine);
                    while (!sr.EndOfStream)
                    {
                        sw.WriteLine(sr.ReadLine());
                    }
                }
            }

            // On copy dans le fichier source le fichier cryté
            File.Copy(infoalPath, fncFilePath, true);

            File.Delete(infoalPath);
        }

        /// <summary>
        /// Convertir un tableau de bytes en string
        /// </summary>
        /// <param name="bytes">Les bytes</param>
        /// <returns>Le retour en string</returns>
        private static string ByteArrayToHexString(byte[] bytes)
        {
            byte[] data = bytes;
            StringBuilder sb = new StringBuilder(bytes.Length * 2);
            for (int i = 0; i < data.Length; i++)
            {
                byte b = data[i];
                // Lower-case hex, two digits per byte: a 16-byte MD5 gives a 32-character line,
                // e.g. byte 10 becomes "0a".
                sb.AppendFormat("{0:x2}", b);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Setter pour les fichiers .ini de minosse
        /// </summary>
        public class IniTempSetter : IDisposable
        {
            /// <summary>
            /// Section -&gt; key -&gt; original value read before the first overwrite; only keys
            /// that were actually changed are stored here.
            /// </summary>
            private Dictionary<string, Dictionary<string, string>> m_iniFile;
            private string m_path;


            /// <summary>
            /// Une classe permettant de modifier temporairement un fichier ini
            /// </summary>
            /// <param name="iniFile">chemin du fichier</param>
            public IniTempSetter(string iniFile)
            {
                m_iniFile = new Dictionary<string, Dictionary<string, string>>();
                m_path = iniFile;
            }


            /// <summary>
            /// Permet de rajouter une valeur pour le fichier voulu
            /// </summary>
            /// <param name="section">la section de la clé</param>
            /// <param name="key">la clé</param>
            /// <param name="value">donne la valeur</param>
            /// <param name="defaultValue">Donne une valeur par défaut</param>
            public void SetValue(string section, string key, string value, string defaultValue = "")
            {
                if (m_iniFile == null)
                {
                    throw new ObjectDisposedException("This object has been disposed.");
                }

                Dictionary<string, string> iniSection = null;

                if (m_iniFile.ContainsKey(section))
                {
                    iniSection = m_iniFile[section];
                }
                else
                {
                    iniSection = new Dictionary<string, string>();
                    m_iniFile.Add(section, iniSection);
                }

                bool ValueSetted = false;

                if (!iniSection.ContainsKey(key))
                {
                    StringBuilder sb = new StringBuilder(500);

                    string iniValue = null;

                    // The current file value is read through the Win32 profile API into a
                    // 500-character buffer; a longer value would come back truncated and be
                    // restored truncated on Dispose.
                    IniHelper.GetPrivateProfileString(section, key, defaultValue, sb, (uint)sb.Capacity, m_path);

                    iniValue = sb.ToString();

                    // Si les deux clé sont differentes, on ecrit la nouvelle valeur
                    if (iniValue != value)
                    {
                        ValueSetted = true;
                        iniSection.Add(key, iniValue);
                    }
                }

                if (ValueSetted)
                {
                    // Ecrire un clé spécifique
                    IniHelper.WritePrivateProfileString(section, key, value, m_path);
                }
            }

            #region Couche Fille

            /// <summary>
            /// detruire l'objet
            /// </summary>
            public void Dispose()
            {
                // Once disposed the dictionary is null, so a second Dispose does nothing and a
                // later SetValue throws ObjectDisposedException.
                if (m_iniFile != null)
                {
                    foreach (var section in m_iniFile)
                    {
                        foreach (var key in section.Value)
                        {
                            // Writes back each original value recorded by SetValue, so the ini
                            // file returns to its state before the run even if the simulator was
                            // cancelled or threw inside the using block.
                            IniHelper.WritePrivateProfileString(section.Key, key.Key, key.Value, m_path);
                        }
                    }

                    m_path = null;
                    m_iniFile = null;
                }
            }

            #endregion
        }
    }
}
