/*
 * Runs a tabbed diagnostic window in which choosing a tab calls one loader that gathers data (WMI
 * queries, installed frameworks, OpenGL properties, RMS connection parameters, license and
 * support-file details) and passes it with an optional key filter to
 * FormHelper.LoadObjectProperties, which fills that tab's list or text box. The integrity tab
 * works as a chain: getBaseFolderFromDb reads the folder path and stores the base version in the
 * static RMSVersion, then loadRMSIntegrity checks the folder, starts licensing and reads the
 * support file. Each stage adds a named section to a shared dictionary and then writes rows into
 * info.Last(), so the order of the section Add calls decides where each row lands. Failures show
 * as message boxes or as red rows.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using ValvoNia.Base;
using ValvoNia.Base.Support;
using Jalvavel.DiagnosticInfo.Checking;
using Jalvavel.DiagnosticInfo.Tools;
using VelviLor;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.DiagnosticInfo
{
    public partial class MainForm : MetroAppForm
    {
        /// <summary>
        /// Label of the single red row added when registry parameters cannot be read. Both the
        /// environment tab and the integrity tab use it.
        /// </summary>
        static string verificationKey = EnvironnementTXTKeys.VERIFICATION_HEADER;
        static string registryErrorMessage = "Impossible de lire les paramètres de connexion dans le registre.";
        /// <summary>
        /// Shared between getBaseFolderFromDb, which sets it, and loadRMSIntegrity, which reads it.
        /// It stays 0.0 until a database read succeeds.
        /// </summary>
        static Version RMSVersion = new Version();

        public MainForm()
        {
            // Must run before InitEvent, because the handlers attached there use the designer's
            // controls, which are null until this call.
            InitializeComponent();

            InitEvent();
        }
       
        void InitEvent()
        {
            //Chargement
            Load += delegate
            {
                // When the form opens on another tab, it switches to Diagnostic and returns
                // without loading the environment list. The environment list is loaded at start-up
                // only when Diagnostic is already selected.
                if (tabotherInfo.SelectedTab != tabDiagnostic)
                {
                    tabotherInfo.SelectedTab = tabDiagnostic;
                    return;
                }

                loadEnvironnementInformation();
            };

            // Each selection calls the loader again and queries from scratch; nothing is cached
            // between visits. The Diagnostic and 3D tabs have no branch and load nothing here.
            tabotherInfo.SelectedTabChanged += delegate
            {
                if (tabotherInfo.SelectedTab == tabEnvironnement)
                {
                    loadEnvironnementInformation();
                }
                else if (tabotherInfo.SelectedTab == tabSysInfo)
                {
                    loadSystemInformation();
                }
                else if (tabotherInfo.SelectedTab == tabCPU)
                {
                    loadCPUInformation();
                }
                else if (tabotherInfo.SelectedTab == tabGPU)
                {
                    loadGPUInformation();
                }
                else if (tabotherInfo.SelectedTab == tabNetFramework)
                {
                    loadDotNetFrameworkInformation();
                }
                else if (tabotherInfo.SelectedTab == tabOpenGL)
                {
                    loadOpenGLInformation();
                }
                else if (tabotherInfo.SelectedTab == tabNotepad)
                {
                    loadNotePad();
                }
                else if (tabotherInfo.SelectedTab == tabCheckingIntegrity)
                {
                    loadCheckIntegrityInformation();
                }
            };

            //Diagnostic
            btn3D.Click += delegate
            {
                load3D();
            };

            // Both branches clear the GPU build option, so every toggle of the hardware-mode box
            // resets it. It can be ticked only while hardware mode is ticked.
            checkBox3D.CheckedChanged += delegate
            {
                if (checkBox3D.Checked)
                {
                    devicechk3DBuild.Checked = false;
                    devicechk3DBuild.Enabled = true;
                }
                else
                {
                    devicechk3DBuild.Checked = false;
                    devicechk3DBuild.Enabled = false;
                }
            };

            // Matches the unticked hardware-mode box at start-up, because the designer leaves
            // checkBox3D unchecked.
            devicechk3DBuild.Enabled = false;

            btnTXTs.Click += delegate
            {
                // The clipboard is cleared first, so clicking with an empty summary leaves it
                // empty. The guard below avoids Clipboard.SetText, which throws on null or empty
                // text.
                Clipboard.Clear();
                if (!string.IsNullOrEmpty(memText.Text))
                    Clipboard.SetText(memText.Text);
            };

            //Checking
            List<CategoryCheckingBase> categories = new List<CategoryCheckingBase>();
            // These six categories are handed to the checking control in this order, as one list,
            // in a single LoadCategory call.
            categories.Add(new RegistryKeyChecking());
            categories.Add(new PortRuleChecking());
            categories.Add(new DataBaseConnectionChecking());
            categories.Add(new DatabaseCollationChecking());
            categories.Add(new FolderChecking());
            categories.Add(new ServerPortRuleChecking());
            checkingControl.LoadCategory(categories);
        }

        void loadEnvironnementInformation()
        {
            // Declared before the try and set to null. A failure in the WMI call or a loader then
            // leaves the list with whatever was filled before the exception.
            Dictionary<string, Dictionary<string, string>> infoEnvironnement = null;
            Dictionary<string, Dictionary<string, ListViewLine>> infoRMS = null;

            try
            {
                List<string> diagnosticKeys = new List<string>();

                diagnosticKeys.Add(EnvironnementTXTKeys.NAME_COMPUTER);
                diagnosticKeys.Add(EnvironnementTXTKeys.IP_ADRESSE);
                diagnosticKeys.Add(EnvironnementTXTKeys.DATE_AND_TIME);
                diagnosticKeys.Add(EnvironnementTXTKeys.OPERATING_SYSTEM);
                diagnosticKeys.Add(EnvironnementTXTKeys.VISUAL_STUDIO_COMPONENTS);
                diagnosticKeys.Add(EnvironnementTXTKeys.LANGUAGE);
                diagnosticKeys.Add(EnvironnementTXTKeys.MS_CPP_MODULES);
                diagnosticKeys.Add(EnvironnementTXTKeys.PERSONALIZATION_EXPERIENCE_LEVEL);
                diagnosticKeys.Add(EnvironnementTXTKeys.TIME_SINCE_LAST_START);

                infoEnvironnement = Wmi.GetComputerSystemProperties();
                // Runs before the list is filled, so the IP and uptime keys named in
                // diagnosticKeys have values for every computer entry.
                addNetworkProperties(EnvironnementTXTKeys.PERSONALIZATION_EXPERIENCE_LEVEL, EnvironnementTXTKeys.TIME_SINCE_LAST_START, infoEnvironnement);
                FormHelper.LoadObjectProperties(listEnvironnement, infoEnvironnement, diagnosticKeys, true);

                // The RMS rows go into the same listEnvironnement as a second call, with no key
                // filter and the flag set to false, unlike the first call.
                infoRMS = new Dictionary<string, Dictionary<string, ListViewLine>>();
                loadRMSInformation(infoRMS);
                FormHelper.LoadObjectProperties(listEnvironnement, infoRMS, null, false);
            }
            catch (Exception ex)
            {
                // Any exception from the WMI query, the network lookup or a NullReferenceException
                // rethrown by loadRMSInformation ends up here. The message shows the type, the
                // message and the stack trace.
                MessageBox.Show("Une erreur est survenue lors du chargement des informations sur l'environnement." + Environment.NewLine + Environment.NewLine +
                    "Type d'erreur : " + ex.GetType().ToString() + "." + Environment.NewLine + ex.Message + Environment.NewLine + Environment.NewLine +
                    "Pile des erreurs : " + ex.StackTrace, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Adds to each computer the network and start-up values: its IP addresses, and the time
        /// since the system last started under lastStartKey. The experience level has no source
        /// on the machine side here: its key is left to what WMI gave.
        /// </summary>
        static void addNetworkProperties(string experienceLevelKey, string lastStartKey, Dictionary<string, Dictionary<string, string>> infoEnvironnement)
        {
            // Only IPv4 addresses are kept. GetHostAddresses runs once here, but the Where and
            // Select are deferred, so they re-run over the same array for each computer in the
            // loop below.
            var addresses = System.Net.Dns.GetHostAddresses(System.Net.Dns.GetHostName())
                .Where(a => a.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                .Select(a => a.ToString());
            // Environment.TickCount is a signed int that turns negative after about 24.9 days of
            // uptime. Read as uint, it stays correct up to about 49.7 days. Example:
            // -2,000,000,000 becomes 2,294,967,296 ms, which is 26 days 13:29:27.
            TimeSpan sinceStart = TimeSpan.FromMilliseconds((uint)Environment.TickCount);
            foreach (var computer in infoEnvironnement.Values)
            {
                // Addresses are joined with newlines into one value, and every computer entry gets
                // the same list. An entry that already has this key is overwritten, not
                // duplicated.
                computer[EnvironnementTXTKeys.IP_ADRESSE] = string.Join(Environment.NewLine, addresses);
                // Days are printed separately because hh only gives the 0 to 23 hour part, and the
                // colons must be escaped to be literal in a TimeSpan format. Example: 1 day 2 h 3
                // min 4 s gives "1 j 02:03:04".
                computer[lastStartKey] = string.Format("{0} j {1:hh\\:mm\\:ss}", sinceStart.Days, sinceStart);
            }
        }

        static void loadRMSInformation(Dictionary<string, Dictionary<string, ListViewLine>> infoRMS)
        {
            KeyValuePair<string, Dictionary<string, ListViewLine>> lastA2;

            // The clear followed by a single header section means every later row in this method
            // goes into that section through Last().
            infoRMS.Clear();
            infoRMS.Add(EnvironnementTXTKeys.RMS_HEADER, new Dictionary<string, ListViewLine>());

            try
            {
                // Decryption runs only when the parameters are flagged as encrypted; otherwise
                // they are read as stored.
                if (Variables.RootParameters.Crypted)
                    Variables.RootParameters.NewDecrypt();
            }
            catch (Exception ex)
            {
                // An exact type comparison: only a NullReferenceException is taken to mean the
                // registry parameters are unreadable, and it produces one red row before
                // returning. Any other exception is rethrown with its stack and reaches the
                // message box in loadEnvironnementInformation.
                if (typeof(NullReferenceException) == ex.GetType())
                {
                    lastA2 = infoRMS.Last();
                    lastA2.Value.Add(verificationKey, new ListViewLine(registryErrorMessage, Color.Red, ""));
                    return;
                }
                throw;
            }

            // Server, database and user name follow the same rule. A null or empty value becomes a
            // red "not defined" row; otherwise the value is shown as plain text.
            if (string.IsNullOrEmpty(Variables.RootParameters.ServerName))
                infoRMS.Last().Value.Add(EnvironnementTXTKeys.SERVER, new ListViewLine(EnvironnementTXTKeys.VALUE_NOT_DEFINED, Color.Red, ""));
            else
                infoRMS.Last().Value.Add(EnvironnementTXTKeys.SERVER, new ListViewLine(Variables.RootParameters.ServerName));
            if (string.IsNullOrEmpty(Variables.RootParameters.DatabaseName))
                infoRMS.Last().Value.Add(EnvironnementTXTKeys.DATABASE, new ListViewLine(EnvironnementTXTKeys.VALUE_NOT_DEFINED, Color.Red, ""));
            else
                infoRMS.Last().Value.Add(EnvironnementTXTKeys.DATABASE, new ListViewLine(Variables.RootParameters.DatabaseName));
            if (string.IsNullOrEmpty(Variables.RootParameters.UserName))
                infoRMS.Last().Value.Add(EnvironnementTXTKeys.USERNAME, new ListViewLine(EnvironnementTXTKeys.VALUE_NOT_DEFINED, Color.Red, ""));
            else
                infoRMS.Last().Value.Add(EnvironnementTXTKeys.USERNAME, new ListViewLine(Variables.RootParameters.UserName));
        }

        void loadSystemInformation()
        {
            try
            {
                List<string> diagnosticKeys = new List<string>();

                // These five keys are the filter for the system tab. The summary tab uses only the
                // first three.
                diagnosticKeys.Add(SystemInformationTXTKeys.UNIVERSAL_PRODUCT_CODE);
                diagnosticKeys.Add(SystemInformationTXTKeys.PRODUCT_NAME);
                diagnosticKeys.Add(SystemInformationTXTKeys.UBR);
                diagnosticKeys.Add(SystemInformationTXTKeys.EDITION);
                diagnosticKeys.Add(SystemInformationTXTKeys.DATE_INSTALLED);

                var inf = Wmi.GetOperatingSystemProperties();
                FormHelper.LoadObjectProperties(listSystemInfo, inf, diagnosticKeys, true);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Une erreur est survenue lors du chargement des informations sur le système." + Environment.NewLine + Environment.NewLine +
                    "Type d'erreur : " + ex.GetType().ToString() + "." + Environment.NewLine + ex.Message + Environment.NewLine + Environment.NewLine +
                    "Pile des erreurs : " + ex.StackTrace, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        void loadCPUInformation()
        {
            try
            {
                List<string> diagnosticKeys = new List<string>();

                // The summary tab uses this same six-key processor filter.
                diagnosticKeys.Add(ProcessorTXTKeys.NAME);
                diagnosticKeys.Add(ProcessorTXTKeys.CAPTION);
                diagnosticKeys.Add(ProcessorTXTKeys.PROCESSOR_IDENTITY);
                diagnosticKeys.Add(ProcessorTXTKeys.ARCHITECTURE);
                diagnosticKeys.Add(ProcessorTXTKeys.PROCESSOR_MAX_CLOCK_SPEED);
                diagnosticKeys.Add(ProcessorTXTKeys.CORES);

                var inf = Wmi.GetProcessorProperties();
                FormHelper.LoadObjectProperties(listCPU, inf, diagnosticKeys, true);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Une erreur est survenue lors du chargement des informations sur le processeur." + Environment.NewLine + Environment.NewLine +
                    "Type d'erreur : " + ex.GetType().ToString() + "." + Environment.NewLine + ex.Message + Environment.NewLine + Environment.NewLine +
                    "Pile des erreurs : " + ex.StackTrace, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        void loadGPUInformation()
        {
            try
            {
                List<string> diagnosticKeys = new List<string>();

                // The summary tab uses this same five-key video filter.
                diagnosticKeys.Add(VideoControllerTXTKeys.NAME);
                diagnosticKeys.Add(VideoControllerTXTKeys.NAME_CAPTION);
                diagnosticKeys.Add(VideoControllerTXTKeys.NAME_DRIVER_DATE);
                diagnosticKeys.Add(VideoControllerTXTKeys.DRIVER_DATE);
                diagnosticKeys.Add(VideoControllerTXTKeys.DRIVER_VERSION);

                var inf = Wmi.GetVideoControllerProperties();
                FormHelper.LoadObjectProperties(listGPU, inf, diagnosticKeys, true);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Une erreur est survenue lors du chargement des informations sur la carte graphique." + Environment.NewLine + Environment.NewLine +
                    "Type d'erreur : " + ex.GetType().ToString() + "." + Environment.NewLine + ex.Message + Environment.NewLine + Environment.NewLine +
                    "Pile des erreurs : " + ex.StackTrace, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        void loadDotNetFrameworkInformation()
        {
            try
            {
                // No key filter is passed, so every framework property returned is shown.
                var inf = NetFramework.GetFrameworks();
                FormHelper.LoadObjectProperties(listNetFramework, inf, null, true);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Une erreur est survenue lors du chargement des informations sur le .Net Framework." + Environment.NewLine + Environment.NewLine +
                    "Type d'erreur : " + ex.GetType().ToString() + "." + Environment.NewLine + ex.Message + Environment.NewLine + Environment.NewLine +
                    "Pile des erreurs : " + ex.StackTrace, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        void loadOpenGLInformation()
        {
            try
            {
                // The context is built on this form's window. Reading Handle creates the window
                // handle if it does not exist yet, and a context is created again on every visit.
                OpenGL.CreateContext(this.Handle);
                var inf = OpenGL.GetProperties();
                FormHelper.LoadObjectProperties(listOpenGL, inf, null, true);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Une erreur est survenue lors du chargement des informations sur OPENGL." + Environment.NewLine + Environment.NewLine +
                    "Type d'erreur : " + ex.GetType().ToString() + "." + Environment.NewLine + ex.Message + Environment.NewLine + Environment.NewLine +
                    "Pile des erreurs : " + ex.StackTrace, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        void load3D()
        {
            try
            {
                // Both options are read once, when the dialog is built. The dialog is modal to
                // this form and is disposed as soon as it closes.
                using (var av = new Form3D(checkBox3D.Checked, devicechk3DBuild.Checked))
                    av.ShowDialog(this);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Une erreur est survenue lors du chargement de la 3D." + Environment.NewLine + Environment.NewLine +
                    "Type d'erreur : " + ex.GetType().ToString() + "." + Environment.NewLine + ex.Message + Environment.NewLine + Environment.NewLine +
                    "Pile des erreurs : " + ex.StackTrace, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        void loadNotePad()
        {
            // The summary is rebuilt from empty on each visit. Sections are appended in this
            // order: environment, system, processor, frameworks, video, OpenGL. A blank line
            // follows each section except the last.
            memText.Text = String.Empty;

            List<string> diagnosticKeys = new List<string>();

            try
            {
                {
                    memText.Text += EnvironnementTXTKeys.NOTEPAD_HEADER + " : " + Environment.NewLine;
                    // This filter lacks the experience-level and uptime keys that the environment
                    // tab shows. addNetworkProperties is not called here, so the IP key has only
                    // what the WMI query gave.
                    diagnosticKeys.Add(EnvironnementTXTKeys.NAME_COMPUTER);
                    diagnosticKeys.Add(EnvironnementTXTKeys.IP_ADRESSE);
                    diagnosticKeys.Add(EnvironnementTXTKeys.DATE_AND_TIME);
                    diagnosticKeys.Add(EnvironnementTXTKeys.OPERATING_SYSTEM);
                    diagnosticKeys.Add(EnvironnementTXTKeys.VISUAL_STUDIO_COMPONENTS);
                    diagnosticKeys.Add(EnvironnementTXTKeys.LANGUAGE);
                    diagnosticKeys.Add(EnvironnementTXTKeys.MS_CPP_MODULES);

                    FormHelper.LoadObjectProperties(memText, Wmi.GetComputerSystemProperties(), diagnosticKeys);
                    memText.Text += Environment.NewLine;
                }

                {
                    memText.Text += SystemInformationTXTKeys.SYSTEM_INFO_HEADER + " : " + Environment.NewLine;
                    // A new list is created for each section, because the previous one was already
                    // passed on with its own keys.
                    diagnosticKeys = new List<string>();
                    diagnosticKeys.Add(SystemInformationTXTKeys.UNIVERSAL_PRODUCT_CODE);
                    diagnosticKeys.Add(SystemInformationTXTKeys.PRODUCT_NAME);
                    diagnosticKeys.Add(SystemInformationTXTKeys.UBR);

                    FormHelper.LoadObjectProperties(memText, Wmi.GetOperatingSystemProperties(), diagnosticKeys);
                    memText.Text += Environment.NewLine;
                }

                {
                    memText.Text += ProcessorTXTKeys.HEADER_PROCESSOR + " : " + Environment.NewLine;
                    diagnosticKeys = new List<string>();
                    diagnosticKeys.Add(ProcessorTXTKeys.NAME);
                    diagnosticKeys.Add(ProcessorTXTKeys.CAPTION);
                    diagnosticKeys.Add(ProcessorTXTKeys.PROCESSOR_IDENTITY);
                    diagnosticKeys.Add(ProcessorTXTKeys.ARCHITECTURE);
                    diagnosticKeys.Add(ProcessorTXTKeys.PROCESSOR_MAX_CLOCK_SPEED);
                    diagnosticKeys.Add(ProcessorTXTKeys.CORES);

                    FormHelper.LoadObjectProperties(memText, Wmi.GetProcessorProperties(), diagnosticKeys);
                    memText.Text += Environment.NewLine;
                }

                {
                    // The only section whose header is a literal string, not a key constant.
                    memText.Text += "Informations sur les Frameworks : " + Environment.NewLine;
                    FormHelper.LoadObjectProperties(memText, NetFramework.GetFrameworks(), null);
                    memText.Text += Environment.NewLine;
                }

                {
                    memText.Text += VideoControllerTXTKeys.HEADER + " : " + Environment.NewLine;
                    diagnosticKeys = new List<string>();
                    diagnosticKeys.Add(VideoControllerTXTKeys.NAME);
                    diagnosticKeys.Add(VideoControllerTXTKeys.NAME_CAPTION);
                    diagnosticKeys.Add(VideoControllerTXTKeys.NAME_DRIVER_DATE);
                    diagnosticKeys.Add(VideoControllerTXTKeys.DRIVER_DATE);
                    diagnosticKeys.Add(VideoControllerTXTKeys.DRIVER_VERSION);

                    FormHelper.LoadObjectProperties(memText, Wmi.GetVideoControllerProperties(), diagnosticKeys);
                    memText.Text += Environment.NewLine;
                }

                {
                    memText.Text += OpenGLTXTKeys.HEADER + " : " + Environment.NewLine;
                    // As on the OpenGL tab, the context must exist before GetProperties. An
                    // exception here keeps all the earlier sections in the text box.
                    OpenGL.CreateContext(this.Handle);
                    FormHelper.LoadObjectProperties(memText, OpenGL.GetProperties(), null);
                }
            }
            catch (Exception ex)
            {
                // A failure in any section stops the remaining ones, and the summary keeps the
                // text built so far.
                MessageBox.Show("Une erreur est survenue lors du chargement des informations." + Environment.NewLine + Environment.NewLine +
                    "Type d'erreur : " + ex.GetType().ToString() + "." + Environment.NewLine + ex.Message + Environment.NewLine + Environment.NewLine +
                    "Pile des erreurs : " + ex.StackTrace, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        void loadCheckIntegrityInformation()
        {
            // Created outside the try so the finally block can always show it: the full result,
            // the red row from a CheckingException, or the sections built before some other
            // exception.
            Dictionary<string, Dictionary<string, ListViewLine>> info = new Dictionary<string, Dictionary<string, ListViewLine>>();

            try
            {
                // Runs first because it also sets RMSVersion, which loadRMSIntegrity copies into
                // Variables.VersionApplication.
                String pathBaseFolder = getBaseFolderFromDb();
                if (string.IsNullOrEmpty(pathBaseFolder))
                    throw new CheckingException(CheckingState.Error, "Impossible de trouver le chemin du dossier RMS dans la dans la base de données.");

                // Read from the base folder before the folder itself is checked. An exception from
                // this read goes to one of the catches below, and no folder row is shown.
                var serverKey = SupportFile.ReadServerKeyFromPlmConfig(pathBaseFolder, true);
                loadRMSIntegrity(pathBaseFolder, info, serverKey);
            }
            catch (CheckingException cex)
            {
                // A registry failure shows the shared registry message. Any other
                // CheckingException shows its own message. Either way it is one red row in an
                // unnamed section.
                if (cex.RegistryError)
                {
                    info.Add("", new Dictionary<string, ListViewLine>());
                    info.Last().Value.Add(verificationKey, new ListViewLine(registryErrorMessage, Color.Red, ""));
                }
                else
                {
                    info.Add("", new Dictionary<string, ListViewLine>());
                    info.Last().Value.Add(verificationKey, new ListViewLine(cex.Message, Color.Red, ""));
                }
            }
            catch (Exception ex)
            {
                // Other exceptions give a message box only. The finally still loads whatever
                // sections were added before the failure.
                MessageBox.Show("Une erreur est survenue lors du chargement des informations sur le fichier de licence. " + Environment.NewLine + Environment.NewLine +
                    "Type d'erreur : " + ex.GetType().ToString() + "." + Environment.NewLine + ex.Message + Environment.NewLine + Environment.NewLine +
                    "Pile des erreurs : " + ex.StackTrace, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                FormHelper.LoadObjectProperties(listCheckIntegrity, info, null, true);
            }
        }

        private static void loadRMSIntegrity(String pathBaseFolder, Dictionary<string, Dictionary<string, ListViewLine>> info, string serverKey)
        {
            KeyValuePair<string, Dictionary<string, ListViewLine>> lastA2;

            // Order matters here: RMSVersion holds only major.minor from the database, or 0.0 if
            // no read succeeded, and it is set globally before licensing starts.
            Variables.VersionApplication = RMSVersion;
            // A missing or unreadable folder ends the check here with only the folder section. A
            // missing or locked config file does not end it, because checkBaseFolder returns false
            // in those cases.
            bool folderError = checkBaseFolder(pathBaseFolder, info);

            //Si erreur sur le dossier on ne continue pas
            if (folderError)
                return;

            info.Add(EnvironnementTXTKeys.LICENSE_HEADER, new Dictionary<string, ListViewLine>());

            // "local" in any letter case, or a blank key, is replaced by the local server
            // constant. The final key is also shown as the location row.
            if (serverKey.ToLower() == "local" || string.IsNullOrWhiteSpace(serverKey))
            {
                serverKey = RMSUnifiedHelper.LocalLS;
            }

            // Set before InitLicensing so the licensing call starts with this module name.
            Variables.ModuleName = "RMSCertificate";

            try
            {
                Manager.InitLicensing(serverKey);
                lastA2 = info.Last();
                lastA2.Value.Add(EnvironnementTXTKeys.COMPANY, new ListViewLine(Manager.CustomerName));
                lastA2 = info.Last();
                lastA2.Value.Add(EnvironnementTXTKeys.LOCATION, new ListViewLine(serverKey));
                info.Add(EnvironnementTXTKeys.VALIDITY_RIGHTS_HEADER, new Dictionary<string, ListViewLine>());
                // In debug mode the validity section holds one green row and no feature list.
                if (Manager.HasDebugMode == true)
                {
                    lastA2 = info.Last();
                    lastA2.Value.Add(string.Empty, new ListViewLine(EnvironnementTXTKeys.DEBUG_MODE, Color.Green, ""));
                }
                else
                {
                    // Only valid features with at least one seat are listed, sorted by feature
                    // name. Each one becomes a row keyed by its name, so two features with the
                    // same name would make Add throw into the catch below.
                    foreach (var fInfo in (from fi in Manager.CompleteFeatureInfoList.GetFeatureInfo()
                                           where fi.IsValid && fi.SeatCount > 0
                                           orderby fi.Feature.Name
                                           select fi))
                    {
                        lastA2 = info.Last();
                        // The value is the licensing version, followed by the validity date when
                        // there is one. The third column shows the seat count, or "(Network)"
                        // above 1,000,000 seats. Example: 5 seats show "5"; 2,000,000 seats show
                        // "(Network)".
                        lastA2.Value.Add(fInfo.Feature.Name, new ListViewLine(Manager.Version.ToString() + (fInfo.ValidityDate.HasValue ? string.Format(EnvironnementTXTKeys.FORMAT_DATE_TIME_HH_MM, fInfo.ValidityDate.Value) : ""), System.Drawing.Color.Green, fInfo.SeatCount <= 1000000 ? fInfo.SeatCount.ToString() : "(Network)"));
                    }
                }
            }
            catch (Exception ex)
            {
                // The error row goes to the last section added. A failure in InitLicensing puts it
                // under the license header, while a failure after the validity section exists puts
                // it there.
                lastA2 = info.Last();
                lastA2.Value.Add(EnvironnementTXTKeys.LOCATION, new ListViewLine(String.Format(EnvironnementTXTKeys.MESSAGE_LICENSE_ERROR, ex.Message, serverKey), Color.Red, ""));
            }

            // This section is added even after a license error, so the support-file rows always
            // get their own section.
            info.Add(EnvironnementTXTKeys.SERVER_KEY_HEADER, new Dictionary<string, ListViewLine>());
            loadSupportFile(pathBaseFolder, info);
        }

        /// <summary>
        /// Returns true to stop the integrity chain and false to let it go on. All rows go into the
        /// single folder section added below.
        /// </summary>
        static bool checkBaseFolder(String pathBaseFolder, Dictionary<string, Dictionary<string, ListViewLine>> info)
        {
            KeyValuePair<string, Dictionary<string, ListViewLine>> lastA2;

            info.Add("Dossier RMS", new Dictionary<string, ListViewLine>());
            try
            {
                if (!System.IO.Directory.Exists(pathBaseFolder))
                {
                    lastA2 = info.Last();
                    lastA2.Value.Add("Dossier :", new ListViewLine("Dossier introuvable : " + pathBaseFolder, Color.Red, ""));
                    return true;
                }

                lastA2 = info.Last();
                lastA2.Value.Add("Dossier :", new ListViewLine(pathBaseFolder));
            }
            catch (Exception ex)
            {
                lastA2 = info.Last();
                // Any exception while testing the directory is shown with the path and stops the
                // chain.
                lastA2.Value.Add("Dossier :", new ListViewLine(ex.Message + " : " + pathBaseFolder, Color.Red, ""));
                return true;
            }

            String pathToFile = Path.Combine(pathBaseFolder, "RMSIL.cfg");
            try
            {
                // A missing or locked config file is shown in red but does not stop the chain.
                // Only an exception thrown during these tests returns true.
                if (!File.Exists(pathToFile))
                {
                    lastA2 = info.Last();
                    lastA2.Value.Add(LicenseTxt.SERVER_KEY_FILE, new ListViewLine("Fichier introuvable.", Color.Red, ""));
                }
                else if (FileLocked(pathToFile))
                {
                    lastA2 = info.Last();
                    lastA2.Value.Add(LicenseTxt.SERVER_KEY_FILE, new ListViewLine(LicenseTxt.KEY_STILL_USED_BY_PLM_SERVICE, Color.Red, ""));
                }
                else
                {
                    lastA2 = info.Last();
                    lastA2.Value.Add(LicenseTxt.SERVER_KEY_FILE, new ListViewLine("RMSIL.cfg"));
                }
            }
            catch (Exception ex)
            {
                lastA2 = info.Last();
                lastA2.Value.Add(LicenseTxt.SERVER_KEY_FILE, new ListViewLine(ex.Message, Color.Red, ""));
                return true;
            }

            return false;
        }

        /// <summary>
        /// Must run after InitLicensing, because it reads Manager.HasDebugMode. All rows go into
        /// the server-key section added just before the call.
        /// </summary>
        static void loadSupportFile(String pathBaseFolder, Dictionary<string, Dictionary<string, ListViewLine>> info)
        {
            KeyValuePair<string, Dictionary<string, ListViewLine>> lastA2;

            try
            {
                SupportFile supportFile = new SupportFile(Manager.HasDebugMode);
                supportFile.PathToFile = pathBaseFolder;
                supportFile.LoadFile();

                lastA2 = info.Last();
                lastA2.Value.Add(EnvironnementTXTKeys.NAME, new ListViewLine(supportFile.CustomerName));

                // Rows with the same product name are merged into one entry. The first row adds
                // it, and each later row appends a newline and its own end date and maximum
                // version. Example: two rows for one product give a single entry with two
                // date/version lines.
                for (int index = 0; index < supportFile.ProdTable.Rows.Count; index++)
                {
                    SupportDataset.ProductRow row = supportFile.ProdTable.Rows[index] as SupportDataset.ProductRow;

                    lastA2 = info.Last();
                    if (!lastA2.Value.ContainsKey(row.Name))
                    {
                        lastA2 = info.Last();
                        lastA2.Value.Add(row.Name, new ListViewLine(string.Format(EnvironnementTXTKeys.FORMAT_DATE_VERSION, row.EndDate.ToShortDateString(),
                            Environment.NewLine, row.MaxMajor.ToString(), row.MaxMinor.ToString(), row.MaxBuild.ToString())));
                    }
                    else
                    {
                        lastA2 = info.Last();
                        ListViewLine lastLL = lastA2.Value[row.Name];
                        String valueAsStr = lastLL.TextValue;
                        lastLL.TextValue = valueAsStr + Environment.NewLine
                            + string.Format(EnvironnementTXTKeys.FORMAT_DATE_VERSION, row.EndDate.ToShortDateString(), Environment.NewLine, row.MaxMajor.ToString(), row.MaxMinor.ToString(), row.MaxBuild.ToString());
                    }
                }

                // An empty product table gives one red product row. The indexer is used, so an
                // existing product key is replaced, not added twice.
                if (supportFile.ProdTable.Rows.Count == 0)
                {
                    lastA2 = info.Last();
                    lastA2.Value[EnvironnementTXTKeys.PRODUCT] = new ListViewLine(EnvironnementTXTKeys.MESSAGE_MISSING_FILE, Color.Red, "");
                }
            }
            catch (Exception ex)
            {
                lastA2 = info.Last();
                // The indexer is used here too, so the error replaces any product row instead of
                // throwing on a duplicate key. Rows added before the failure stay.
                lastA2.Value[EnvironnementTXTKeys.PRODUCT] = new ListViewLine(ex.Message, Color.Red, "");
            }
        }

        static string getBaseFolderFromDb()
        {
            // Returned empty if no path is assigned, which the caller then treats as a
            // CheckingException.
            String pathBaseFolderDb = string.Empty;

            CheckingHelper.ConnectDataBase(connection =>
            {
                try
                {
                    pathBaseFolderDb = FolderChecking.GetPathParam(connection, FolderChecking.BasePath);
                    // Removes trailing whitespace, so "D:\Data   " becomes "D:\Data". A null value
                    // throws here, and the generic catch below turns that into a
                    // CheckingException.
                    pathBaseFolderDb = pathBaseFolderDb.TrimEnd();

                    // Check version of base
                    var baseVersionStr = FolderChecking.GetPathParam(connection, FolderChecking.BaseVersion);
                    if (string.IsNullOrEmpty(baseVersionStr))
                        throw new CheckingException(CheckingState.Error, "Impossible de trouver la version du dossier RMS dans la dans la base de données.");

                    Version baseVersion = null;
                    // A value that does not parse, such as "abc", is reported with the raw string.
                    if (!Version.TryParse(baseVersionStr, out baseVersion))
                        throw new CheckingException(CheckingState.Error, "La version du dossier RMS dans la base de données est invalide : " + baseVersionStr);

                    RMSVersion = new Version(baseVersion.Major, baseVersion.Minor, 0, 0);
                }
                catch (CheckingException)
                {
                    // A CheckingException passes through unchanged. Every other failure in the
                    // callback is wrapped in the generic message below, so the caller's
                    // CheckingException catch receives it.
                    throw;
                }
                catch
                {
                    throw new CheckingException(CheckingState.Error, "Impossible de lire les informations du dossier RMS dans la base de données.");
                }
            });

            return pathBaseFolderDb;
        }

        static bool FileLocked(String file)
        {
            FileStream stream = null;
            try
            {
                // Opening with FileShare.None fails if another process has the file open. Any
                // IOException, not only a sharing violation, counts as locked. An
                // UnauthorizedAccessException is not an IOException, so it goes up to
                // checkBaseFolder, which shows it and stops the chain.
                stream = File.Open(file, FileMode.Open, FileAccess.Read, FileShare.None);
                return false;
            }
            catch (IOException)
            {
                return true;
            }
            finally
            {
                // The stream is closed only when the open succeeded, so the test itself never
                // keeps the file locked.
                if (stream != null)
                    stream.Close();
            }
        }
    }
}
