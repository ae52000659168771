/*
 * Sets up registry settings for a nesting version and provides path and file helpers around that
 * setup. The string overload of SetupRegistry acts only while Variables.LocalSettings is null. In
 * that case it may create LocalSettings from the parsed name, and it then forwards to the version
 * overload with ActcutManager.DetectedVersion. The version overload returns early for EasyCAMIT;
 * otherwise it writes machine and user keys under the machine path's Data folder, or under a
 * technology subfolder when one is given. GetPgmNames and GetDictionnaryPlateWithOffcut parse the
 * files returned by SolrozoPathHelper.GetNesBonFiles into dictionaries, silently skipping files or
 * nodes that fail.
 */
using Jalvavel.Solrozo.Base.Ini;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Directory = System.IO.Directory;

namespace Jalvavel.Solrozo.Base.Helpers
{
    public static partial class SolrozoHelper
    {
        public static void SetupRegistry(string plateNestingAppName = "")
        {
            // Once LocalSettings exists the whole call does nothing, so repeated calls never reset
            // settings or rewrite keys.
            if (Variables.LocalSettings == null)
            {
                if (!string.IsNullOrEmpty(plateNestingAppName))
                {
                    ActcutVersion actcutVersion;
                    // A name that does not parse leaves LocalSettings null, yet the forward call
                    // below still runs.
                    if (Enum.TryParse(plateNestingAppName, out actcutVersion))
                    {
                        Variables.LocalSettings = new LocalSettings();
                        // For any parsed version other than EasyCAMIT, the stored version becomes
                        // the highest installed non-EasyCAMIT version. For example, with three
                        // installed versions including EasyCAMIT, two remain after removal and Max
                        // picks the greater by enum order.
                        if (!string.IsNullOrWhiteSpace(plateNestingAppName) && plateNestingAppName != ActcutVersion.EasyCAMIT.ToString())
                        {
                            var versions = SolrozoPathHelper.GetActcutVersions();
                            // With a single installed version nothing is replaced and the parsed
                            // value is stored as is.
                            if (versions != null && versions.Count > 1)
                            {
                                versions.Remove(ActcutVersion.EasyCAMIT);
                                actcutVersion = versions.Max();
                            }
                        }
                        Variables.LocalSettings.GlobalOptions.ActcutVersion = actcutVersion;
                    }
                }
                // This forwards the detected version, not the value just stored in
                // LocalSettings.GlobalOptions.
                SetupRegistry(ActcutManager.DetectedVersion);
            }
        }

        public static void SetupRegistry(ActcutVersion actcutVersion, string defaultTechnology = null)
        {
            // EasyCAMIT only records the technology, which may be null, and touches no paths or
            // keys.
            if (actcutVersion == ActcutVersion.EasyCAMIT)
            {
                CurrentSolrozoCamTechnology = defaultTechnology;
                return;
            }


            string machinePath = SolrozoPathHelper.GetPlmBaseMetCpyPath(-1);
            string solrozoCamDataPathLocalMachine = Path.Combine(machinePath, @"Data");
            // Without a technology, both local machine and current user keys are written from the
            // Data folder. With one, the user keys point at the technology subfolder instead.
            if (string.IsNullOrWhiteSpace(defaultTechnology))
            {
                SetLocalMachineKeys(actcutVersion, machinePath, solrozoCamDataPathLocalMachine);
                SetCurrentUserKeys(actcutVersion, machinePath, solrozoCamDataPathLocalMachine, 0, true);
            }
            else
            {
                string solrozoCamTechPathLocalMachine = Path.Combine(solrozoCamDataPathLocalMachine, defaultTechnology);
                // A missing technology folder throws before any key is changed.
                if (!Directory.Exists(solrozoCamTechPathLocalMachine)) throw new TechnologyResourcesFolderNotFoundException(defaultTechnology);

                // If SetDefaultTechnology returns false, the user keys are skipped without any
                // error.
                if (SetDefaultTechnology(actcutVersion, defaultTechnology))
                {
                    SetCurrentUserKeys(actcutVersion, machinePath, solrozoCamTechPathLocalMachine, 0, true);
                }
            }
        }

        public static void CreateContext(string targetPath)
        {
            // Nothing about the context is kept; it exists only for the deployment to targetPath.
            var context = new Context();
            context.Deploy(targetPath);
        }

        public static string GetSpBasicPath(ActcutVersion actcutVersion)
        {
            string pstPath = null;
            try
            {
                // A blank application path makes the method return null rather than throw. For
                // example, an application path X gives X\PstProcessor.
                string solrozoCamDataPathLocalMachine = SolrozoPathHelper.GetAppPath(actcutVersion);
                if (!string.IsNullOrWhiteSpace(solrozoCamDataPathLocalMachine))
                {
                    pstPath = Path.Combine(solrozoCamDataPathLocalMachine, @"PstProcessor");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return pstPath;
        }

        public static string GetBatchSpBasPath(ActcutVersion actcutVersion)
        {
            string pstPath = null;
            try
            {
                // A null base path propagates as null; otherwise PST is appended, so X gives
                // X\PstProcessor\PST.
                string sbPath = GetSpBasicPath(actcutVersion);
                if (!string.IsNullOrWhiteSpace(sbPath))
                {
                    pstPath = Path.Combine(sbPath, @"PST");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return pstPath;
        }

        public static string RemoveTmpExtension(string fileName)
        {
            // Every ".tmp" occurrence is removed, not only a trailing one, so "a.tmp.b.tmp"
            // becomes "a.b". A null fileName throws.
            return fileName.Replace(".tmp", string.Empty);
        }

        public static bool TryDeleteFile(string filePath)
        {
            try
            {
                FileInfo file = new FileInfo(filePath);
                // Clearing the read-only flag first lets File.Delete succeed on read-only files.
                if (file != null && file.Exists)
                {
                    if (file.IsReadOnly)
                    {
                        file.IsReadOnly = false;
                    }
                }
                else
                {
                    // A missing file is reported as a warning and returns false without trying to
                    // delete it.
                    Log.WriteLog(LogEventType.Warning, "Try to delete a file which does not exist : " + filePath);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Errors in this check are only logged, and deletion is still attempted.
                Log.WriteLog(ex, "Error occurred while checking file existence", "", false);
            }

            try
            {
                System.IO.File.Delete(filePath);
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "SolrozoHelper_TryDeleteFile_2");
            }
            return false;
        }

        public static Dictionary<string, string> GetPgmNames(int nesBon, int mefId, ActcutVersion actcutVersion)
        {
            Dictionary<string, string> namePgm = null;
            // The result stays null when nesBon is not positive, when no files are found, or,
            // outside EasyCAMIT, when no pin yields a program name.
            if (nesBon > 0)
            {
                // récupération du programme originel
                string[] erfFile = SolrozoPathHelper.GetNesBonFiles(nesBon, mefId, actcutVersion);

                if (erfFile != null && erfFile.Length > 0)
                {
                    if (actcutVersion == ActcutVersion.EasyCAMIT)
                    {
                        namePgm = new Dictionary<string, string>();
                        string erf;
                        int i = 0;

                        string pgmName, pgmExtension;
                        while (i < erfFile.Length)
                        {
                            erf = erfFile[i];
                            try
                            {
                                var fleInfo = new FileInfo(erf);
                                // The key is the file name without its extension and with all dots
                                // removed. For example, "AB.C.x" gives key "ABC" and value
                                // "AB.C.x". A duplicate key makes Add throw, and the empty catch
                                // skips that file.
                                pgmExtension = Path.GetFileNameWithoutExtension(fleInfo.Name).Replace(".", "");
                                pgmName = fleInfo.Name;
                                namePgm.Add(pgmExtension, pgmName);
                            }
                            catch { }
                            i++;
                        }
                    }
                    else
                    {
                        string[] erfFiles = erfFile;
                        int i = 0;
                        while (i < erfFiles.Length)
                        {
                            string erf = erfFiles[i];
                            try
                            {
                                System.Xml.XmlDocument erfDoc = new System.Xml.XmlDocument();
                                erfDoc.Load(erf);

                                // Each Pin maps the RefName of its PinRef child to the value
                                // attribute of a nested PinRef. A missing PinRef child or a
                                // duplicate key throws to the outer catch, which abandons the rest
                                // of that file but keeps earlier entries.
                                foreach (System.Xml.XmlNode node in erfDoc.SelectNodes(@"/FOG/PinList/Pin"))
                                {
                                    string erfPinName = node["PinRef"].Attributes["RefName"].Value;
                                    if (erfPinName != null)
                                    {
                                        string pgmName = null;
                                        // The nested lookup is guarded separately, so a pin
                                        // without a program name is skipped instead of ending the
                                        // file.
                                        try { pgmName = node["PinRef"]["PinRef"].Attributes["value"]?.Value; }
                                        catch { }
                                        if (!string.IsNullOrWhiteSpace(pgmName))
                                        {
                                            if (namePgm == null)
                                                namePgm = new Dictionary<string, string>();
                                            namePgm.Add(erfPinName, pgmName);
                                        }
                                    }
                                }
                            }
                            catch { }
                            i++;
                        }
                    }
                }
            }
            return namePgm;
        }

        public static Dictionary<string, List<string>> GetDictionnaryPlateWithOffcut(int nesBon, int mefId, ActcutVersion actcutVersion)
        {
            // Unlike GetPgmNames, this method returns an empty dictionary rather than null when
            // nothing is found.
            Dictionary<string, List<string>> plates = new Dictionary<string, List<string>>();

            if (nesBon > 0)
            {
                // récupération du programme originel
                string[] erfFile = SolrozoPathHelper.GetNesBonFiles(nesBon, mefId, actcutVersion);

                if (erfFile != null && erfFile.Length > 0)
                {
                    if (actcutVersion == ActcutVersion.EasyCAMIT)
                    {
                        // This throw is outside any try, so EasyCAMIT callers get the exception
                        // whenever files exist.
                        throw new NotImplementedException("not done");
                    }
                    else
                    {
                        string[] erfFiles = erfFile;
                        int i = 0;
                        while (i < erfFiles.Length)
                        {
                            string erf = erfFiles[i];
                            try
                            {
                                System.Xml.XmlDocument erfDoc = new System.Xml.XmlDocument();
                                erfDoc.Load(erf);

                                foreach (System.Xml.XmlNode node in erfDoc.SelectNodes(@"/FOG/OffcutAliasesList/AliasesList"))
                                {
                                    string plateName = node["AliasRef"].Attributes["RefName"].Value;
                                    if (plateName != null)
                                    {
                                        // A duplicate plate name throws here to the outer catch,
                                        // which stops reading that file.
                                        plates.Add(plateName, new List<string>());
                                        try
                                        {
                                            var offcutsNodes = node.SelectNodes(@".//ConstDescriptor");
                                            // Offcuts are read only when exactly one
                                            // ConstDescriptor lies under the alias. Each child's
                                            // AliasRef RefName is added with its spaces removed.
                                            if (offcutsNodes.Count == 1)
                                            {
                                                foreach (System.Xml.XmlNode offcutsNode in (offcutsNodes[0] as System.Xml.XmlNode).ChildNodes)
                                                {
                                                    plates[plateName].Add((offcutsNode["AliasRef"].Attributes["RefName"].Value).Replace(" ", ""));
                                                }
                                            }
                                        }
                                        catch { }
                                    }
                                }
                            }
                            catch{}
                            i++;
                        }
                    }
                }
            }
            return plates;
        }
    }
}
