/*
 * Decides whether the running executable can work with a database whose stored version is given,
 * and prepares a local update when a newer build is expected. CheckVersion passes the stored
 * version, revision and beta number to DbStatus, which fills Variables.VersionApplication from the
 * entry assembly on first use and ranks the database against it. The status it returns picks the
 * dialogs and the return value. CheckVersionWaCnc checks the application against a minimum version
 * read from a parameter. Both hand off to InstallVersionUpdate, which copies installers from the
 * update folder to the temp folder and stores the setup in RunOnExit.ProcessToRun.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Base.Param;
using Jalvavel.Update;
using ValvoNia.UI;
using Jalvavel.Update.Db;
using MessageBox = ElnoRa.MessageBox;
using Debugger = System.Diagnostics.Debugger;
using Log = ValvoNia.Base.Log;
using Traduction = ValvoNia.Base.Traduction;
using Variables = ValvoNia.Base.Variables;

namespace Jalvavel.Forms.Data
{
    internal static class AutoUpdateHelper
    {
        #region Enum DbVersionStatus

        /// <summary>
        /// Result of DbStatus: DbReadError when the version text cannot be parsed, the two main
        /// values when major, minor, build or beta differ, and the two revision values when only
        /// the revisions differ.
        /// </summary>
        enum DbVersionStatus
        {
            DbReadError = -2,
            DbInferiorToExe = -1,
            DbSuperiorToExe = 1,
            Ok = 0,
            DbRevisionSuperiorToExe = 2,
            DbRevisionInferiorToExe = 3
        }

        #endregion

        #region CheckVersion

        /// <summary>
        /// Returns true when the application may go on with the database. updateVersionRevision
        /// receives the executable's revision as text when the database revision is behind. When
        /// multiThreading is given, every dialog is shown through its InvokeMethod.
        /// </summary>
        internal static bool CheckVersion(string version, string verionRevision, int beta, Func<string, bool> updateVersionRevision, MultiThreading multiThreading = null)
        {
            var result = DbVersionStatus.Ok;
            var altControlShiftPressed = false;
            var major = 0;
            var minor = 0;
            var build = 0;
            var beta2 = beta;
            var dbRevision = 0;
            var exeRevision = 0;

            // Besides the status, DbStatus returns the parsed database version parts and both
            // revisions for the dialogs and installs below; on a read error every out value is -1
            // except exeRevision.
            result = DbStatus(version, verionRevision, beta2, out major, out minor, out build, out dbRevision, out exeRevision);

            // Shows a dialog directly, or inside multiThreading.InvokeMethod. In that case the
            // result is whatever the inner delegate stored once InvokeMethod returns, and it stays
            // None if the delegate has not run by then.
            Func<Func<DialogResult>, DialogResult> openDialog = delegate (Func<DialogResult> dialog)
            {
                if(multiThreading == null)
                {
                    return dialog();
                }
                else
                {
                    DialogResult dialogResult = DialogResult.None;
                    multiThreading.InvokeMethod(() =>
                    {
                        dialogResult = dialog();
                    });
                    return dialogResult;
                }
            };


            switch (result)
            {
                case DbVersionStatus.DbReadError:
                    openDialog(() =>
                    {
                        // altControlShiftPressed is captured by the lambda, so the out value set
                        // by this dialog can be read after openDialog returns. The key combination
                        // or an attached debugger adds the detailed comparison of both versions.
                        return MessageBox.Show(Traduction.TradWord(50564) + Environment.NewLine + Traduction.TradWord(50259), Traduction.TradWord(50262), SP_Message_Image.Problem, out altControlShiftPressed);
                    });
                    if (altControlShiftPressed || Debugger.IsAttached)
                        ShowVersionsCompatibilityMessage(beta2, major, minor, build);
                    return false;

                case DbVersionStatus.DbInferiorToExe:
                    openDialog(() =>
                    {
                        return MessageBox.Show(Traduction.TradWord(50523) + Environment.NewLine + Traduction.TradWord(57387), Traduction.TradWord(57395), SP_Message_Image.Problem, out altControlShiftPressed);
                    });
                    // The confirmation branch is reached only when the database has the same
                    // major, minor and build as the application and a different beta number.
                    // Because the status is DbInferiorToExe, the database beta is then the lower
                    // one. Every other older database is refused.
                    if (Variables.BetaVersion == beta2 || minor != Variables.VersionApplication.Minor || major != Variables.VersionApplication.Major || build != Variables.VersionApplication.Build)
                    {
                        if (altControlShiftPressed || Debugger.IsAttached)
                            ShowVersionsCompatibilityMessage(beta2, major, minor, build);
                        // An older database is let through only when the key combination was
                        // pressed and a debugger is attached.
                        if (altControlShiftPressed && Debugger.IsAttached)
                            return true;
                        else
                            return false;
                    }
                    else
                    {
                        var answer = openDialog(() =>
                        {
                            return MessageBox.Show(string.Format(Traduction.TradWord(50650) + Environment.NewLine + Traduction.TradWord(50705) + Environment.NewLine + Traduction.TradWord(57067), major, minor, build, Variables.BetaVersion, beta2, Variables.BetaVersion), Traduction.TradWord(50716), SP_Message_Image.Question, MessageBoxButtons.OKCancel);
                        });
                        // Any answer other than Cancel stores the application's beta number under
                        // the parameter key from ck.bhx(57031) and accepts the database.
                        if (answer != DialogResult.Cancel)
                        {
                            Param_Factory.UpdateParam(ck.bhx(57031), Variables.BetaVersion);
                            return true;
                        }
                        return false;
                    }
                case DbVersionStatus.DbSuperiorToExe:
                    // A non-beta database gets a full install attempt with revision -1, which
                    // shows its own error dialog when no matching package is available locally. A
                    // beta database only gets a message.
                    if (beta2 == 0)
                    {
                        InstallVersionUpdate(major, minor, build, -1, false, multiThreading);
                    }
                    else
                    {
                        openDialog(() =>
                        {
                            return MessageBox.Show(Traduction.TradWord(50600) + Environment.NewLine + Traduction.TradWord(50634) + Environment.NewLine + Traduction.TradWord(50649), Traduction.TradWord(50668), SP_Message_Image.Problem, out altControlShiftPressed);
                        });
                    }
                    // altControlShiftPressed can only have been set by the beta message above.
                    // After an install attempt, only an attached debugger shows the comparison.
                    if (altControlShiftPressed || Debugger.IsAttached)
                        ShowVersionsCompatibilityMessage(beta2, major, minor, build);
                    return false;

                case DbVersionStatus.Ok:
                    break;

                case DbVersionStatus.DbRevisionSuperiorToExe:

                    // Outside MaxDebug and without a debugger, a newer database revision first
                    // tries a revision install. Here dbRevision is greater than a positive
                    // exeRevision, so InstallVersionUpdate shows no error dialog if it fails.
                    if (Variables.DebugLevel != DebugLevel.MaxDebug && !Debugger.IsAttached)
                    {
                        // A queued setup returns false so the application does not continue on the
                        // old revision.
                        if (InstallVersionUpdate(major, minor, build, dbRevision, false, multiThreading))
                            return false;
                        // When no setup was queued, a DbVersionBase of 1000 or more blocks with an
                        // error. Below that, the database is accepted as it is.
                        if (Variables.DbVersionBase >= 1000)
                        {
                            openDialog(() =>
                            {
                                return MessageBox.Show(string.Format(Traduction.TradWord(50742), 74, Variables.DbVersionBase) + Environment.NewLine + Traduction.TradWord(50295), Traduction.TradWord(50303), SP_Message_Image.Error);
                            });
                            return false;
                        }
                        return true;
                    }
                    // In debug, no install is tried, and the message for a DbVersionBase of 1000
                    // or more is only informational.
                    if (Variables.DbVersionBase >= 1000)
                    {
                        openDialog(() =>
                        {
                            return MessageBox.Show(string.Format(Traduction.TradWord(50730), 74, Variables.DbVersionBase), Traduction.TradWord(50810), SP_Message_Image.Information);
                        });
                    }
                    return true;

                case DbVersionStatus.DbRevisionInferiorToExe:
                    {
                        // The callback receives the executable's revision so the database can be
                        // brought up to it. This is skipped at MaxDebug, and the database is
                        // accepted either way.
                        if (Variables.DebugLevel != DebugLevel.MaxDebug)
                            updateVersionRevision(exeRevision.ToString());
                        return true;
                    }
            }
            // Reached only for DbVersionStatus.Ok.
            return true;
        }
        #endregion

        #region CheckVersionWaCnc

        /// <summary>
        /// Returns true only when the parameter holds a valid major.minor.build minimum and the
        /// application is at least that version. Otherwise it shows an error, or starts a reinstall
        /// of the minimum version, and returns false.
        /// </summary>
        internal static bool CheckVersionWaCnc()
        {
            var result = true;
            var dbMajor = 0;
            var dbMinor = 0;
            var dbBuild = 0;
            var altControlShiftPressed = false;
            var acpParam = String.Empty;
            acpParam = Param_Factory.ValeurParam(ck.bhx(155365), string.Empty).ToString();
            Log.WriteLog(LogEventType.Information, "CheckVersionWaCnc acpParam = "+acpParam, "","");

            if (acpParam == "" || 
                    acpParam.Count(x => x == '.') != 2)
            {
                result = false;
            }
            else
            {
                try
                {
                    List<string> acpVersion = acpParam.Split(new[] { '.' }).ToList();
                    // -1 is passed to ToInt32 as a fallback. Any part that comes back negative is
                    // rejected below; for example, 5.3.2 yields 5, 3 and 2.
                    dbMajor = acpVersion[0].ToInt32(-1);
                    dbMinor = acpVersion[1].ToInt32(-1);
                    dbBuild = acpVersion[2].ToInt32(-1);
                    if (dbMajor < 0 ||
                        dbMinor < 0 ||
                        dbBuild < 0)
                    {
                        result = false;
                    }
                }
                catch
                {
                    result = false;
                }
            }

            Log.WriteLog(LogEventType.Information, string.Format("CheckVersionWaCnc result = {0}",result), "","");

            if (!result)
            {
                // A missing or malformed minimum blocks the application with an error dialog. This
                // dialog does not go through MultiThreading.
                MessageBox.Show(Traduction.TradWord(49604) + Environment.NewLine + Traduction.TradWord(49643), Traduction.TradWord(49640), SP_Message_Image.Error, out altControlShiftPressed);
                return false;
            }
            else
            {
                // Passes when the application version is equal to or newer than the minimum.
                // Minor and build are compared only when all higher parts are equal, so 6.0.0
                // against a minimum of 5.3.0 passes.
                if (Variables.VersionApplication.Major < dbMajor ||
                    (Variables.VersionApplication.Major == dbMajor &&
                     Variables.VersionApplication.Minor < dbMinor ||
                    Variables.VersionApplication.Major == dbMajor &&
                     Variables.VersionApplication.Minor == dbMinor &&
                     Variables.VersionApplication.Build < dbBuild))
                {
                    Log.WriteLog(LogEventType.Information, "Fenetre MEssage CheckVersionWaCnc", "", "");

                    // Revision 0 means only the setup program is copied, from a package whose
                    // setup revision is at least 0. reinstall true makes a missing package show
                    // the error dialog.
                    InstallVersionUpdate(dbMajor, dbMinor, dbBuild, 0, true);

                    return false;
                }
            }
            Log.WriteLog(LogEventType.Information, "result CheckVersionWaCnc", "", "");
            return true;
        } 
        #endregion

        #region private static DbVersionStatus DbStatus(string version, string verionRevision, int beta)

        /// <summary>
        /// Ranks the database version against the application version. Major, minor, build and beta
        /// are compared first, then the revisions, and the first difference decides the result.
        /// Variables.VersionApplication and the beta fields are filled on first call.
        /// </summary>
        private static DbVersionStatus DbStatus(string version, string verionRevision, int beta, out int major, out int minor, out int build, out int dbRevision, out int exeRevision)
        {
            string[] version_prm = null;
            var exeBeta = 0;

            major = -1;
            minor = -1;
            build = -1;
            dbRevision = -1;
            exeRevision = PackageVersion.GetRevision();
            version_prm = version.Split(new[] { '.' });
            // TryParse leaves 0 on failure, so -1 is set again to mark an unreadable revision,
            // which differs from revision 0.
            if (!Int32.TryParse(verionRevision, out dbRevision))
                dbRevision = -1;

            if (version_prm.Length > 2)
            {
                if (Int32.TryParse(version_prm[0], out major)
                  && Int32.TryParse(version_prm[1], out minor)
                  && Int32.TryParse(version_prm[2], out build))
                {
                    // Built once from the entry assembly: the file version gives major, minor and
                    // build. A positive package revision replaces the fourth part.
                    if (Variables.VersionApplication == null)
                    {
                        Assembly asm = Assembly.GetExecutingAssembly();
                        Assembly asmBase = Variables.GetEntryAssembly();
                        Object[] info;

                        String default_Version = String.Empty;
                        info = asmBase.GetCustomAttributes(typeof(AssemblyFileVersionAttribute), false);
                        if (info.Length > 0) default_Version = ((AssemblyFileVersionAttribute)info[0]).Version;

                        String default_VersionBeta = String.Empty;
                        info = asmBase.GetCustomAttributes(typeof(AssemblyInformationalVersionAttribute), false);
                        if (info.Length > 0) default_VersionBeta = ((AssemblyInformationalVersionAttribute)info[0]).InformationalVersion;

                        Version version_Windows = new Version(default_Version);
                        if (exeRevision > 0)
                            Variables.VersionApplication = new Version(version_Windows.Major, version_Windows.Minor, version_Windows.Build, exeRevision);
                        else
                            Variables.VersionApplication = version_Windows;

                        // The beta number is the text after "-Beta" in the informational version;
                        // for example, 5.2.1-Beta4 gives 4. Convert.ToInt32 throws if that text is
                        // not an integer.
                        if (default_VersionBeta.Contains("-Beta"))
                        {
                            Variables.IsBeta = true;
                            Variables.BetaVersion = Convert.ToInt32(default_VersionBeta.Split(new string[] { "-Beta" }, StringSplitOptions.None)[1]);
                        }
                        else
                        {
                            Variables.IsBeta = false;
                            Variables.BetaVersion = 0;
                        }
                    }
                    var current = Variables.VersionApplication;

                    // Example: a database at 5.2.0 against an application at 5.1.9 returns
                    // DbSuperiorToExe at the minor step, and the build is never compared.
                    exeBeta = Variables.BetaVersion;
                    // Version superieure
                    if (major > current.Major) return DbVersionStatus.DbSuperiorToExe;
                    // Version inferieure
                    if (major < current.Major) return DbVersionStatus.DbInferiorToExe;
                    if (minor > current.Minor) return DbVersionStatus.DbSuperiorToExe;
                    if (minor < current.Minor) return DbVersionStatus.DbInferiorToExe;
                    if (build > current.Build) return DbVersionStatus.DbSuperiorToExe;
                    if (build < current.Build) return DbVersionStatus.DbInferiorToExe;
                    if (beta > exeBeta) return DbVersionStatus.DbSuperiorToExe;
                    if (beta < exeBeta) return DbVersionStatus.DbInferiorToExe;
                    // Revisions count only when the package has a positive revision. Otherwise
                    // equal versions and betas are Ok, whatever the database revision is.
                    if (exeRevision > 0)
                    {
                        if(dbRevision >= 0)
                        {
                            if (dbRevision < exeRevision) return DbVersionStatus.DbRevisionInferiorToExe;
                            if (dbRevision > exeRevision) return DbVersionStatus.DbRevisionSuperiorToExe;
                            return DbVersionStatus.Ok;
                        }
                        else
                        {
                            // An unreadable database revision counts as older, so CheckVersion
                            // passes the executable's revision to updateVersionRevision.
                            return DbVersionStatus.DbRevisionInferiorToExe;
                        }

                    }
                    else
                    {
                        return DbVersionStatus.Ok;
                    }
                }
            }
            // Fewer than three parts, or any of the first three that is not an integer, ends here.
            return DbVersionStatus.DbReadError;
        } 
        #endregion

        #region private static void ShowVersionsCompatibilityMessage()

        private static void ShowVersionsCompatibilityMessage(int beta, int major, int minor, int build)
        {
            // Shows the database version and beta, then the application version and beta; it reads
            // Variables.VersionApplication, which DbStatus fills.
            MessageBox.Show(string.Format(Traduction.TradWord(50486), major, minor, build, beta) + Environment.NewLine + string.Format(Traduction.TradWord(50573), Variables.VersionApplication.Major, Variables.VersionApplication.Minor, Variables.VersionApplication.Build, Variables.BetaVersion), "", SP_Message_Image.Error);
        } 
        #endregion

        #region private static bool InstallVersionUpdate(int major, int minor, int build, int revision, bool reinstall, MultiThreading multiThreading)

        /// <summary>
        /// Looks up the requested version in the local version file. If its files are available and
        /// its setup revision is high enough, it copies the installers to the temp folder, stores
        /// the setup in RunOnExit.ProcessToRun with the argument UPDATE, and returns true. revision
        /// -1 asks for a full version update; zero or more asks for a setup with at least that
        /// revision.
        /// </summary>
        private static bool InstallVersionUpdate(int major, int minor, int build, int revision = -1, bool reinstall = false, MultiThreading multiThreading = null)
        {
            // Same dialog routing as in CheckVersion: the result stays None if InvokeMethod
            // returns before the delegate has run.
            Func<Func<DialogResult>, DialogResult> openDialog = delegate (Func<DialogResult> dialog)
            {
                if (multiThreading == null)
                {
                    return dialog();
                }
                else
                {
                    DialogResult result = DialogResult.None;
                    multiThreading.InvokeMethod(() =>
                    {
                        result = dialog();
                    });
                    return result;
                }
            };

            Log.WriteLog(LogEventType.Information, string.Format("fonction UpdateFromSpFtpVersions dbMajor ={0},dbMinor ={1},dbBuild = {2}", Variables.VersionApplication.Major, Variables.VersionApplication.Minor, Variables.VersionApplication.Build), "", "");

            Log.WriteLog(LogEventType.Information, string.Format("fonction UpdateFromSpFtpVersions major ={0},minor ={1},build = {2},revision = {3},reinstall = {4}", major, minor, build, revision, reinstall), "", "");

            // The local version file (local: true, as Updater opens it); createIfNotExists: true lets the constructor create it
            // when it is missing; an invalid folder or content stops before any copy.
            VersionFile vArg = new VersionFile(Path.Combine(Variables.UpdateFolder, Path.GetFileName(Variables.GetEntryAssembly().Location)), true, createIfNotExists: true);

            // No dialog is shown on this path, even when reinstall is true.
            if (vArg.InvalidDirectory || vArg.InvalidContent) 
            {
                Log.WriteLog(LogEventType.Information, "ERREUR VERSION FILE", "", "");
                return false;
            }

            // Called before GetVersionRow, because the row's LocalyAvail flag is read right after
            // the lookup.
            vArg.CheckLocalFilesAvailability();

            SpVersionDB.VersionsRow versionRow = vArg.GetVersionRow(Variables.PackageName, new SpVersion(major, minor, build, -1, 0, null));

            if (versionRow != null && versionRow.LocalyAvail == 1)
            {
                // With a revision requested, the package's setup revision must be at least that
                // revision; for example, a request for 12 accepts a setup at 12 or 15 but not 11.
                if (revision < 0 || (revision >= 0 && vArg.GetSetupRevisionForRow(versionRow) >= revision))
                {
                    Log.WriteLog(LogEventType.Information, "fonction UpdateFromSpFtpVersions dans if(versionRow != null && versionRow.LocalyAvail == 1)", "", "");

                    // Only a full version update also copies the update program next to the setup
                    // in the temp folder.
                    if (revision < 0)
                    {
                        String tempPath =  Path.Combine(vArg.UpdateDirPath, versionRow.Directory, versionRow.UpdateProgram);
                        String tempTo = Path.Combine(Path.GetTempPath(), versionRow.UpdateProgram);

                        File.Copy(tempPath, tempTo, overwrite: true);
                    }

                    String tempPath2 = Path.Combine(vArg.UpdateDirPath, versionRow.Directory, versionRow.SetupProgram);
                    String tempTo2 = Path.Combine(Path.GetTempPath(), versionRow.SetupProgram);

                    // overwrite: true replaces a copy left in the temp folder by an earlier
                    // attempt.
                    File.Copy(tempPath2, tempTo2, overwrite: true);
                    RunOnExit.ProcessToRun = new ProcessStartInfo(tempTo2)
                    {
                        Arguments = "UPDATE"
                    };

                    openDialog(() =>
                    {
                        return ElnoRa.MessageBox.Show(Traduction.TradWord(50740), Traduction.TradWord(50003), SP_Message_Image.Information);
                    });

                    Log.WriteLog(LogEventType.Information, "fonction UpdateFromSpFtpVersions ok", "", "");

                    return true;
                }
            }

            // A failed revision install stays silent unless reinstall is set. A full version
            // update always reports the failure.
            if (revision < 0 || reinstall)
            {
                openDialog(() =>
                {
                    return MessageBox.Show(Traduction.TradWord(50001) + Environment.NewLine + Traduction.TradWord(50041), Traduction.TradWord(50051), SP_Message_Image.Error);
                });
            }

            Log.WriteLog(LogEventType.Information, "fonction UpdateFromSpFtpVersions false", "", "");

            return false;
        } 
        #endregion

    }
}
