/*
 * Locates an external palletizing tool and its data folders, and keeps that tool's XML
 * configuration files in step with this application. The tool's executable comes from a registry
 * default value, and its version and binary folder are derived from that file. Result, part and CN
 * folders are combined from a PLM base path and INI values. SortwareConfigure first writes the
 * application language into each versioned app config that holds the key. It then reads preference
 * and bin paths from the newest user settings file and, if either is non-empty, points two further
 * XML files at the output directory.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Directory = System.IO.Directory;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Microsoft.Win32;
using Jalvavel.Solrozo.Base.Enums;
using static Jalvavel.Solrozo.Base.Enums.Palettising;
using Jalvavel.Solrozo.Base.Ini;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;


namespace Jalvavel.Solrozo.Base.Helpers
{
    public static partial class Palletizing
    {
        #region Methode
        public static ValvoNia.Base.Enums.SortwareVersion? GetLatestVersion()
        {
            ValvoNia.Base.Enums.SortwareVersion? version = null;
            // Null when the registry key is missing or no quoted part names an existing file, so
            // the result is then null as well.
            var path = GetBinFullPath();
            if (!String.IsNullOrEmpty(path) && File.Exists(path))
            {
                var info = FileVersionInfo.GetVersionInfo(path);


                // The enum member name is "Sortware" plus the major, minor and build parts with no
                // separator, so file version 1.1.0 looks for "Sortware110"; if no member has that
                // name the result stays null.
                if (Enum.TryParse($"Sortware{Convert.ToString(info.FileMajorPart)}{Convert.ToString(info.FileMinorPart)}{Convert.ToString(info.FileBuildPart)}", out ValvoNia.Base.Enums.SortwareVersion verVal))
                {
                    version = verVal;
                }
            }

            return version;
        }

        public static string GetPcydaTiaotPath()
        {
            return Path.Combine(SolrozoPathHelper.GetPlmBaseMetCpyPath(), Ini.CommonIniBlock.PalettisingDirInPlmVariable.GetValue());
        }


        /// <summary>
        /// An id of 0 means no per-id subfolder; any other value, negative ones included, becomes a
        /// folder name, e.g. id 12 gives base/12/resultDir.
        /// </summary>
        public static string GetPalletResulPath(int mefId = 0)
        {
            return mefId == 0
            ? Path.Combine(GetPcydaTiaotPath(), Ini.CommonIniBlock.PalettisingResultDir.GetValue())
            : Path.Combine(GetPcydaTiaotPath(), mefId.ToString(), Ini.CommonIniBlock.PalettisingResultDir.GetValue());
        }

        /// <summary>
        /// Same layout as GetPalletResulPath, but ending in the part folder instead of the result
        /// folder.
        /// </summary>
        public static string GetPalletPartPath(int mefId = 0)
        {
            return mefId == 0
            ? Path.Combine(GetPcydaTiaotPath(), Ini.CommonIniBlock.PalettisingPartDir.GetValue())
            : Path.Combine(GetPcydaTiaotPath(), mefId.ToString(), Ini.CommonIniBlock.PalettisingPartDir.GetValue());
        }

        public static string GetBinPath()
        {
            // Inherits a null from GetBinFullPath, and Path.GetDirectoryName then returns null
            // too.
            return Path.GetDirectoryName(GetBinFullPath());
        }
        public static string GetBinFullPath()
        {
            string path = null;

            try
            {
                // The key path comes from the INI file, and OpenSubKey returns null when it does
                // not exist.
                using (var key = Registry.LocalMachine.OpenSubKey(Ini.CommonIniBlock.RegPalettisingBinPathKey.GetValue()))
                {
                    if (key != null)
                    {
                        // Reads the key's default value; a missing value converts to an empty
                        // string, which matches no file.
                        var val = Convert.ToString(key.GetValue(null));
                        // The value is treated as a command line: splitting on quotes separates a
                        // quoted executable from its quoted arguments and the spaces between them.
                        // The first piece that is an existing file wins. An unquoted value stays a
                        // single piece and is tested whole.
                        var items = val.Split('"');
                        if (items.Length != 0)
                        {
                            foreach (var item in items)
                            {
                                if (!String.IsNullOrEmpty(item) && File.Exists(item))
                                {
                                    path = item;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e) { Log.WriteLog(e); }

            return path;
        }

        public static string GetMetPalettisingCNPath()
        {
            return Path.Combine(SolrozoPathHelper.GetPlmBaseMetCpyPath(), Ini.CommonIniBlock.PalettisingCNDirInPlmVariable.GetValue());
        }

        public static void UpdatePalletOutputFNCFile(string configFilePath, string rootPath)
        {
            // Nothing here catches exceptions, so a missing or malformed config file, or a missing
            // rootPath folder, reaches the caller.
            var xDoc = XDocument.Load(configFilePath);
            // Element names are compared against the INI string without a namespace, and only the
            // first match anywhere in the document is used.
            var palettisingConfElemnet = xDoc.Descendants().FirstOrDefault(node => node.Name == Ini.CommonIniBlock.ZonePalettisingOutputFNC.GetValue());
            if (palettisingConfElemnet != null)
            {
                if (palettisingConfElemnet.HasElements)
                {
                    var node = palettisingConfElemnet.Descendants().FirstOrDefault(child => child.Name == Ini.CommonIniBlock.PalettisingRootPath.GetValue());
                    if (node != null)
                    {
                        // The file is rewritten only when the stored root path differs, but the
                        // archiving below runs either way.
                        if (!node.Value.Equals(rootPath))
                        {
                            node.Value = rootPath;
                            xDoc.Save(configFilePath);
                        }
                        // Only the top level of rootPath is searched; files already moved into the
                        // archive subfolder are not matched again.
                        var fileArray = Directory.GetFiles(rootPath, Ini.CommonIniBlock.PalettisingResultFilter.GetValue());
                        if (fileArray.Length > 0)
                        {
                            var palleFncPath = Path.Combine(rootPath, Ini.CommonIniBlock.PalettisingFNCArchiveDirName.GetValue());
                            if (!Directory.Exists(palleFncPath))
                            {
                                Directory.CreateDirectory(palleFncPath);
                            }
                            foreach (var file in fileArray)
                            {
                                var destFile = Path.Combine(palleFncPath, Path.GetFileName(file));
                                // Deleting first lets File.Move overwrite an earlier archived file
                                // of the same name, which Move alone would refuse; Delete does not
                                // fail when the file is absent.
                                File.Delete(destFile);
                                File.Move(file, destFile);
                            }
                        }
                    }
                }
            }
        }



        /// <summary>
        /// Returns only the file name of the match, or null when the folder is missing or nothing
        /// matches. Both braces are stripped from the guid before it becomes the search
        /// pattern.
        /// </summary>
        public static string GetPalettisingCNFileFilter(string barGuid)
        {
            string result = null;
            var directory = GetMetPalettisingCNPath();
            if (Directory.Exists(directory))
            {
                // The search pattern is the brace-stripped guid followed by the INI default
                // extension, so a guid "{abc}" searches for "abc" plus that extension.
                var files = Directory.GetFiles(directory,
                   barGuid.Replace("{", "").Replace("}", "") + CommonIniBlock.PalettisingCNDefaultExt.GetValue());
                if (files != null)
                {
                    if (files.Length > 0)
                    {
                        var filesInfos = files.ToList();
                        // When several files match, the one whose full path sorts highest in
                        // descending string order is picked.
                        result = new FileInfo(filesInfos.OrderByDescending(item => item).First()).Name;
                    }
                }
            }
            return result;
        }

        internal static Langue ConvertPalettisingLanguage()
        {
            // This default is overwritten on the next line before it is read.
            ValvoNia.Base.Enums.Langue appLanguage = default;
            // Any application language not tested below falls back to English.
            Langue palletLanguage = Langue.ANGLAIS;
            appLanguage = ValvoNia.Base.Variables.Langue;

            if (appLanguage == ValvoNia.Base.Enums.Langue.FRANCAIS)
            {
                palletLanguage = Langue.FRANCAIS;
            }
            else if (appLanguage == ValvoNia.Base.Enums.Langue.ANGLAIS)
            {
                palletLanguage = Langue.ANGLAIS;
            }
            else if (appLanguage == ValvoNia.Base.Enums.Langue.ESPAGNOL)
            {
                palletLanguage = Langue.ESPAGNOL;
            }
            else if (appLanguage == ValvoNia.Base.Enums.Langue.ITALIEN)
            {
                palletLanguage = Langue.ITALIEN;
            }
            else if (appLanguage.AreIn(ValvoNia.Base.Enums.Langue.CHINOIS, ValvoNia.Base.Enums.Langue.JAPONAIS))
            {
                palletLanguage = Langue.CHINOIS;
            }
            return palletLanguage;
        }

        public static void SortwareConfigure(string outputDirectory)
        {
            var palettisingLanguage = default(Langue);
            var metaConfigurationKeys = new Dictionary<string, string>();
            palettisingLanguage = ConvertPalettisingLanguage();
            // Step one writes the language description into the tool's appSettings files for every
            // installed version folder.
            metaConfigurationKeys.Add(Palletising.PalettisingLanguage, palettisingLanguage.GetDescription());
            TrySetXMLConfigPathValue(metaConfigurationKeys);
            // Clearing is required because Dictionary.Add throws on a key that is already present;
            // the dictionary is reused for the read step.
            metaConfigurationKeys.Clear();
            // Empty values act as placeholders that TryGetCurrentMetaConfigRegistry fills in from
            // the newest user settings file.
            metaConfigurationKeys.Add(Palletising.PerferencesFilePath, "");
            metaConfigurationKeys.Add(Palletising.PalettisingBinPath, "");
            // The two write steps run only when at least one of the two values was read as
            // non-empty.
            if (TryGetCurrentMetaConfigRegistry(metaConfigurationKeys))
            {
                TrySetXMLConfigFilteredDocFile(metaConfigurationKeys, outputDirectory);
                TrySetRegistryMetaConfiguration(metaConfigurationKeys, outputDirectory);
            }
        }

        public static List<IPalletModel> GetPalletModelList(string defaultModel = null)
        {
            var result = new List<IPalletModel>();
            if (defaultModel!= null)
            {
                // A supplied default model is always listed first, whether or not a folder exists
                // for it.
                result.Add(new PalletModel { Name = defaultModel });
            }
            var paketisingRegistryConfigs = new Dictionary<string, string>
            {
                { Palletising.PerferencesFilePath, "" },
                { Palletising.PalettisingBinPath, "" }
            };

            if (TryGetCurrentMetaConfigRegistry(paketisingRegistryConfigs))
            {
                // If only the preferences path was found, the bin path is empty and this combines
                // to a path relative to the current directory.
                var modelDirPath = Path.Combine(paketisingRegistryConfigs[Palletising.PalettisingBinPath], Palletising.PalettisingModelDirectoryName);
                if (Directory.Exists(modelDirPath))
                {
                    var modelDirs = Directory.GetDirectories(modelDirPath);
                    for (int i = 0; i < modelDirs.Length; i++)
                    {
                        var modelFileDir = modelDirs[i];
                        // A subfolder counts as a model only if it holds the expected model file;
                        // the model's name is the folder name.
                        if (File.Exists(Path.Combine(modelFileDir, Palletising.PalettisingModelFileName)))
                        {
                            var model = Path.GetFileName(modelFileDir);
                            result.Add(new PalletModel { Name = model });
                        }
                    }
                }
            }
            return result;
        }
        #endregion Methode

        #region Methode Privée
        private static void TrySetXMLConfigPathValue(Dictionary<string, string> metaConfigurationKeys)
        {
            // The language step walks the tool's company folder under local application data,
            // while the read step walks a different profile folder.
            var userDataDirProfil = new DirectoryInfo(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Palletising.AppLocalDataPath));
            if (userDataDirProfil.Exists)
            {
                var versionsDirs = userDataDirProfil.GetDirectories(Palletising.PalettisingDataVersionCompany)
                                                    .SelectMany(appDir => appDir.GetDirectories())
                                                    .OrderByDescending(verDir =>
                                                    {
                                                        try { return new Version(verDir.Name); }
                                                        catch { return new Version(0, 0, 0, 0); }
                                                    });
                // Unlike the read step, this loop never stops early, so every version folder gets
                // the update.
                foreach (var dir in versionsDirs)
                {
                    try
                    {
                        if (dir.Exists)
                        {
                            var configFile = Path.Combine(dir.FullName, Palletising.PalettisingConfigFileName);
                            var doc = new XmlDocument();
                            var isChanged = false;
                            doc.Load(configFile);
                            var sectionNodes = doc.SelectNodes("/configuration/appSettings");
                            foreach (XmlNode sectionNode in sectionNodes)
                            {
                                foreach (XmlNode node in sectionNode.SelectNodes("add"))
                                {
                                    foreach (var item in metaConfigurationKeys)
                                    {
                                        // A node without a "key" attribute throws here. The catch
                                        // below logs it and moves on to the next version folder,
                                        // leaving that file unsaved.
                                        if (node.Attributes["key"].Value == item.Key)
                                        {
                                            isChanged = true;
                                            // The value is written into the node's first child,
                                            // not into a "value" attribute.
                                            node.FirstChild.InnerText = item.Value;
                                            // Once a node matches, no further keys are compared
                                            // for it.
                                            break;
                                        }
                                    }
                                }
                                // After the first appSettings section that changed, later sections
                                // in the same file are skipped.
                                if (isChanged)
                                {
                                    break;
                                }
                            }
                            if (isChanged)
                            {
                                doc.Save(configFile);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        Log.WriteLog(e);
                    }
                }
            }
        }

        private static bool TryGetCurrentMetaConfigRegistry(Dictionary<string, string> paketisingRegistryConfigs)
        {
            bool isValueSet = false;
            var userDataDirProfil = new DirectoryInfo(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Palletising.AppLocalDataPath));
            if (!userDataDirProfil.Exists)
            {
                return isValueSet;
            }
            // Version folders are visited newest first, using the same parse-or-zero ordering as
            // the language step.
            var versionsDirs = userDataDirProfil.GetDirectories(Palletising.MetaMaterialsDirProfil)
                                                    .SelectMany(appDir => appDir.GetDirectories())
                                                    .OrderByDescending(verDir =>
                                                    {
                                                        try
                                                        {
                                                            return new Version(verDir.Name);

                                                        }
                                                        catch
                                                        {
                                                            return new Version(0, 0, 0, 0);

                                                        }
                                                    });
            foreach (var dir in versionsDirs)
            {
                try
                {
                    if (dir.Exists)
                    {
                        var configFile = Path.Combine(dir.FullName, Palletising.UserProfileSettingsFileName);
                        var doc = new XmlDocument();
                        doc.Load(configFile);
                        var userSettingNodes = doc.SelectNodes("/configuration/userSettings");
                        foreach (XmlNode userSettingNode in userSettingNodes)
                        {
                            foreach (XmlNode node in userSettingNode.SelectNodes("Settings"))
                            {
                                // The setting name is lowercased before lookup, and the dictionary
                                // compares keys case-sensitively, so only keys stored in lower
                                // case can match.
                                var key = node.Attributes["name"].Value.ToLower();
                                if (paketisingRegistryConfigs.ContainsKey(key))
                                {
                                    // Values found in an older folder remain in the dictionary if
                                    // a newer folder set none.
                                    paketisingRegistryConfigs[key] = node.FirstChild.InnerText;
                                }
                            }
                            // FirstOrDefault returns null only when every value is null or empty,
                            // so this marks success once any value is filled.
                            if (paketisingRegistryConfigs.Values.FirstOrDefault(val => !string.IsNullOrEmpty(val)) != null)
                            {
                                isValueSet = true;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    Log.WriteLog(e);

                }
                // The search stops at the newest version folder that supplied any value.
                if (isValueSet)
                {
                    break;
                }
            }
            return isValueSet;
        }

        private static void TrySetXMLConfigFilteredDocFile(Dictionary<string, string> metaConfigurationKeys, string outputDir)
        {
            // The file path is built only when at least one of the two read values is non-empty.
            if (metaConfigurationKeys.Values.FirstOrDefault(val => !string.IsNullOrEmpty(val)) != null)
            {
                // Path.Combine drops every earlier segment when a later one is rooted, so an
                // absolute bin path value replaces the preferences path and local data folder.
                var filteredDocFile = Path.Combine(metaConfigurationKeys[Palletising.PerferencesFilePath], Palletising.AppLocalDataPath, metaConfigurationKeys[Palletising.PalettisingBinPath],
                    Palletising.PalettisingFilterdDocFileName);
                if (File.Exists(filteredDocFile))
                {
                    var doc = new XmlDocument();
                    doc.Load(filteredDocFile);
                    var nodes = doc.SelectNodes("/FilterableDocumentData/OutputDirectories");
                    // Only the first matching node of each kind is updated; a missing node is
                    // skipped without error.
                    if (nodes != null && nodes.Count > 0)
                    {
                        nodes[0].InnerText = outputDir;
                    }
                    nodes = doc.SelectNodes("/FilterableDocumentData/OutputGUID");
                    if (nodes != null && nodes.Count > 0)
                    {
                        nodes[0].InnerText = outputDir;
                    }
                    // The document is saved whenever the file exists, even if neither node was
                    // found.
                    doc.Save(filteredDocFile);
                }
            }
        }

        private static void TrySetRegistryMetaConfiguration(Dictionary<string, string> metaConfigurationKeys, string outputDir)
        {
            XmlNodeList rootElement = null;
            // Same guard as the filtered document step: nothing happens unless at least one value
            // was read.
            if (metaConfigurationKeys.Values.FirstOrDefault(val => !string.IsNullOrEmpty(val)) == null)
                return;

            var configFile = Path.Combine(metaConfigurationKeys[Palletising.PerferencesFilePath], Palletising.AppLocalDataPath, metaConfigurationKeys[Palletising.PalettisingBinPath],
                Palletising.MetaMaterialsDirProfil, Palletising.PalettisingConfigFileName);
            if (File.Exists(configFile))
            {
                var doc = new XmlDocument();
                doc.Load(configFile);
                // Only the first switch entry is examined; its child elements with the configured
                // name receive the output directory.
                rootElement = doc.SelectNodes("/configuration/system.diagnostics/switches/add");
                if (rootElement != null && rootElement.Count > 0)
                {
                    var properties = rootElement[0].ChildNodes;
                    if (properties != null && properties.Count > 0)
                        foreach (XmlNode node in rootElement[0].ChildNodes)
                        {
                            if (node.Name == Palletising.PalettisingConfigKeyValue)
                            {
                                node.InnerText = outputDir;
                            }
                        }
                }
                // Like the filtered document, the config file is rewritten whenever it exists,
                // whether or not a child matched.
                doc.Save(configFile);
            }
        }

        #endregion Methode Privée
    }
}
