namespace Jalvavel.Solrozo.Base.Helpers;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using ValvoNia.Base.Extensions;
using Directory = System.IO.Directory;

public static class SolrozoPathHelper
{
    // Other-version registry names that 082's PlateNestingTechnosChecker reads; each name equal to itself (chosen), as 018's Constants.
    public const string SOLROZO_CURRENT_USER = "SOLROZO_CURRENT_USER";
    public const string SOLROZO_REG = "SOLROZO_REG";
    public const string SOLROZO_REG_CURRENT_USER_UNITY = "SOLROZO_REG_CURRENT_USER_UNITY";
    public const string SOLROZO_CURRENT_USER_UNITY = "SOLROZO_CURRENT_USER_UNITY";

    private static readonly object metPathLock = new object();
    private static int currentMetPartsMefId = 0;
    private static string currentMetPartsPath = "";
    private static int currentMetPartsCpyId = -1;
    private static int currentMetIniMefId = 0;
    private static string currentMetIniPath = "";
    private static readonly object secondaryLock = new object();

    public static string GetAppPath(ActcutVersion actcutVersion)
    {
        string appPath = null;
        try
        {
            if (actcutVersion == ActcutVersion.Actcut3Dnew2020)
            {
                using (var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(SolrozoConstants.Registry.RootActcut))
                {
                    // GetValue returns null when the value is missing, which leaves appPath null.
                    appPath = key != null ? key.GetValue(SolrozoConstants.Registry.ActcutInstallPath)?.ToString() : null;
                }
            }
            else
            {
                using (var key = GetRegistryKey(
                       SolrozoConstants.Registry.Uninstall, SolrozoConstants.Registry.ActcutVersion + actcutVersion.GetDescription()))
                {
                    if (key != null)
                    {
                        appPath = Convert.ToString(key.GetValue(SolrozoConstants.Registry.InstallLocation));
                        key.Close();
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Rethrowing with "throw ex" resets the stack trace to this method.
            throw ex;
        }

        return appPath;
    }

    public static string GetBinPath(ActcutVersion actcutVersion, bool forceX86 = true)
    {
        string binPath = null;
        try
        {
            string appPath = GetAppPath(actcutVersion);
            if (!string.IsNullOrWhiteSpace(appPath))
            {
                if (actcutVersion == ActcutVersion.Actcut3Dnew2020)
                {
                   
                    // Both branches depend on forceX86, which defaults to true, so the plain Bin
                    // folder is used unless the caller passes false in a 64-bit process.
                    if (Environment.Is64BitProcess && !forceX86)
                    {
                        binPath = Path.Combine(appPath, SolrozoConstants.Common.BinX86);
                    }
                    else
                    {
                        binPath = Path.Combine(appPath, SolrozoConstants.Common.Bin);

                    }
                }
                else
                {
                    binPath = Path.Combine(appPath, SolrozoConstants.Common.Bin);

                }
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return (binPath);
    }

    public static List<ActcutVersion> GetActcutVersions(bool forceSolrozoCam = false)
    {
        List<ActcutVersion> actcutVersions = null;
        try
        {
            // The legacy 2020 install is probed only when forced or when the configured plate
            // nesting app name is not "Solrozo" followed by that enum name, for example
            // "SolrozoActcut3Dnew2020".
            if (forceSolrozoCam || Param.PlateNestingAppName != string.Format("Solrozo{0}", ActcutVersion.Actcut3Dnew2020))
            {
                var legacyPath = GetBinPath(ActcutVersion.Actcut3Dnew2020);
                if (legacyPath != null)
                {

                    legacyPath = Path.Combine(legacyPath, SolrozoConstants.Common.ActcutService2020Name);
                    if (File.Exists(legacyPath))
                    {
                        if (actcutVersions == null) { actcutVersions = new List<ActcutVersion>(); }

                        actcutVersions.Add(ActcutVersion.Actcut3Dnew2020);
                    }
                }
            }
            using (var uninstallKey = GetRegistryKey(SolrozoConstants.Registry.Uninstall, SolrozoConstants.Registry.UninstallRegistrykey))
            {
                if (uninstallKey != null)
                {
                    var nomSousCles = uninstallKey.GetSubKeyNames();
                    // Each uninstall subkey name is matched against the version pattern, then
                    // against every enum description, case-insensitively.
                    for (int f = 0; f < nomSousCles.Length; f++)
                    {
                        var versionMatch = SolrozoConstants.Common.ActcutVersionRegEx.Match(nomSousCles[f]);
                        if (versionMatch.Success)
                        {
                            foreach (ActcutVersion appname in Enum.GetValues(typeof(ActcutVersion)))
                            {
                                if (appname.GetDescription().ToLowerInvariant() == versionMatch.ToString().ToLowerInvariant())
                                {
                                    string actcutApp = null;
                                    try
                                    {
                                        // OpenSubKey can return null, which throws here; the
                                        // exception is logged and the subkey is skipped.
                                        using (var subKey = uninstallKey.OpenSubKey(nomSousCles[f]))
                                        {
                                            actcutApp = Convert.ToString(subKey.GetValue(SolrozoConstants.Registry.InstallLocation));
                                        }

                                        if (!string.IsNullOrWhiteSpace(actcutApp))
                                        { actcutApp = Path.Combine(actcutApp, SolrozoConstants.Common.Bin); }

                                    }
                                    catch (Exception exception1)
                                    {
                                        Log.WriteLog(exception1, "", "");
                                    }

                                    if (!string.IsNullOrWhiteSpace(actcutApp))
                                    {
                                        string actcut3D = Path.Combine(actcutApp,
                                                    SolrozoConstants.Common.ActcutServiceXXXXName);
                                        var actcutVersionPath = Path.Combine(actcutApp, SolrozoConstants.Common.Actcut3DServiceName);
                                        // A version counts only if both service executables exist
                                        // in the bin folder.
                                        if (File.Exists(actcut3D) && File.Exists(actcutVersionPath))
                                        {
                                            var fileVersionInfo = FileVersionInfo.GetVersionInfo(actcutVersionPath);
                                            if (fileVersionInfo != null)
                                            {
                                                var groupe = versionMatch.Groups["Version"];
                                                // The "Version" group must equal major.minor of the
                                                // 3D service file, for example file 21.3.x matches
                                                // "21.3"; other builds are ignored.
                                                if (groupe != null && groupe.Value == string.Format("{0}.{1}", fileVersionInfo.FileMajorPart, fileVersionInfo.FileMinorPart))
                                                {
                                                    if (actcutVersions == null) { actcutVersions = new List<ActcutVersion>(); }

                                                    actcutVersions.Add(appname);
                                                    // Stops scanning the enum after the first match so a
                                                    // subkey adds at most one version.
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                    }

                    uninstallKey.Close();
                }
            }
        }
        catch (Exception exception)
        {
            Log.WriteLog(exception, "", "");
        }

        // Returns null rather than an empty list when nothing is found or on error.
        return (actcutVersions);
    }

    /// <summary>
    /// Gets the specific registry key.
    /// </summary>
    /// <param name="pathRoot">The path root.</param>
    /// <param name="subKey">The sub key.</param>
    /// <returns></returns>
    public static Microsoft.Win32.RegistryKey GetRegistryKey(string pathRoot, string subKey)
    {
        Microsoft.Win32.RegistryKey registryKey = null;
        // A 64-bit process looks under the Wow6432Node view first, then falls back to the plain
        // Software path.
        if (Environment.Is64BitProcess)
        {
            registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(pathRoot + SolrozoConstants.Common.SoftwareWow6432Node + subKey);
        }
        if (registryKey == null)
        {
            registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(pathRoot + SolrozoConstants.Common.Software + subKey);
        }
        return registryKey;
    }

    public static ActcutVersion? GetLatestActcutVersion()
    {
        ActcutVersion? actcutVersion = null;
        var actcutVersions = GetActcutVersions();
        if (actcutVersions != null && actcutVersions.Count > 0)
        {
            // Max relies on the enum ordering, so later-declared versions are treated as newer.
            actcutVersion = actcutVersions.Max();
        }

        return actcutVersion;
    }

    /// <summary>
    /// Get the absolute path of DCS\MET
    /// </summary>
    /// <returns>a string path</returns>
    public static string GetPlmBaseMetPath()
    {
        return Path.Combine(Param.sBaseFolder, Variables.MetFolderName);
    }

    /// <summary>
    /// Get the absolute path of DCS\MET\{CompanyID}
    /// </summary>
    /// <param name="idCompany">id company</param>
    /// <returns>a string path</returns>
    public static string GetPlmBaseMetCpyPath(int idCompany = -1)
    {
        // -1 means the current company; any other value, including 0, is used as the folder name.
        if (idCompany == -1)
        {
            return Path.Combine(GetPlmBaseMetPath(), CurrentCompany.ID.ToString());
        }

        return Path.Combine(GetPlmBaseMetPath(), idCompany.ToString());
    }

    /// <summary>
    /// Get the absolute path of DCS\MET\{CompanyID}\Offcuts
    /// </summary>
    /// <param name="dprOffcutBaseFileName">dpr file name</param>
    /// <returns>a string path</returns>
    public static string GetDprOffcutFilePath(string dprOffcutBaseFileName)
    {
        // The check is case-sensitive, so a name ending in an upper-case variant of the extension
        // gets it appended again.
        if (!dprOffcutBaseFileName.EndsWith(SolrozoConstants.DprFile.FileExtension))
        {
            dprOffcutBaseFileName += SolrozoConstants.DprFile.FileExtension;
        }

        return Path.Combine(GetMetOffcutsPath(), dprOffcutBaseFileName);
    }

    /// <summary>
    /// Get the absolute path of DCS\MET\{CompanyID}\Offcuts
    /// </summary>
    /// <param name="emfOffcutBaseFileName">emf file name</param>
    /// <returns>a string path</returns>
    public static string GetEmfOffcutFilePath(string emfOffcutBaseFileName, int cpyId = -1)
    {
        // Both extensions are appended in turn, so a bare name ends up with the bar extension
        // followed by the DXF extension.
        if (!emfOffcutBaseFileName.EndsWith(SolrozoConstants.BarFile.FileExtension))
        {
            emfOffcutBaseFileName += SolrozoConstants.BarFile.FileExtension;
        }
        if (!emfOffcutBaseFileName.EndsWith(SolrozoConstants.DxfFile.FileExtension))
        {
            emfOffcutBaseFileName += SolrozoConstants.DxfFile.FileExtension;
        }

        return Path.Combine(GetMetOffcutsPath(cpyId), emfOffcutBaseFileName);
    }

    /// <summary>
    /// Return an existing dpr offcut
    /// </summary>
    /// <param name="guid">Offcut guid</param>
    /// <param name="fileName">Offcut fileName</param>
    /// <returns>the path of an existant offcut</returns>
    public static string GetFirstValidDprOffcutFilePath(string guid, string fileName)
    {
        var offcutPathByGuid = string.IsNullOrWhiteSpace(guid) ? null : SolrozoPathHelper.GetDprOffcutFilePath(guid);
        var offcutPathByFileName = string.IsNullOrWhiteSpace(fileName) ? null : SolrozoPathHelper.GetDprOffcutFilePath(fileName);
        // The file-name path is preferred when it exists; otherwise the guid path is returned
        // whether or not it exists, or null if no guid was given.
        if (!string.IsNullOrWhiteSpace(offcutPathByFileName) && File.Exists(offcutPathByFileName))
            return offcutPathByFileName;
        if (!string.IsNullOrWhiteSpace(offcutPathByGuid))
            System.IO.File.Exists(offcutPathByGuid);
        return offcutPathByGuid;
    }

    /// <summary>
    /// Return an existing emf offcut
    /// </summary>
    /// <param name="guid">Offcut guid</param>
    /// <param name="fileName">Offcut fileName</param>
    /// <returns>the path of an existant offcut</returns>
    public static string GetFirstValidEmfOffcutFilePath(string guid, string fileName, int cpyId = -1)
    {
        var offcutPathByGuid = string.IsNullOrWhiteSpace(guid) ? null : SolrozoPathHelper.GetEmfOffcutFilePath(guid, cpyId);
        var offcutPathByFileName = string.IsNullOrWhiteSpace(fileName) ? null : SolrozoPathHelper.GetEmfOffcutFilePath(fileName, cpyId);
        if (!string.IsNullOrWhiteSpace(offcutPathByFileName) && System.IO.File.Exists(offcutPathByFileName))
            return offcutPathByFileName;
        // Unlike the DPR variant, this returns null when neither file exists.
        if (!string.IsNullOrWhiteSpace(offcutPathByGuid))
        {
            if (File.Exists(offcutPathByGuid))
            {
                return offcutPathByGuid;
            }
        }
        return null;
    }

    /// <summary>
    /// Get the absolute path of DCS\MET\{CompanyID}\CN.met
    /// </summary>
    /// <returns>a string path</returns>
    public static string GetMetCnPath()
    {
        return Path.Combine(GetPlmBaseMetCpyPath(), SolrozoConstants.Mef.MetCnFileName);
    }

    /// <summary>
    /// Get the absolute path of DCS\MET\{CompanyID}\CN.met
    /// </summary>
    /// <returns>a string path</returns>
    public static string GetMetCnFilePath()
    {
        return Path.Combine(GetPlmBaseMetCpyPath(), SolrozoConstants.Mef.MetCnFile);
    }

    /// <summary>
    /// Get the absolute path of the MET folder.
    /// </summary>
    /// <param name="mefId">
    /// The optional mef id. If set, and we are not on site version, 
    /// then the path will be /Met/{0}/Ini instead of /Met/Ini.
    /// </param>
    /// <returns>A string path.</returns>
    public static string GetMetIniPath(int mefId = 0)
    {
        // A non-zero mefId different from the cached one rebuilds the path; the cached mef id only
        // advances when the per-mef folder exists, so a missing folder falls back to the shared
        // Ini folder and the next call with the same id tries the disk again.
        if (mefId != 0 && mefId != currentMetIniMefId)
        {
            currentMetIniPath = Path.Combine(GetPlmBaseMetCpyPath(), SolrozoConstants.Mef.MetIniFolderName, mefId.ToString());
            if (Directory.Exists(currentMetIniPath))
            {
                currentMetIniMefId = mefId;
            }
            else
            {
                currentMetIniPath = Path.Combine(GetPlmBaseMetCpyPath(), SolrozoConstants.Mef.MetIniFolderName);
            }
        }
        else if (string.IsNullOrEmpty(currentMetIniPath)
            || (mefId == 0 && currentMetIniMefId != 0))
        {
            currentMetIniPath = Path.Combine(GetPlmBaseMetCpyPath(), SolrozoConstants.Mef.MetIniFolderName);
            currentMetIniMefId = 0; // On initialise à défaut
        }

        return currentMetIniPath;
    }

    /// <summary>
    /// Get the absolute path of DCS\MET\{CompanyID}\Offcuts
    /// </summary>
    /// <returns>a string path</returns>
    public static string GetMetOffcutsPath(int idCompany = -1)
    {
        return Path.Combine(GetPlmBaseMetCpyPath(idCompany), SolrozoConstants.Mef.MetOffcutFolderName);
    }

    /// <summary>
    /// Get the absolute path of DCS\MET\{CompanyID}\Parts\{mefId}\Ori
    /// </summary>
    /// <returns>a string path</returns>
    public static string GetMetOriPath()
    {
        // Uses the last cached parts mef id, so with 0 it resolves the shared Parts folder.
        return Path.Combine(GetMetPartsPath(currentMetPartsMefId), SolrozoConstants.Mef.MetOriFolderName);
    }

    /// <summary>
    /// Get the absolute path of DCS\MET\{CompanyID}\Parts\{mefId}
    /// </summary>
    /// <param name="mefId">If set the path will be /Met/{0}/Part/{1} instead of /Met/Part/{0}</param>
    /// <param name="cpyId"></param>
    /// <returns>a string path</returns>
    public static string GetMetPartsPath(int mefId = 0, int cpyId = -1)
    {
        lock (metPathLock)
        {
            // Same caching rule as the Ini path, but guarded by metPathLock; cpyId is part of
            // the cache key, so a path cached for one company is not returned for another.
            if (mefId != 0 && (mefId != currentMetPartsMefId || cpyId != currentMetPartsCpyId))
            {
                currentMetPartsPath = Path.Combine(GetPlmBaseMetCpyPath(cpyId), SolrozoConstants.Mef.MetPartFolderName, mefId.ToString());
                if (Directory.Exists(currentMetPartsPath))
                {
                    currentMetPartsMefId = mefId;
                    currentMetPartsCpyId = cpyId;
                }
                else
                {
                    currentMetPartsPath = Path.Combine(GetPlmBaseMetCpyPath(cpyId), SolrozoConstants.Mef.MetPartFolderName);
                    currentMetPartsMefId = 0;
                    currentMetPartsCpyId = cpyId;
                }

            }
            else if (string.IsNullOrEmpty(currentMetPartsPath)
                || (mefId == 0 && (currentMetPartsMefId != 0 || cpyId != currentMetPartsCpyId)))
            {
                currentMetPartsPath = Path.Combine(GetPlmBaseMetCpyPath(cpyId), SolrozoConstants.Mef.MetPartFolderName);
                currentMetPartsMefId = 0; // On initialise à défaut
                currentMetPartsCpyId = cpyId;
            }

            // The cached field is read before the lock is released, so a concurrent caller cannot
            // change it between the update and this read.
            return currentMetPartsPath;
        }
    }

    /// <summary>
    /// Get the absolute path of DCS\MET\{CompanyID}\Parts\{mefId}\{Guid}.emf
    /// </summary>
    /// <param name="mefId">If set the path will be /Met/{0}/Part/{1} instead of /Met/Part/{0}</param>
    /// <param name="cpyId">Company Id</param>
    /// <param name="partGuid">Guid.</param>
    /// <returns>a string path</returns>
    public static string GetEmfPartPath(string partGuid, int mefId = 0, int cpyId = -1)
    {
        // When mefId is 0 the cached parts mef id is reused, so the result depends on earlier
        // calls to GetMetPartsPath; that call may also replace the cache for the given mefId.
        return Path.Combine(GetMetPartsPath(mefId == 0 ? currentMetPartsMefId : mefId, cpyId), partGuid) + SolrozoConstants.BarFile.FileExtension;
    }

    /// <summary>
    /// Get the absolute path of Met\{CompanyID}\NesResult or Met\{CompanyID}\NesResult\{mefId}
    /// </summary>
    /// <param name="mefId">If set the path will be Met\{CompanyID}\NesResult\{mefId} instead of /Met/{CompanyID}/NesResult</param>
    /// <param name="cpyId">Company Id</param>
    /// <returns>a string path</returns>
    public static string GetMetResulPath(int mefId = 0, int cpyId = -1)
    {
        // The result path is rebuilt on every call, so a folder of another mef id or company is
        // never returned.
        string resultPath = Path.Combine(GetPlmBaseMetCpyPath(cpyId), SolrozoConstants.Mef.MetResultFolderName);
        string mefResultPath = Path.Combine(resultPath, mefId.ToString());
        return mefId != 0 && Directory.Exists(mefResultPath) ? mefResultPath : resultPath;
    }

    /// <summary>
    /// Get the absolute path of Emf plate nesting file: Met\{CompanyID}\NesResult or Met\{CompanyID}\NesResult\{mefId}
    /// </summary>
    /// <param name="barGuid">The bar guid.</param>
    /// <param name="mefId">If set the path will be Met\{CompanyID}\NesResult\{mefId} instead of /Met/{CompanyID}/NesResult</param>
    /// <param name="cpyId">Company Id</param>
    /// <returns>a string path</returns>
    public static string GetEmfPlateNestingPath(string barGuid, int mefId = 0, int cpyId = -1)
    {
        // With mefId 0 the last cached parts mef id is used, so the nesting result folder follows
        // whichever parts folder was resolved before.
        var fileName = Path.Combine(GetMetResulPath(mefId == 0 ? currentMetPartsMefId : mefId, cpyId), barGuid);
        fileName += SolrozoConstants.BarFile.PlateNestingFileExtension;

        // On fait une recherche récursive dans le cas où les Met sont organisé par PartID plutôt que par CompanyID
        if (mefId != 0 && cpyId == -1)
        {
            if (!File.Exists(fileName))
            {
                // GetFiles with AllDirectories throws if the result folder does not exist; that
                // exception is not caught here.
                var foundFiles = Directory.GetFiles(GetMetResulPath(), barGuid + SolrozoConstants.BarFile.PlateNestingFileExtension, SearchOption.AllDirectories);
                if (foundFiles.Count() > 0 && File.Exists(foundFiles[0]))
                {
                    fileName = foundFiles[0];
                }
            }
        }

        return fileName;
    }

    /// <summary>
    /// Get the absolute path of Met\{CompanyID}\NesResult
    /// </summary>
    /// <returns>a string path</returns>
    public static string GetMetResulPath()
    {
        return Path.Combine(GetPlmBaseMetCpyPath(), SolrozoConstants.Mef.MetResultFolderName);
    }
    /// <summary>
    /// Get the absolute path of Met\Common\RSC
    /// </summary>
    /// <returns>a string path</returns>
    public static string GetMetCommonRscPath()
    {
        return Path.Combine(GetMetRscPath(), SolrozoConstants.Mef.MetCommonFolderName);
    }

    /// <summary>
    /// Get the absolute path of Met\RSC
    /// </summary>
    /// <returns>a string path</returns>
    public static string GetMetRscPath()
    {
        return Path.Combine(GetPlmBaseMetCpyPath(), SolrozoConstants.Mef.MetRscFolderName);
    }

    /// <summary>
    /// Get the absolute path of Met\MET_CN\WorkDoc\
    /// </summary>
    /// <returns>a string path</returns>
    public static string GetMetWorkDocPath()
    {
        return Path.Combine(GetPlmBaseMetCpyPath(), SolrozoConstants.Mef.MetWorkDocFolderName);
    }

    /// <summary>
    /// Get the absolute path of Met\MET_CN\WorkDoc\{machineName}
    /// </summary>
    /// <returns>a string path</returns>
    public static string GetWsResourcesPath(string machineName)
    {
        // A null machine name is treated as an empty string, so the path then ends
        // at the resources folder.
        return Path.Combine(GetPlmBaseMetCpyPath(), Path.Combine(SolrozoConstants.Mef.WsResourcesPath, (machineName ?? string.Empty).Trim()));
    }

    /// <summary>
    /// Get Nesting list of BON files.
    /// </summary>
    /// <param name="nesBon">Nesbon</param>
    /// <param name="mefId">mefId</param>
    /// <param name="actcutVersion">Actcut version</param>
    /// <returns>a string path</returns>
    public static string[] GetNesBonFiles(int nesBon, int mefId, ActcutVersion? actcutVersion = null)
    {
        string pattern;
        if (actcutVersion == null)
        {
            return GetNesBonFiles(nesBon, mefId);
        }

        switch (actcutVersion)
        {
            case (ActcutVersion.Actcut3Dnew2020):
                pattern = SolrozoConstants.Mef.CtnFileWildcardExtension;
                // The 2020 version looks in the CN folder at top level only, ignoring mefId.
                return Directory.GetFiles(GetMetCnPath(), nesBon + pattern, SearchOption.TopDirectoryOnly); // On cherche directement dans le path
            default:
                return GetNesBonFiles(nesBon, mefId);
        }
    }

    /// <summary>
    /// Get Nesting list of BON files.
    /// </summary>
    /// <param name="nesBon">Nesbon</param>
    /// <param name="mefId">mefId</param>
    /// <returns>a string path</returns>
    public static string[] GetNesBonFiles(int nesBon, int mefId)
    {
        const string pattern = SolrozoConstants.Mef.NesBonFileExtension;
        // Fichier en mode répartition par société
        var nesResultFolder = GetMetResulPath();
        var bonFileList = Directory.GetFiles(nesResultFolder, nesBon + pattern, SearchOption.TopDirectoryOnly);
        // Falls back to the per-mef subfolder only when the company-level folder has no matching
        // file.
        if (bonFileList.Length == 0)
        {
            // Fichier en mode répartition par pièce
            var nesResultFolderAlt = Path.Combine(nesResultFolder, mefId.ToString());
            if (Directory.Exists(nesResultFolderAlt))
            {
                bonFileList = Directory.GetFiles(Path.Combine(nesResultFolder, mefId.ToString()), nesBon + pattern, SearchOption.TopDirectoryOnly);
            }
        }

        return bonFileList;
    }

    /// <summary>
    /// Get the absolute path of Met\MET_CN\Result\05505\{barGuid}.agi file to cut emf file bar without getting plate nesting.
    /// </summary>
    /// <param name="barGuid">The bar guid</param>
    /// <returns>a string path</returns>
    public static string GetAgiFilePath(string barGuid)
    {
        var fileName = barGuid;
        // Everything from the first dot is cut off, so "a.b.c" becomes "a"; a leading dot at
        // position 0 is kept.
        var extensionPosition = fileName.IndexOf('.');

        if (extensionPosition > 0)
        {
            fileName = barGuid.Substring(0, extensionPosition);
        }

        return Path.Combine(GetMetResulPath(), fileName + SolrozoConstants.Emf.AGIFIleExtension);
    }

    /// <summary>
    /// Converts int of actcut Unit value to string.
    /// </summary>
    /// <param name="actcutVersion">The actcut version.</param>
    /// <returns>actcut Unit value</returns>
    public static string GetUnitValue(ActcutVersion actcutVersion)
    {
        string unitString = Param.Unite == Unite.Metric ? SolrozoConstants.DprFile.Unit.Metric.ToString() : SolrozoConstants.DprFile.Unit.Imperial.ToString();
        // MetricButInches is honoured only from the 2016 version on; older versions get the Metric
        // or Imperial name from the line above.
        if (actcutVersion >= ActcutVersion.Actcut3Dnew2016)
        {
            if (Param.Unite == Unite.MetricButInches)
            {
                // This uses the member name through nameof, while the other branches use the
                // value's ToString.
                unitString = nameof(SolrozoConstants.DprFile.Unit.MetricButInches);
            }
        }

        return unitString;
    }

    /// <summary>
    /// Open a textFile with Notepad.
    /// </summary>
    /// <param name="args">The arg.</param>
    public static void OpenWithNotepad(string args)
    {
        var notepadExePath = SolrozoConstants.Common.NotepadPath;
        try
        {
            // on Windows XP the application is not at the specified location.
            using (var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(SolrozoConstants.Notepad.RegistryKey, false))
            {
                // The executable name is appended only when the registry key exists; otherwise the
                // base path is started as is.
                if (key != null)
                {
                    notepadExePath += SolrozoConstants.Notepad.Exe;
                }
            }

            // The argument is wrapped in double quotes so paths with spaces pass as a single
            // argument; any failure, including a missing executable, is swallowed.
            Process.Start(new ProcessStartInfo(notepadExePath, SolrozoConstants.Common.DoubleQuote + args + SolrozoConstants.Common.DoubleQuote));
        }
        catch
        {
        }
    }

    /// <summary>
    /// Gets the name of the solrozo model.
    /// </summary>
    /// <returns></returns>
    public static string GetSolrozoModelName()
    {
        string solrozoModelName = null;
        try
        {
            using (var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(SolrozoConstants.Registry.CurrentUserActcut))
            {
                // A missing value makes ToString throw, and the catch turns that into null with no
                // log entry.
                solrozoModelName = key != null ? key.GetValue(SolrozoConstants.Registry.ActcutModelName).ToString() : null;
            }

            Log.WriteLog(LogEventType.Info, SolrozoConstants.Registry.SolrozoModelName + solrozoModelName);
        }
        catch
        {
            solrozoModelName = null;
        }

        return solrozoModelName;
    }

    /// <summary>
    /// Get the absolute path of DCS\TUBE
    /// </summary>
    /// <returns>a string path</returns>
    public static string GetPlmBaseTubePath()
    {
        return Path.Combine(Param.sBaseFolder, SolrozoConstants.Tube.TubeBaseFolder);
    }

    /// <summary>
    /// Get the absolute path of DCS\TUBE\{CompanyID}
    /// </summary>
    /// <param name="idCompany">id company</param>
    /// <returns>a string path</returns>
    public static string GetPlmBaseTubeCpyPath(int idCompany = -1)
    {
        if (idCompany == -1)
        {
            return Path.Combine(GetPlmBaseTubePath(), CurrentCompany.ID.ToString());
        }

        return Path.Combine(GetPlmBaseTubePath(), idCompany.ToString());
    }

    /// <summary>
    /// Get the absolute path of DCS\TUBE\{CompanyID}\WorkShopSheet
    /// </summary>
    /// <returns>a string path</returns>
    public static string GetTubeWorkshopSheetPath()
    {
        return Path.Combine(GetPlmBaseTubeCpyPath(), SolrozoConstants.Tube.TubeWorkshopSheetFolderName);
    }

}
