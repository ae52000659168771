/*
 * Detects which installed SolrozoCam release is present and loads the matching release-specific
 * wrapper assembly to hand out API objects. The static constructor runs DetectVersion, which tries
 * candidate releases newest first. For each one it reads the install path from the local-machine
 * registry and the executable's product version from disk, and it stores the first candidate that
 * matches in _version. Every Get...Instance method goes through GetInstance, which builds an
 * assembly file name from _version, loads that file from the executable folder and creates the
 * first class in it that implements the requested interface. Detection must succeed before any
 * instance request, or GetInstance throws.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Microsoft.Win32;
using Jalvavel.SolrozoCam.Wrapper.Implementation;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.Solrozo.Base;
using ValvoNia.Base;

namespace Jalvavel.SolrozoCam.Wrapper
{
    public static class SolrozoCamManager
    {
        //PlmFixBase 버전
        private const string VersionPlmFix401_2018_00 = "4.0.1";
        private const string VersionPlmFix402_2018_09 = "4.0.2";
        private const string VersionPlmFix403_2018_09 = "4.0.3";
        private const string VersionPlmFix410_2019_01 = "4.1.0";
        private const string VersionPlmFix411_2019_09 = "4.1.1";
        private const string VersionPlmFix412_2021_02 = "4.1.2";
        private const string VersionPlmFix413_2021_03 = "4.1.3";

        //수정작업 버전 차이
        private const string VersionPlmFixR1 = "R1";

        /// <summary>
        /// Only release 4.1.2 is split into R1 and R2; every other candidate uses R1.
        /// </summary>
        private const string VersionPlmFixR2 = "R2";

        //R2 배치된 이슈 일자 정보
        private const int DateCombinedpartsPlacementFix = 3669;
        private const int DateWorkplanningPlacementFix = 3973;

        /// <summary>
        /// Candidate releases, each mapped by Convert to its version text and fix label. Null has
        /// no mapping and makes Convert throw.
        /// </summary>
        private enum SolrozoCamVersion
        {
            Null = -1,
            V401_R1 = 0,
            V402_R1 = 1,
            V403_R1 = 2,
            V410_R1 = 3,
            V411_R1 = 4,
            V412_R1 = 5,
            V412_R2 = 6,
            V413_R1 = 7,
        }

        private enum SolrozoCamAssemblyVersion
        {
            Null = -1,
            V1 = 0,
        }

        /// <summary>
        /// Assigned only when a candidate matches. It stays null if detection finds nothing, and a
        /// later DetectVersion run that finds nothing leaves an earlier result in place.
        /// </summary>
        private static VersionInfo _version;
        /// <summary>
        /// Holds the install path's User subfolder, written whenever a candidate passes the version
        /// check.
        /// </summary>
        private static string _userFilePath;

        static SolrozoCamManager()
        {
            // Runs once, before the first member of this class is used, so every Get...Instance
            // call sees detection already done.
            DetectVersion();
        }

        internal static void DetectVersion()
        {
            Log.WriteLine(ValvoNia.Base.Enums.LogEventType.Debug, Constants.RegistryPathSolrozoCamSetting);

            // Order matters because the first match wins: newest first, and R2 before R1 for
            // 4.1.2. For example, product version "4.1.2.4000" fails the "4.1.3" prefix and then
            // passes V412_R2, since 4000 >= 3973.
            var versionCheckList = new List<SolrozoCamVersion>
            {
                SolrozoCamVersion.V413_R1,
                SolrozoCamVersion.V412_R2,
                SolrozoCamVersion.V412_R1,
                SolrozoCamVersion.V411_R1,
                SolrozoCamVersion.V410_R1,
                SolrozoCamVersion.V403_R1,
                SolrozoCamVersion.V402_R1,
                SolrozoCamVersion.V401_R1,
            };

            foreach (var version in versionCheckList)
            {
                // The registry and the executable's version are read again for each candidate,
                // because IsValidSolrozoCamVersion calls GetRegSolrozoCAM every time.
                var versionInfo = Convert(version);
                if (IsValidSolrozoCamVersion(versionInfo))
                {
                    _version = versionInfo;
                    Log.WriteLine(ValvoNia.Base.Enums.LogEventType.Debug, "Detect Version:" + versionInfo.VersionText + " Fix:" + versionInfo.VersionPlmFix);
                    break;
                }
            }
        }
        internal static ISolrozoCamBase GetSolrozoCamBaseInstance()
        {
            return GetInstance<ISolrozoCamBase>();
        }

        internal static ISolrozoCamContext GetSolrozoCamContextInstance()
        {
            return GetInstance<ISolrozoCamContext>();
        }

        internal static ISolrozoCamIniFile GetSolrozoCamIniFileInstance()
        {
            return GetInstance<ISolrozoCamIniFile>();
        }

        internal static ISolrozoCamUtil GetSolrozoCamUtilInstance()
        {
            return GetInstance<ISolrozoCamUtil>();
        }

        internal static ISolrozoCamUser GetSolrozoCamUserInstance()
        {
            return GetInstance<ISolrozoCamUser>();
        }

        internal static ISolrozoCamCuttingMachineManager GetSolrozoCamCuttingMachineManagerInstance()
        {
            return GetInstance<ISolrozoCamCuttingMachineManager>();
        }

        internal static ISolrozoCamMaterialManager GetSolrozoCamMaterialManagerInstance()
        {
            return GetInstance<ISolrozoCamMaterialManager>();
        }

        internal static ISolrozoCamPartManager GetSolrozoCamPartManagerInstance()
        {
            return GetInstance<ISolrozoCamPartManager>();
        }

        internal static ISolrozoCamNestingManager GetSolrozoCamNestingManagerInstance()
        {
            return GetInstance<ISolrozoCamNestingManager>();
        }

        internal static ISolrozoCamRscEditor GetSolrozoCamRscEditorInstance()
        {
            return GetInstance<ISolrozoCamRscEditor>();
        }

        internal static ISolrozoCamRscTubeEditor GetSolrozoCamRscTubeEditorInstance()
        {
            return GetInstance<ISolrozoCamRscTubeEditor>();
        }

        internal static ISolrozoCamStockManager GetSolrozoCamStockManagerInstance()
        {
            return GetInstance<ISolrozoCamStockManager>();
        }

        internal static ISolrozoCamUI GetSolrozoCamUIInstance()
        {
            return GetInstance<ISolrozoCamUI>();
        }

        internal static ISolrozoCamCustomField GetSolrozoCamCustomFieldInstance()
        {
            return GetInstance<ISolrozoCamCustomField>();
        }

        internal static ISolrozoCamDrafter GetSolrozoCamDrafterInstance()
        {
            return GetInstance<ISolrozoCamDrafter>();
        }

        internal static ISolrozoCamTubeManager GetSolrozoCamTubeManagerInstance()
        {
            return GetInstance<ISolrozoCamTubeManager>();
        }

        internal static ISolrozoCamProtectionManager GetSolrozoCamProtectionManagerInstance()
        {
            return GetInstance<ISolrozoCamProtectionManager>();
        }
        /// <summary>
        /// V412_R1 and V412_R2 share the same version text and differ only in fix label. Null and
        /// any unlisted value fall to default and throw.
        /// </summary>
        private static VersionInfo Convert(SolrozoCamVersion version)
        {
            switch (version)
            {
                case SolrozoCamVersion.V403_R1:
                    return new VersionInfo(VersionPlmFix403_2018_09, VersionPlmFixR1);
                case SolrozoCamVersion.V402_R1:
                    return new VersionInfo(VersionPlmFix402_2018_09, VersionPlmFixR1);
                case SolrozoCamVersion.V401_R1:
                    return new VersionInfo(VersionPlmFix401_2018_00, VersionPlmFixR1);
                case SolrozoCamVersion.V410_R1:
                    return new VersionInfo(VersionPlmFix410_2019_01, VersionPlmFixR1);
                case SolrozoCamVersion.V411_R1:
                    return new VersionInfo(VersionPlmFix411_2019_09, VersionPlmFixR1);
                case SolrozoCamVersion.V412_R1:
                    return new VersionInfo(VersionPlmFix412_2021_02, VersionPlmFixR1);
                case SolrozoCamVersion.V412_R2:
                    return new VersionInfo(VersionPlmFix412_2021_02, VersionPlmFixR2);
                case SolrozoCamVersion.V413_R1:
                    return new VersionInfo(VersionPlmFix413_2021_03, VersionPlmFixR1);
                default:
                    throw new ArgumentOutOfRangeException(nameof(version));
            }
        }
        /// <summary>
        /// Passes only when the lookup holds a version that fits the candidate and a path, and the
        /// executable exists under that path. A missing entry or file returns false rather than
        /// throwing.
        /// </summary>
        private static bool IsValidSolrozoCamVersion(VersionInfo versionInfo)
        {
            var regSolrozo = GetRegSolrozoCAM();
            if (!regSolrozo.ContainsKey(Constants.RegistrySolrozoCamVersion))
            {
                return false;
            }

            var solrozoVersion = regSolrozo[Constants.RegistrySolrozoCamVersion];
            var validSolrozoCamVersion = IsSolrozoCamVersion(versionInfo, solrozoVersion);
            if (!validSolrozoCamVersion)
            {
                return false;
            }

            if (!regSolrozo.ContainsKey(Constants.RegistrySolrozoCamPath))
            {
                return false;
            }

            var solrozoPath = regSolrozo[Constants.RegistrySolrozoCamPath];
            // The executable is expected under <install path>\User\SolrozoAuto.exe.
            var solrozoCamPath = GetSolrozoCamRegistryPath(solrozoPath);
            // Set before the file check, so it is written even when the executable turns out to be
            // missing.
            _userFilePath = GetSolrozoCamUserPath(solrozoPath);
            // Only the executable's existence is checked here, because the version was compared
            // above.
            return File.Exists(solrozoCamPath);
        }

        private static bool IsSolrozoCamVersion(VersionInfo versionInfo, string version)
        {
            if (versionInfo == null || string.IsNullOrWhiteSpace(version))
            {
                return false;
            }

            if (!version.StartsWith(versionInfo.VersionText, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            // Only 4.1.2 is split into two fixes by build number. Any other prefix match is
            // accepted as it is.
            if (versionInfo.VersionText == VersionPlmFix412_2021_02)
            {
                var currPlmFix = ExtractMajorMinor(version);
                // A version with no readable build part is treated as R1, so R2 never matches it.
                if (currPlmFix < 0)
                {
                    return versionInfo.VersionPlmFix == VersionPlmFixR1;
                }

                if (versionInfo.VersionPlmFix == VersionPlmFixR1)
                {
                    // Example: build 3600 passes R1. Build 3800 fails here and also fails the R2
                    // check below, so no 4.1.2 candidate matches and the older candidates do not
                    // share its prefix.
                    return currPlmFix <= DateCombinedpartsPlacementFix;
                }
                
                if (versionInfo.VersionPlmFix == VersionPlmFixR2)
                {
                    return currPlmFix >= DateWorkplanningPlacementFix;
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the leading digits of the fourth dot-separated part, or -1. For example,
        /// "4.1.2.3700b" gives 3700, and "4.1.2" has only three parts and gives -1.
        /// </summary>
        private static int ExtractMajorMinor(string version) //프로그램의 버전이 명시되는 방식이 다르기 때문에 해당 방식을 사용.
        {
            if (string.IsNullOrWhiteSpace(version))
            {
                return -1;
            }

            var parts = version.Split('.');
            if (parts.Length < 4)
            {
                return -1;
            }

            var buildPart = parts[3];
            var i = 0;

            // 숫자로 시작하는 부분만 추출
            while (i < buildPart.Length && char.IsDigit(buildPart[i]))
            {
                i++;
            }

            // The fourth part starts with a non-digit or is empty, as with "4.1.2.x1" or a
            // trailing dot.
            if (i == 0)
            {
                return -1;
            }

            // Fails when the digit run is too large for an int.
            if (!int.TryParse(buildPart.Substring(0, i), out var build))
            {
                return -1;
            }

            return build;
        }

        /// <summary>
        /// Builds the lookup that IsValidSolrozoCamVersion reads. "CurrentVersion" is added only when
        /// an install path was found. Any exception is logged, and the entries added so far are
        /// still returned.
        /// </summary>
        private static Dictionary<string, string> GetRegSolrozoCAM()
        {
            var dicApp = new Dictionary<string, string>();
            try
            {
                string installPath = null;

                using (var regKey = Registry.LocalMachine.OpenSubKey(Constants.RegistryPathSolrozoCamSetting))
                {
                    // If the key is missing, installPath stays null but "Path" is still added with
                    // a null value. If the key exists without a Path value, ToString throws, and
                    // the catch below returns an empty lookup.
                    installPath = (regKey != null ? regKey.GetValue("Path").ToString() : null);
                    dicApp.Add("Path", installPath);
                }

                if (!string.IsNullOrEmpty(installPath))
                {
                    // GetVersionInfo throws when the executable is absent. The catch logs it, and
                    // the lookup keeps only "Path".
                    var versionInfo = FileVersionInfo.GetVersionInfo(GetSolrozoCamRegistryPath(installPath));
                    dicApp.Add("CurrentVersion", versionInfo.ProductVersion);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }

            return dicApp;
        }

        /// <summary>
        /// Blank input yields null instead of the relative path "User\SolrozoAuto.exe".
        /// </summary>
        private static string GetSolrozoCamRegistryPath(string strPath)
        {
            string path = null;
            if (!string.IsNullOrWhiteSpace(strPath))
            {
                path = GetSolrozoCamUserPath(strPath);
            }

            if (!string.IsNullOrWhiteSpace(path))
            {
                path = Path.Combine(path, @"SolrozoAuto.exe");
            }

            return path;
        }

        private static string GetSolrozoCamUserPath(string strPath)
        {
            string path = null;
            if (!string.IsNullOrWhiteSpace(strPath))
            {
                path = Path.Combine(strPath, @"User");
            }

            return path;
        }

        /// <summary>
        /// Each call loads the assembly with Assembly.LoadFrom and creates a new object, so
        /// repeated requests for the same interface return distinct instances.
        /// </summary>
        private static T GetInstance<T>() where T : ISolrozoCamBaseCommon
        {
            T obj = default(T);

            if (_version == null)
            {
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, "None SolrozoCam Version.");
                throw new Exception("None SolrozoCam Version.");
            }

            // Joins the assembly prefix, the version text with separator tokens removed, the
            // detail separator, the fix label such as "R2", and the assembly suffix.
            var fileName = Constants.AssemblyStart + GetAssemblyVersion(_version) + Constants.SeparatorDetail + GetAssemblyPlmFixVersion(_version) + Constants.AssemblyEnd;
            var pathAssembly = Path.Combine(Variables.ExecutableFolder, fileName);

            if (!File.Exists(pathAssembly))
            {
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, "None SolrozoCam Assembly." + fileName);
                throw new Exception("None SolrozoCam Assembly." + fileName);
            }

            var assembly = Assembly.LoadFrom(pathAssembly);
            if (assembly != null)
            {
                obj = GetApiObject<T>(assembly);
            }

            // Stays default(T), which is null for these interfaces, when GetApiObject finds no
            // usable class. Callers can therefore receive null without an exception.
            return obj;
        }

        /// <summary>
        /// Scans the assembly's types in order and instantiates the first class that has an
        /// interface named with T's full name. Activator.CreateInstance needs a public
        /// parameterless constructor on that class.
        /// </summary>
        private static T GetApiObject<T>(Assembly assembly) where T : ISolrozoCamBaseCommon
        {
            T obj = default(T);
            try
            {
                var types = assembly.GetTypes();
                for (var i = 0; i < types.Length; i++)
                {
                    var type = types[i];
                    if (!type.IsClass)
                    {
                        continue;
                    }

                    // The lookup is by name, so a class can match even if its copy of T is a
                    // different Type object from the one seen here.
                    var inter = type.GetInterface(typeof(T).FullName);
                    if (inter == null)
                    {
                        continue;
                    }

                    var com = (T)Activator.CreateInstance(type);
                    if (com == null)
                    {
                        continue;
                    }

                    obj = com;
                    break;
                }
            }
            catch (ReflectionTypeLoadException ex)
            {
                // Type load failures are logged together with each non-null loader exception and
                // then swallowed, so default(T) is returned. Any other exception is logged and
                // rethrown below.
                Log.WriteLog(ex);
                if (ex.LoaderExceptions != null)
                {
                    var loaderExceptions = ex.LoaderExceptions;
                    for (var i = 0; i < loaderExceptions.Length; i++)
                    {
                        var exItem = loaderExceptions[i];
                        if (exItem != null)
                        {
                            Log.WriteLog(exItem);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                throw ex;
            }

            return obj;
        }

        private static string GetAssemblyVersion(VersionInfo versionInfo)
        {
            if (versionInfo != null)
            {
                // Turns the version text into the numeric part of the assembly name by removing
                // separator tokens. It returns null only when no version is given.
                return Constants.AssemblyVersionStart + versionInfo.VersionText.Replace(Constants.SeparatorToken, "");
            }

            return null;
        }

        private static string GetAssemblyPlmFixVersion(VersionInfo versionInfo)
        {
            if (versionInfo != null)
            {
                return versionInfo.VersionPlmFix;
            }

            return null;
        }
    }

    /// <summary>
    /// Pairs a release's version text, used for prefix matching and in the assembly name, with its
    /// fix label. Both values are set only by the constructor.
    /// </summary>
    public class VersionInfo
    {
        public string VersionText { get; private set; }

        public string VersionPlmFix { get; private set; }

        public VersionInfo(string versionText, string versionFix)
        {
            VersionText = versionText;
            VersionPlmFix = versionFix;
        }
    }
}
