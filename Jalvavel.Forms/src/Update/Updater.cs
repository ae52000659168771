/*
 * Works out whether a newer build of the running package can be installed, and from which source.
 * The constructor reads the current version and picks the FTP settings for the package. SetMode
 * applies the support-file limits, loads the local SP.xml version table and takes a file lock, and
 * in Net mode it also downloads the remote version table. CheckVersion then fills the usable-row
 * list and the newest remote version. UpdateAvailable, CanDowload and the Get…Text helpers read
 * those results, so callers must go in the order constructor, SetMode, an optional
 * SetRemoteFullVersionFile in LocalFolder mode, CheckVersion, then the queries.
 */
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Exceptions;
using ValvoNia.UI;
using VelviLor;
using Jalvavel.Update;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Jalvavel.Update.Db;
using static Jalvavel.Update.SpVersionDB;
using Log = ValvoNia.Base.Log;
using Variables = ValvoNia.Base.Variables;

namespace Jalvavel.Forms.Update;


public class Updater : IDisposable
{
    #region Instance
    /// <summary>
    /// UsableVersions compares the running package name with this value to decide whether to run
    /// the second WaCnc pass.
    /// </summary>
    public string PlmPackageName => "PRIROBEX";
    public string WaCncPackageName => "SP_ProductionWaCnc";

    #region Events
    /// <summary>
    /// When a database connection exists, AskVersion requires a subscriber to this event, or the
    /// constructor throws a fatal UpdateException.
    /// </summary>
    public static event SpVersionEventHandler? GetDbVersion;
    #endregion

    IFtpUpdateInfo ftpInfo;
    internal IFtpUpdateInfo FtpCreds => ftpInfo;
    UpdateMode updateMode;
    public UpdateMode Updatemode => updateMode;
    /// <summary>
    /// Starts as Error and is changed only by the remote download in Net mode, so in any other mode
    /// it keeps that value.
    /// </summary>
    ValvoNia.Base.Enums.InternetMode internetMode = ValvoNia.Base.Enums.InternetMode.Error;
    /// <summary>
    /// SetMode always loads the local file; the remote file comes from the Net download or from
    /// SetRemoteFullVersionFile and stays null otherwise, which makes UsableVersions skip both
    /// remote scans.
    /// </summary>
    VersionFile localVersionFile, remoteVersionFile;
    /// <summary>
    /// Taken in SetMode and released only by ReleaseLockFile.
    /// </summary>
    FileLock? fileLock;
    SpVersion curVer, maxAllowedVer, maxLocVer, ultimateNetVer;
    DateTime supportEndDate;
    List<SpVersionDB.VersionsRow>? rowLocCopy;
    bool versionChecked;
    /// <summary>
    /// Non-empty only when SP.xml was redirected to the per-user ApplicationData folder;
    /// LocalFolder and Net modes then lock that folder instead of the update folder.
    /// </summary>
    string appDataFolder = "";

    public ValvoNia.Base.Enums.InternetMode InternetMode => internetMode;
    public VersionFile LocalVersionFile => localVersionFile;
    public VersionFile RemoteFullVersionFile => remoteVersionFile;
    public SpVersion CurVer => curVer;
    public SpVersion MaxAllowedVer => maxAllowedVer;
    public SpVersion MaxLocVer => maxLocVer;
    public SpVersion UltimateNetVer => ultimateNetVer;
    /// <summary>
    /// The first selected row, which is the package's own row whenever one was found, because
    /// UsableVersions adds that row before the WaCnc row.
    /// </summary>
    public SpVersion BestVer => RowLocCopy is not null ? new(RowLocCopy.First()) : null;
    public DateTime SupportEndDate => supportEndDate;
    public List<SpVersionDB.VersionsRow>? RowLocCopy => rowLocCopy;
    #endregion

    public void ReleaseLockFile()
    {
        if (fileLock is not null)
            fileLock.Release();
    }


    /// <summary>
    /// Reads the current version before anything else, so the database event must be subscribed
    /// before construction. PRIROBEX, SP_ProductionWaCnc and any unknown package name all fall
    /// through to the PLM FTP settings.
    /// </summary>
    public Updater()
    {
        curVer = AskVersion();

        switch (Variables.PackageName)
        {
            case "QuavoRio":
                ftpInfo = FtpUpdateInfo.LoadForTeklaUpdate();
                break;
            case "SpViewerGis":
                ftpInfo = FtpUpdateInfo.LoadForViewerUpdate();
                break;
            case "StruMIS":
                ftpInfo = FtpUpdateInfo.LoadForStruMISUpdate();
                break;
            case "PRIROBEX":
            case "SP_ProductionWaCnc":
                ftpInfo = FtpUpdateInfo.LoadForPlmUpdate();
                break;
            default:
                ftpInfo = FtpUpdateInfo.LoadForPlmUpdate();
                break;
        }
    }

    /// <summary>
    /// Gets the version from the database event when a connection exists. A subscriber that leaves
    /// Version null yields the fallback 1.0.0 with revision -1, while a missing subscriber is
    /// fatal. Without a connection, the version and public name come from the package itself.
    /// </summary>
    SpVersion AskVersion()
    {
        if (Variables.IsConnectedToDatabase)
        {
            if (GetDbVersion is not null)
            {
                var ev = new SpVersionEventArgs();
                GetDbVersion(this, ev);
                if (ev.Version is not null)
                    return ev.Version;
                else
                    return new(1, 0, 0, -1, 0, null);
            }

            throw new UpdateException(Resources.SP0048, ExceptionType.Fatal);
        }
        else
        {
            var version = PackageVersion.GetVersion(string.Empty, false);
            var pubKey = PackageVersion.GetPublicName(string.Empty);
            return new SpVersion(version, 0, pubKey);
        }
    }


    void LoadLocalVersionTable()
    {
        rowLocCopy = UsableVersions();
    }
    /// <summary>
    /// Picks the highest version row for the running package from the remote table, ordered by
    /// major, minor, build and revision. It ignores the Available flag and the licence limit. If no
    /// row matches, ultimateNetVer keeps its previous value.
    /// </summary>
    void CreateVersionPackage()
    {
        SpVersionDB.VersionsRow? rowBest = null;
        var vrl = from line in RemoteFullVersionFile.VersionTable.AsEnumerable()
                  where line["Product"].ToString() == Variables.PackageName
                  orderby UpdateHelper.ToInt32(line["Major"], 0) descending,
                          UpdateHelper.ToInt32(line["Minor"], 0) descending,
                          UpdateHelper.ToInt32(line["Build"], 0) descending,
                          UpdateHelper.ToInt32(line["Revision"], 0) descending
                  select line;

        if (vrl.Count() > 0)
            rowBest = vrl.First() as SpVersionDB.VersionsRow;

        if (rowBest is not null)
        {
            ultimateNetVer = new(rowBest);
        }
    }

    /// <summary>
    /// Writes the licensed maximum version and the support end date into the fields through out
    /// parameters, then returns whether updating is allowed.
    /// </summary>
    bool AnalyzeSupportFile()
    {
        UpdateHelper.AnalyseSupportFile(out maxAllowedVer, out supportEndDate, out bool isAllowed);

        return isAllowed;
    }


    void LoadLocalVersionFile()
    {
        var path = Path.Combine(Variables.UpdateFolder, "SP.xml");
        var pf = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);
        // A version file under the 32-bit Program Files folder is replaced by
        // ApplicationData\Organization\SP.xml, which is presumably writable without elevation.
        if (path.StartsWith(pf))
        {
            path = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Organization"), "SP.xml");
            appDataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Organization");
        }

        localVersionFile = new(path, true, true);
    }

    /// <summary>
    /// Sets the licence limits, loads and validates the local version file, and then does the work
    /// for the chosen mode. updateMode is stored only when no exception is thrown, so a failed call
    /// leaves the earlier mode in place.
    /// </summary>
    public void SetMode(UpdateMode updatemode)
    {
        var ana = false;
        if (Variables.HasSupportFile)
        {
            ana = AnalyzeSupportFile();
        }
        else
        {
            // Without a support file, updating is treated as allowed with no end date, and major
            // 9999 as the licensed maximum.
            ana = true;
            supportEndDate = DateTime.MaxValue;
            maxAllowedVer = new(9999, -1, -1, -1, 0, null);
        }

        LoadLocalVersionFile();


        if (LocalVersionFile.InvalidDirectory || LocalVersionFile.InvalidContent)
            throw new UpdateException(Resources.SP0067, ExceptionType.Fatal);

        if (Variables.SearchForLocalFiles)
            LocalVersionFile.CheckLocalFilesAvailability();

        switch (updatemode)
        {
            case UpdateMode.LocalFolder:
                // A null lock means the lock could not be obtained, which is fatal.
                fileLock = FileLockHelper.GetLock(Variables.PackageName, appDataFolder.Length > 0 ? appDataFolder : Variables.UpdateFolder);
                if (fileLock is null)
                    throw new UpdateException(Resources.SP0041, ExceptionType.Fatal);
                break;
            case UpdateMode.Net:
                fileLock = FileLockHelper.GetLock(Variables.PackageName, appDataFolder.Length > 0 ? appDataFolder : Variables.UpdateFolder);
                if (fileLock is null)
                    throw new UpdateException(Resources.SP0041, ExceptionType.Fatal);

                if (ftpInfo is not null)
                {
                    Log.WriteLog(LogEventType.Information, Resources.SP0042, "Update", "");

                    try
                    {
                        // Any exception from the download, or an Error result, becomes the same
                        // fatal SP0006 exception.
                        internetMode = UpdateHelper.GetVersionDb(ftpInfo, out remoteVersionFile);
                    }
                    catch
                    {
                        throw new UpdateException(Resources.SP0006, ExceptionType.Fatal);
                    }

                    if (internetMode == ValvoNia.Base.Enums.InternetMode.Error)
                        throw new UpdateException(Resources.SP0006, ExceptionType.Fatal);
                }
                else
                    throw new UpdateException(Resources.SP0005, ExceptionType.Fatal);
                break;
            case UpdateMode.BaseFolder:
                fileLock = FileLockHelper.GetLock(Variables.PackageName, Variables.UpdateFolder);
                if (fileLock is null)
                    throw new UpdateException(Resources.SP0041, ExceptionType.Fatal);

                // Only used to set maxLocVer. Because remoteVersionFile is normally null in this
                // mode, no remote rows are scanned and the returned list is thrown away.
                UsableVersions();

                // The local table must hold a version newer than the running one, which is
                // critical (SP0045) if it does not. That version must also be licensed and no
                // higher than the maximum allowed, or the error is fatal (SP0043).
                if (maxLocVer > curVer)
                {
                    if (!ana || !(maxLocVer <= maxAllowedVer))
                        throw new UpdateException(Resources.SP0043, ExceptionType.Fatal);
                }
                else
                    throw new UpdateException(Resources.SP0045, ExceptionType.Critical);
                break;
        }

        updateMode = updatemode;
    }

    /// <summary>
    /// Valid only in LocalFolder mode, so SetMode must have been called first. It returns false
    /// when the folder is missing or its version table has an invalid directory or content.
    /// </summary>
    public bool SetRemoteFullVersionFile(string path)
    {
        if (updateMode == UpdateMode.LocalFolder)
        {
            var dir = new DirectoryInfo(path);
            if (dir.Exists)
            {
                remoteVersionFile = new VersionFile(dir.FullName, false, false);

                if (remoteVersionFile.InvalidDirectory || remoteVersionFile.InvalidContent)
                    return false;
            }
            else
                return false;
        }
        else
            throw new InvalidOperationException();

        return true;
    }

    /// <summary>
    /// CanDowload and UpdateAvailable depend on this call, because it is the only place that sets
    /// versionChecked. It throws in BaseFolder mode and before any mode is set.
    /// </summary>
    public void CheckVersion()
    {
        if (updateMode == UpdateMode.LocalFolder | updateMode == UpdateMode.Net)
        {
            LoadLocalVersionTable();

            CreateVersionPackage();

            versionChecked = true;
        }
        else
            throw new InvalidOperationException();
    }

    /// <summary>
    /// True when CheckVersion found at least one row that is licensed and newer than both the local
    /// table and the running version.
    /// </summary>
    public bool CanDowload()
    {
        if (versionChecked)
            return RowLocCopy is not null;
        else
            throw new InvalidOperationException();
    }



    public bool UpdateAvailable(bool includeRevisonChange = true)
    {
        if (versionChecked)
        {
            if (UltimateNetVer <= CurVer)
                return false;

            if (includeRevisonChange)
                return true;

            var res = UltimateNetVer.Major != CurVer.Major;
            res |= UltimateNetVer.Minor != CurVer.Minor;
            res |= UltimateNetVer.Build != CurVer.Build;

            return res;
        }

        throw new InvalidOperationException();
    }



    SpVersion LoadVersion(VersionFile vf, string packageName)
    {
        var qr = from line in vf.VersionTable.AsEnumerable()
                 where line["Product"].ToString() == packageName
                 where UpdateHelper.ToInt32(line["Available"], 0) == 1
                 orderby UpdateHelper.ToInt32(line["SetupType"], 0) descending,
                         UpdateHelper.ToInt32(line["Major"], 0) descending,
                         UpdateHelper.ToInt32(line["Minor"], 0) descending,
                         UpdateHelper.ToInt32(line["Build"], 0) descending,
                         UpdateHelper.ToInt32(line["Revision"], 0) descending
                 select new SpVersion(line as SpVersionDB.VersionsRow);

        var spFirstOrDefault = qr.FirstOrDefault();

        if (spFirstOrDefault is null)
        {
            spFirstOrDefault = new SpVersion(0, 0, 0, 0, 0, null);
        }

        return spFirstOrDefault;
    }

    /// <summary>
    /// Sets maxLocVer even when it returns early, and that is what BaseFolder mode relies on. It
    /// returns null if support has expired or no row qualifies. Otherwise the list holds the
    /// package row first and then the WaCnc row, each present only if found.
    /// </summary>
    public List<SpVersionDB.VersionsRow>? UsableVersions()
    {
        // 1. Detection With-Cnc
        var vf = remoteVersionFile;

        maxLocVer = LoadVersion(localVersionFile, Variables.PackageName);

        if (supportEndDate < DateTime.Now)
            return null;

        SpVersion? ultPackVer = null;
        SpVersionDB.VersionsRow? ultPackRow = null;
        SpVersion? ultUpdateVer = null;
        SpVersionDB.VersionsRow? ultUpdateRow = null;

        if (vf is not null)
        {
            foreach (var row in vf.VersionTable.AsEnumerable())
            {
                var l = row as SpVersionDB.VersionsRow;

                if (l.Product != Variables.PackageName)
                    continue;

                var ver = new SpVersion(l);
                // A package row qualifies only if it is no higher than the licensed maximum and
                // higher than both the highest local version and the running version. The highest
                // such row is kept.
                if (ver <= maxAllowedVer)
                {
                    if (ver > maxLocVer)
                    {
                        if (ver > curVer)
                        {
                            if (ver > ultPackVer)
                            {
                                ultPackVer = ver;
                                ultPackRow = l;
                            }
                        }
                    }
                }
            }

            Log.WriteLog(LogEventType.Technical, "Package Version Detection Done.", "");

            // The WaCnc add-on is checked only for the PLM package and only when the licence
            // grants the ProductionWaCnc feature.
            if (Variables.PackageName == PlmPackageName)
            {
                var wcEditorAllowed = IsLicAllowedForWaCnc();
                if (wcEditorAllowed)
                {
                    Log.WriteLog(LogEventType.Technical, "WaCNC Feature Control.", "");

                    // The WaCnc build must match the major and minor of the PLM version that will
                    // be in place: the selected update if one was found, otherwise the running
                    // version.
                    var plmVersion = ultPackVer ?? curVer;

                    Log.WriteLog(LogEventType.Technical, $"PLM Application Version Detected: (<b>{plmVersion.Major}.{plmVersion.Minor}.{plmVersion.Build}.{plmVersion.Revision}<b>)", "");

                    // 2. Detection For-Cnc
                    SpVersion waCncPackVersion = LoadVersion(localVersionFile, WaCncPackageName);

                    Log.WriteLog(LogEventType.Technical, $"WaCNC Application Version Detected: (<b>{waCncPackVersion.Major}.{waCncPackVersion.Minor}.{waCncPackVersion.Build}.{waCncPackVersion.Revision}<b>)", "");

                    foreach (var row in vf.VersionTable.AsEnumerable())
                    {
                        var l = row as SpVersionDB.VersionsRow;
                        Log.WriteLog(LogEventType.Technical, "Product:" + l.Product, "");

                        if (l.Product != WaCncPackageName)
                            continue;

                        Log.WriteLog(LogEventType.Technical, "-- WaCNC.", "");
                        var ver = new SpVersion(l);
                        Log.WriteLog(LogEventType.Technical, $"---XX Version is Greater Than MaxWaCnc Allowed Major v{ver.Major} Minor v{ver.Minor} Build v{ver.Build} Revision v{ver.Revision}");
                        Log.WriteLog(LogEventType.Technical, $"---YY Version is Greater Than MaxWaCnc Allowed Major v{maxAllowedVer.Major} Minor v{maxAllowedVer.Minor} Build v{maxAllowedVer.Build} Revision v{maxAllowedVer.Revision}");

                        if (ver <= maxAllowedVer)
                        {
                            if (ver > waCncPackVersion && ver.Major == plmVersion.Major && ver.Minor == plmVersion.Minor)
                            {
                                Log.WriteLog(LogEventType.Technical, "---zz Version is Greater Than Plm Detected");

                                if (ver > ultUpdateVer)
                                {
                                    Log.WriteLog(LogEventType.Technical, "--- Version is Greater Than Plm Ult. Pks,W");
                                    ultUpdateVer = ver;
                                    ultUpdateRow = l;
                                }
                            }
                        }
                    }
                }
            }
        }

        var selRows = new List<SpVersionDB.VersionsRow>();
        Log.WriteLog(LogEventType.Technical, $"SP0076: AdVer-PLM (Has Value:{ultPackRow is not null})", "");

        if (ultPackRow is not null)
            selRows.Add(ultPackRow);

        Log.WriteLog(LogEventType.Technical, $"SP0077: AfVer-WaCNC (Has Value:{ultUpdateRow is not null})", "");

        if (ultUpdateRow is not null)
            selRows.Add(ultUpdateRow);

        if (selRows.Any())
            return selRows;

        return null;
    }
    static bool IsLicAllowedForWaCnc() =>
        Manager.HaveAutorisation(Features.ProductionWaCnc);

    public void Dispose() { }
    public string GetCurVerText() =>
        CurVer.ToString();

    public string GetLicVerText()
    {
        if (MaxAllowedVer is null)
            return Resources.SP0025;

        return MaxAllowedVer.ToString();
    }

    public string GetMaxLocVerText()
    {
        if (MaxLocVer is null)
            return Resources.SP0022;

        return MaxLocVer.ToString();
    }

    public string GetAvailVerText()
    {
        if (UltimateNetVer is null)
            return Resources.SP0020;

        return UltimateNetVer.ToString();
    }

    /// <summary>
    /// Adds the row description when the first selected row is not the running package. That
    /// happens only when just a WaCnc row was selected.
    /// </summary>
    public string GetBestVerText()
    {
        if (BestVer is null)
            return Resources.SP0029;

        var row = RowLocCopy?.FirstOrDefault();
        if (row?.Product == Variables.PackageName)
            return BestVer.ToString();
        else
            return BestVer.ToString() + " (" + row.Descr + ")";
    }
}
