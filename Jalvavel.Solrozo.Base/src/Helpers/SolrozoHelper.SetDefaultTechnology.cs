/*
 * Configures which technology a given version uses and records bar timings in nesting files.
 * SetupContext appends the version's bin folder to the process PATH and then calls
 * SetupCurrentUserRegistry, which EnsureDefaultContext also reaches using CurrentDefaultTechnology
 * or the first present technology. For ALMACAM that method only stores the name in
 * CurrentSolrozoCamTechnology. For other versions it checks for a resource folder under
 * ActCut-Etc, runs SetDefaultTechnology to mark matching registry subkeys, and calls
 * SetCurrentUserKeys only when that succeeds. SetTimeInfos separately matches bars in each BON
 * file to time entries by GUID and writes formatted times back.
 */
#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using Jalvavel.Solrozo.Base.Ini;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Directory = System.IO.Directory;

#endregion

namespace Jalvavel.Solrozo.Base.Helpers
{
    public static partial class SolrozoHelper
    {
        /// <summary>
        /// Returns true only if at least one subkey's TechnologyMachine equals the technology
        /// ignoring case. The not-found exception is rethrown; any other exception is logged and
        /// the method returns false.
        /// </summary>
        public static bool SetDefaultTechnology(ActcutVersion actcutVersion, string technology)
        {
            var res = false;
            try
            {
                string[] bradavanTech;
                // Thrown before the registry is opened, so an unknown technology leaves every
                // subkey unchanged.
                if (!IsTechnologyPresent(actcutVersion, technology, out bradavanTech))
                    throw new ActcutTechnologyNotFoundException(technology);

                using (var regActcut = GetTechnologyRegistryKey(actcutVersion))
                {
                    var adi = regActcut.GetSubKeyNames();
                    foreach (var keyName in adi)
                    {
                        // A missing value comes back as null and Convert.ToString turns it into an
                        // empty string, so subkeys without TechnologyMachine are skipped and their
                        // DefaultTechnology is left as it was.
                        var e = Convert.ToString(Registry.GetValue(regActcut.Name + @"\" + keyName, "TechnologyMachine",
                            null));
                        if (!string.IsNullOrWhiteSpace(e))
                        {
                            // Example: "laser" against "LASER" gives true and writes "TRUE"; every
                            // other subkey that has a TechnologyMachine gets "FALSE". Several
                            // subkeys with the same machine name would all get "TRUE".
                            var val = e.ToUpperInvariant() == technology.ToUpperInvariant();
                            Registry.SetValue(regActcut.Name + @"\" + keyName, "DefaultTechnology",
                                val.ToString().ToUpperInvariant(), RegistryValueKind.String);
                            Log.WriteLog(LogEventType.Information, "Is Lower Case");
                            Log.WriteLog(LogEventType.Information,
                                "Technology from Registry : " + e.ToUpperInvariant());
                            Log.WriteLog(LogEventType.Information,
                                "Updating DefaultTechnology to : " + technology.ToUpperInvariant());
                            Log.WriteLog(LogEventType.Information,
                                "Is Equals To UpperCaseTechnology : " + val.ToString().ToUpperInvariant());

                            if (val)
                            {
                                res = true;
                                Log.WriteLog(LogEventType.Information,
                                    $@"DefaultTechnology setted to: {technology.ToUpperInvariant()}");
                                // Stored in upper case, so later readers such as
                                // EnsureDefaultContext see the upper-case form.
                                CurrentDefaultTechnology = technology.ToUpperInvariant();
                            }
                        }
                    }

                    var machineNetPath = regActcut.Name;
                    regActcut.Close();
                    Log.WriteLog(LogEventType.Information, $@"Set DefaultTechnology in  : {machineNetPath}");
                }
            }
            catch (ActcutTechnologyNotFoundException ex)
            {
                throw ex;
            }

            catch (Exception ex)
            {
                // Overrides a true already set by an earlier match, so a failure partway through
                // reports false even though some subkeys were written.
                res = false;
                Log.WriteLog(ex, $"Update DefaultTechnology in actcut Local Machine .NET Registry.", "", false);
            }

            return res;
        }

        /// <summary>
        /// Does nothing for a null list or when no BON files are found; bars without a matching
        /// GUID are left untouched.
        /// </summary>
        public static void SetTimeInfos(int nesBon, int mefId, List<PnTimeInfo> bradavanTimeInfos)
        {
            if (bradavanTimeInfos == null) return;
            var nestedBonFiles = SolrozoPathHelper.GetNesBonFiles(nesBon, mefId);
            if (nestedBonFiles == null || nestedBonFiles.Length == 0) return;

            foreach (var bonFile in nestedBonFiles)
            {
                if (!System.IO.File.Exists(bonFile)) continue;

                var doc = new System.Xml.XmlDocument();
                doc.Load(bonFile);

                foreach (System.Xml.XmlNode barNode in doc.SelectNodes("BON/BARRE"))
                {
                    // If a BARRE has no PRENESTING child or no GUID attribute, the bar is skipped
                    // by the null check below.
                    string barGuid = barNode["PRENESTING"]?.Attributes["GUID"]?.Value;
                    if (barGuid == null) continue;

                    // If two entries share a GUID, the first one in the list is used.
                    var timeInfo = bradavanTimeInfos.FirstOrDefault(p => p.BarGuid == barGuid);
                    if (timeInfo == null) continue;

                    // A bar with no LAVORAZIONI or no PRENESTING inside it is skipped.
                    var machiningNode = barNode["LAVORAZIONI"]?["PRENESTING"];
                    if (machiningNode == null) continue;

                    // A missing attribute makes the indexer yield null and .Value throw;
                    // attributes written before it keep their new values and are still saved with
                    // the file.
                    try
                    {
                        // Overall times (changeover/setup excluded)
                        machiningNode.Attributes["T_MOL_TOT"].Value = FormatTime(timeInfo.TotalTime);

                        // Machining times (Total minus changeover/setup)
                        machiningNode.Attributes["T_CORE"].Value = FormatTime(timeInfo.CuttingTime);

                        // Marking
                        machiningNode.Attributes["T_TARGA"].Value = FormatTime(timeInfo.MarkingTime);

                        // Drilling
                        machiningNode.Attributes["T_DRILL"].Value = FormatTime(timeInfo.DrillingTime);

                        // These two are always reset to "0" for every matched bar, whatever the
                        // time entry holds.
                        machiningNode.Attributes["T_CORE_C"].Value = "0";
                        machiningNode.Attributes["T_SGROSSO"].Value = "0";
                    }
                    catch
                    {
                        // ignore missing attributes
                        continue;
                    }
                }

                // Each existing file is rewritten, even when no bar in it matched.
                doc.Save(bonFile);
            }
        }

        private static string FormatTime(double totalTime)
        {
            // Fractional seconds are dropped, e.g. 59.9 becomes 59; zero or negative input returns
            // "0".
            totalTime = (int) totalTime;

            string first = "0";
            if (totalTime <= 0.0)
                return first;

            TimeSpan timeSpan = TimeSpan.FromSeconds(totalTime);
            // Minutes are not split into hours, so 3725 s gives 62 minutes and 5 s, printed as
            // "62:08".
            int minutes = (int) timeSpan.TotalMinutes;
            double molSec = timeSpan.TotalSeconds - minutes * 60;
            first = minutes.ToString();
            // Turns the leftover seconds into hundredths of a minute, not seconds. Example: 125 s
            // gives 2 minutes and 5 s, and 5 / 6 * 10 = 8.33, so the output is "2:08".
            double second = molSec / 6 * 10;
            first += $":{(int) second:D2}";
            return first;
        }

        /// <summary>
        /// The bin path is appended only once per process. Contains is a substring test, so a
        /// longer PATH entry that includes the path counts as present. A PATH failure is logged and
        /// registry setup still runs.
        /// </summary>
        public static void SetupContext(ActcutVersion actcutVersion, string technology)
        {
            try
            {
                string path = SolrozoPathHelper.GetBinPath(actcutVersion, true);
                string pathFromVariableEnviromentProcess = Environment.GetEnvironmentVariable("PATH",
                    EnvironmentVariableTarget.Process);
                if (!pathFromVariableEnviromentProcess.Contains(path))
                {
                    Log.WriteLog(LogEventType.Debug, "Adding Actcut bin path to Process.Path.");
                    Environment.SetEnvironmentVariable("PATH", pathFromVariableEnviromentProcess + @";" + path,
                        EnvironmentVariableTarget.Process);
                    pathFromVariableEnviromentProcess =
                        Environment.GetEnvironmentVariable("PATH", EnvironmentVariableTarget.Process);
                    Log.WriteLog(LogEventType.Debug, "Updated Process.Path: " + pathFromVariableEnviromentProcess);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, $@"Setup Actcut Module Path Variable for current process.", "", false);
            }

            SetupCurrentUserRegistry(actcutVersion, technology);
        }

        /// <summary>
        /// If there is no current default and no present technology, nothing is configured.
        /// </summary>
        public static void EnsureDefaultContext()
        {
            string t0 = CurrentDefaultTechnology;
            if (string.IsNullOrEmpty(t0))
            {
                string[] bradavanTechnologies = GetPresentTechnologies(ActcutManager.DetectedVersion);
                if (bradavanTechnologies != null && bradavanTechnologies.Length > 0)
                    t0 = bradavanTechnologies[0];
            }

            if (!string.IsNullOrEmpty(t0))
                SetupCurrentUserRegistry(ActcutManager.DetectedVersion, t0);
        }

        public static void SetupCurrentUserRegistry(ActcutVersion actcutVersion, string defaultTechnology)
        {
            // ALMACAM skips folder checks and registry writes entirely.
            if (actcutVersion == ActcutVersion.ALMACAM)
            {
                CurrentSolrozoCamTechnology = defaultTechnology;
                return;
            }

            var actcutToolsDir = SolrozoPathHelper.GetPlmBaseMetCpyPath(-1);
            var actcutEtcDir = Path.Combine(actcutToolsDir, "ActCut-Etc");
            if (!string.IsNullOrWhiteSpace(defaultTechnology))
            {
                var activeTechPath = Path.Combine(actcutEtcDir, defaultTechnology);
                // Thrown before any registry change, so a missing resource folder leaves both
                // machine and user settings unchanged.
                if (!Directory.Exists(activeTechPath))
                    throw new TechnologyResourcesFolderNotFoundException(defaultTechnology);

                // A false result, from no matching subkey or a logged error, leaves the
                // current-user keys as they were.
                if (SetDefaultTechnology(actcutVersion, defaultTechnology))
                    SetCurrentUserKeys(actcutVersion, actcutToolsDir, activeTechPath, 0, true);
            }
            else SetCurrentUserKeys(actcutVersion, actcutToolsDir, actcutEtcDir, 0, true);
        }
    }
}
