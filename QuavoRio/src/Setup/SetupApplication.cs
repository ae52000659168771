/*
 * Installs plugin support files into a console setup driven by Abort/Retry/Ignore dialogs. Run
 * first writes macro sources and bitmaps into the executable folder. It then scans the 32- and
 * 64-bit local-machine registry views and HKEY_USERS for Tekla\Structures version subkeys, which
 * fills versionFolders and the nested macroFolders map. Each distinct bitmaps path collected under
 * a version gets the same macro files, and after that toolbar registry entries, shell bitmaps and
 * a UI group file are added per version. The shared status field holds the last dialog answer;
 * once it is Abort, Run stops at its next check and only processes the log.
 */
using Core = ValvoNia;
using System;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Tekla;

namespace QuavoRio.Setup
{
    /// <summary>
    /// The three dictionaries and status stay null or default until InitializeData runs. Every
    /// other method here reads or writes them as shared state.
    /// </summary>
    class SetupApplication : Application.TeklaApplication
    {
        /// <summary>
        /// Maps a normalised version string, as built in SearchMacroFoldersFromRegistry, to its
        /// environment folder. An entry starts as an empty string, and each subkey that yields a
        /// folder overwrites it, so the last one read wins. AddVersionBitmaps and
        /// AddApplicationGroup read it.
        /// </summary>
        System.Collections.Generic.Dictionary<string, string> versionFolders = null;
        /// <summary>
        /// Has three levels: the normalised version, then a lower-cased language name or a macros
        /// subdirectory name, then an entry key ("imperial", or an ini/xml file name plus a part
        /// index) whose value is a bitmaps folder path. Run reads the outer key under the name
        /// application and turns every non-empty value into a target folder.
        /// </summary>
        System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>>> macroFolders = null;
        /// <summary>
        /// For each outer macroFolders key, counts the target folders into which CreateMacroFiles
        /// reported writing at least one macro file. It is only used for the summary lines.
        /// </summary>
        System.Collections.Generic.Dictionary<string, int> counters = null;
        /// <summary>
        /// Holds the last answer from any error dialog and stays OK until one is shown. Each catch
        /// block stores the Abort/Retry/Ignore answer here, and Run and GetEnvironmentFolders test
        /// it for Abort to stop early.
        /// </summary>
        System.Windows.Forms.DialogResult status;


        /// <summary>
        /// Sets the base-class identity fields. The name set here is also the caption of most error
        /// dialogs below.
        /// </summary>
        internal SetupApplication()
        {
            this.type = ValvoNia.Cad.Tekla.TeklaApplication.Setup;
            this.useOptions = false;
            this.name = "SpPlugin for Tekla";
            this.useLicence = false;
        }

        /// <summary>
        /// Base initialisation runs first. The collections are then emptied and status is reset to
        /// OK, so a run starts from empty maps.
        /// </summary>
        protected override void InitializeData()
        {
            base.InitializeData();
            this.counters = new System.Collections.Generic.Dictionary<string, int>();
            this.macroFolders = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>>>();
            this.versionFolders = new System.Collections.Generic.Dictionary<string, string>();
            this.status = System.Windows.Forms.DialogResult.OK;
        }

        protected override void Run()
        {
            // The log is opened before any work, and each return path of Run ends in
            // ProcessLogFile.
            CreateLogFile();

            // The same executable folder later supplies the bitmap path written into the generated
            // macros and the source copy of ui_group_19.inp.
            var executableFolder = Core.Base.Variables.ExecutableFolder;

            // With no executable folder nothing is installed; only the log is processed.
            if (string.IsNullOrEmpty(executableFolder) == false)
            {
                // This is the first pass. The empty language marks the executable folder itself,
                // so CreateMacroFiles also writes the extra bitmaps, copied macro sources and
                // feedback-type files that it writes only in this case.
                CreateMacroFiles(executableFolder, string.Empty);

                // status is Abort here only if the user chose Abort in the dialog raised by the
                // catch in CreateMacroFiles.
                if (status == System.Windows.Forms.DialogResult.Abort)
                {
                    System.Windows.Forms.MessageBox.Show("There is not any correct version of Tekla Structures installed in these computer" + Environment.NewLine + "The configuration file can not be created", name, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    ProcessLogFile();
                    return;
                }

                // Fills macroFolders and versionFolders from the registry. An Abort chosen in any
                // of its error dialogs is seen at the next check.
                GetEnvironmentFolders();

                if (status == System.Windows.Forms.DialogResult.Abort)
                {
                    System.Windows.Forms.MessageBox.Show("There is not any correct version of Tekla Structures installed in these computer" + Environment.NewLine + "The configuration file can not be created", name, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    ProcessLogFile();
                    return;
                }

                // The nested loops below only ask whether at least one non-empty bitmaps path was
                // found anywhere. Each break leaves one level, and the checks after the inner
                // loops carry the result outward.
                bool existsVersion = false;

                if (this.macroFolders.Count > 0)
                {
                    foreach (string application in this.macroFolders.Keys)
                    {
                        System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>> dictionary = macroFolders[application];

                        if (dictionary.Count > 0)
                        {
                            foreach (string language in dictionary.Keys)
                            {
                                System.Collections.Generic.Dictionary<string, string> folders = dictionary[language];

                                if (folders.Count > 0)
                                {
                                    foreach (string version in folders.Keys)
                                    {
                                        if (string.IsNullOrEmpty(folders[version]) == false)
                                        {
                                            existsVersion = true;
                                            break;
                                        }
                                    }
                                }

                                if (existsVersion == true)
                                    break;
                            }
                        }

                        if (existsVersion == true)
                            break;
                    }
                }

                // Groups the found paths by the outer key, which holds the normalised version. The
                // language and entry keys are dropped, and a path listed under several entries is
                // kept once per version. For example, an "imperial" entry and a "menu0" entry
                // pointing at the same bitmaps folder give one list item.
                if (existsVersion == true)
                {
                    var languagesByApplication = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>>();

                    foreach (string application in macroFolders.Keys)
                    {
                        var dictionary = macroFolders[application];

                        if (dictionary.Count > 0)
                        {
                            foreach (string language in dictionary.Keys)
                            {
                                var folders = dictionary[language];

                                if (folders.Count > 0)
                                {
                                    foreach (string version in folders.Keys)
                                    {
                                        string path = folders[version];

                                        if (string.IsNullOrEmpty(path) == false)
                                        {
                                            // A version key gets a list only when it has at least
                                            // one non-empty path, so every list built here has at
                                            // least one folder.
                                            if (languagesByApplication.ContainsKey(application) == false)
                                                languagesByApplication.Add(application, new System.Collections.Generic.List<string>());

                                            string folder = path;

                                            if (languagesByApplication[application].Contains(folder) == false)
                                                languagesByApplication[application].Add(folder);

                                            // Logging is best-effort: a failing log write is
                                            // swallowed, so the collection continues.
                                            try
                                            {
                                                Core.Base.Log.WriteLog(LogEventType.Debug, $"{application} -> {language} -> {version} -> {folder}");
                                            }
                                            catch
                                            {

                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // This is the second pass. Each collected bitmaps folder receives the macro
                    // files, and the version key is passed as language, so CreateMacroFiles skips
                    // every enum version whose name matches that key.
                    if (languagesByApplication.Count > 0)
                    {
                        foreach (string application in languagesByApplication.Keys)
                        {
                            foreach (string language in languagesByApplication[application])
                            {
                                // Bitmaps folders recorded from the registry need not exist yet;
                                // creating them here lets CreateMacroFiles write into them.
                                if (System.IO.Directory.Exists(language) == false)
                                    System.IO.Directory.CreateDirectory(language);

                                // result is true when at least one macro file was written before
                                // any error. After an Abort, CreateMacroFiles returns false.
                                var result = CreateMacroFiles(language, application);

                                // An Abort in this second pass ends setup at once, before the
                                // toolbar, bitmap and group steps run.
                                if (status == System.Windows.Forms.DialogResult.Abort)
                                {
                                    System.Windows.Forms.MessageBox.Show("There is not any correct version of Tekla Structures installed in these computer" + Environment.NewLine + "The configuration file can not be created", @"Instalação", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                    ProcessLogFile();
                                    return;
                                }

                                // Only successful folders are counted. A version key with no
                                // success gets no counters entry and no summary line.
                                if (result == true)
                                {
                                    if (counters.ContainsKey(application) == false)
                                        counters.Add(application, 0);

                                    counters[application]++;
                                }
                            }
                        }
                    }

                    // These three steps run whatever the second pass wrote, and they work from the
                    // enum versions and versionFolders rather than from languagesByApplication.
                    // status is not checked between them, so an Abort in one still lets the next
                    // step run.
                    CreateToolbarIcons();
                    AddBitmaps();
                    AddApplicationGroup();

                    // An Abort from the toolbar, bitmap or group steps suppresses the summary, but
                    // Run still reaches ProcessLogFile.
                    if (status != System.Windows.Forms.DialogResult.Abort)
                    {
                        Console.WriteLine("Installation finished");
                        Console.WriteLine("");
                        Console.WriteLine("Installation Summary");
                        Console.WriteLine("");

                        // Example: a version key "abcd." whose two bitmaps folders both succeeded
                        // prints "abcd. -> 2 IFC Converter(s)".
                        foreach (var application in counters.Keys)
                        {
                            Console.WriteLine(application + @" -> " + counters[application].ToString() + @" IFC Converter(s)");
                        }

                        Console.WriteLine("");

                        // Outside the debug-tech mode the console waits for a key, so the summary
                        // stays visible.
                        if (Core.Base.Variables.IsModeDebugTech == false)
                        {
                            Console.WriteLine("Press any key to quit installation");
                            Console.WriteLine("");
                            Console.ReadKey();
                        }
                    }
                }
                else
                {
                    // Reached when the registry scan found no non-empty bitmaps path. This wait
                    // for a key happens in every mode.
                    Console.WriteLine("There is not any correct version of Tekla Structures installed in these computer" + Environment.NewLine + "The configuration file can not be created");
                    Console.ReadKey();
                }
            }

            // Also reached when the executable folder is empty and after the summary.
            ProcessLogFile();
        }

        /// <summary>
        /// Scans five local-machine roots across the 32- and 64-bit registry views, then two roots
        /// under HKEY_USERS. Registry names are case-insensitive, so "SOFTWARE" and "Software" open
        /// the same key. The repeated scan adds no duplicate entries, because every Add in the scan
        /// is guarded by ContainsKey.
        /// </summary>
        private void GetEnvironmentFolders()
        {
            // status is tested once per block. An Abort chosen during one of the local-machine
            // scans does not stop the remaining calls in this block; it only skips the HKEY_USERS
            // block.
            if (status != System.Windows.Forms.DialogResult.Abort)
            {
                using (var key32 = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry32))
                {
                    SearchMacroFoldersFromRegistry(key32, "SOFTWARE");
                    SearchMacroFoldersFromRegistry(key32, "Software");
                }

                using (var key64 = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry64))
                {
                    SearchMacroFoldersFromRegistry(key64, "SOFTWARE");
                    SearchMacroFoldersFromRegistry(key64, @"SOFTWARE\Wow6432Node");
                    SearchMacroFoldersFromRegistry(key64, "Software");
                }
            }

            if (status != System.Windows.Forms.DialogResult.Abort)
            {
                // HKEY_USERS is scanned only if no Abort was chosen during the local-machine
                // scans.
                SearchMacroFoldersFromRegistry(Microsoft.Win32.Registry.Users, "SOFTWARE");
                SearchMacroFoldersFromRegistry(Microsoft.Win32.Registry.Users, "Software");
            }
        }

        /// <summary>
        /// Reads each version subkey under &lt;word&gt;\Tekla\Structures of the given root and
        /// keeps those whose normalised name matches an enum version or is "17.0". For each kept
        /// subkey it records the environment folder and the bitmaps folders under its macros
        /// folder. Any exception, including one from SearchMacroFoldersFromIniFiles, ends the scan
        /// of this root and opens an Abort/Retry/Ignore dialog.
        /// </summary>
        private void SearchMacroFoldersFromRegistry(Microsoft.Win32.RegistryKey key, string word)
        {
            try
            {
                // Opened read-only. An absent key returns null, and this root then adds nothing.
                var mainKey = key.OpenSubKey("\\" + word + "\\Tekla\\Structures", false);

                if (mainKey != null)
                {
                    // Subkeys are handled in the order GetSubKeyNames returns them. That order
                    // decides which folder versionFolders keeps when several subkeys normalise to
                    // the same version.
                    var subNames = mainKey.GetSubKeyNames();

                    foreach (string subName in subNames)
                    {
                        // Names shorter than four characters are skipped. The rules below run in
                        // order, and the last one that matches wins: the first four characters by
                        // default, the whole name if it ends with a dot, the first four plus a dot
                        // if it ends with ".0", and the name without ".SP0FP0" if it has that
                        // suffix. For example, "abcd.0" becomes "abcd.", "abcde" becomes "abcd"
                        // and "abcd.SP0FP0" becomes "abcd".
                        if (subName.Length >= 4)
                        {
                            string version = subName.Substring(0, 4);

                            if (subName.Substring(subName.Length - 1, 1) == ".")
                                version = subName;

                            if (subName.Length > 4)
                            {
                                if (subName.Substring(subName.Length - 2, 2) == @".0")
                                    version = subName.Substring(0, 4) + ".";
                            }


                            if (subName.Length >= 8)
                            {
                                if (subName.Substring(subName.Length - 7, 7) == @".SP0FP0")
                                    version = subName.Replace(".SP0FP0", "");
                            }

                            bool isVersionValid = false;

                            // Enum names are reshaped before comparison: dots and "v" are removed, and a
                            // three-character result gains ".0" before its last character. For
                            // example, "abc" becomes "ab.0c". Unknown is never accepted.
                            var validVersionNames = Enum.GetNames(typeof(ValvoNia.Cad.Tekla.TeklaVersion));

                            // The loop stops at the first enum name whose reshaped form equals the
                            // normalised name, and only an exact string match counts. For example,
                            // an enum name "vabcd" reshapes to "abcd" and accepts a subkey
                            // normalised to "abcd".
                            for (int x = 0; x < validVersionNames.Length; x++)
                            {
                                string currentVersionName = validVersionNames[x];

                                if (currentVersionName != Enum.GetName(typeof(ValvoNia.Cad.Tekla.TeklaVersion), ValvoNia.Cad.Tekla.TeklaVersion.TeklaUnknown))
                                {
                                    string version2 = currentVersionName.Replace(".", string.Empty).Replace("v", string.Empty);

                                    if (version2.Length == 3)
                                        version2 = version2.Substring(0, 2) + ".0" + version2.Substring(2, 1);

                                    if (version2 == version)
                                    {
                                        isVersionValid = true;

                                        if (isVersionValid == true)
                                            break;
                                    }
                                }
                            }

                            // The literal "17.0" is accepted even when no enum name matches it.
                            if (version == @"17.0")
                                isVersionValid = true;

                            // A valid version gets empty entries in both maps even if no
                            // environments key or folder follows. This is why Run checks for
                            // non-empty paths rather than for map counts.
                            if (isVersionValid == true)
                            {
                                if (macroFolders.ContainsKey(version) == false)
                                    macroFolders.Add(version, new System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>>());


                                if (versionFolders.ContainsKey(version) == false)
                                    versionFolders.Add(version, string.Empty);

                                var innerKey = key.OpenSubKey("\\" + word + "\\Tekla\\Structures" + "\\" + subName + "\\environments", false);

                                if (innerKey != null)
                                {
                                    // The environment folder comes from abs_env_path1, falling
                                    // back to env_path_1 when that value is absent or empty. With
                                    // neither value, this subkey adds nothing beyond the empty
                                    // entries.
                                    var folder = innerKey.GetValue("abs_env_path1", string.Empty).ToString();

                                    if (string.IsNullOrEmpty(folder))
                                        folder = innerKey.GetValue("env_path_1", string.Empty).ToString();

                                    if (string.IsNullOrEmpty(folder) == false)
                                    {
                                        // The subkey name without any ".SP0FP0" is appended as a
                                        // subfolder. For a name containing both "usa" and
                                        // "SP0FP0", the normalised version is appended instead.
                                        // Example: environment path <env> and subkey "abcd.0" give
                                        // <env>\abcd.0.
                                        if (subName.Contains("usa"))
                                        {
                                            if (subName.Contains("SP0FP0"))
                                            {
                                                folder = System.IO.Path.Combine(folder, version.Replace(".SP0FP0", ""));
                                            }
                                            else
                                            {
                                                folder = System.IO.Path.Combine(folder, subName.Replace(".SP0FP0", ""));
                                            }
                                        }
                                        else
                                        {
                                            folder = System.IO.Path.Combine(folder, subName.Replace(".SP0FP0", ""));
                                        }

                                        // Later subkeys that normalise to the same version
                                        // overwrite this value, so versionFolders keeps the last
                                        // one read.
                                        if (versionFolders.ContainsKey(version))
                                            versionFolders[version] = folder;

                                        // Language names come from the subkeys of languages, or
                                        // from its value names when it has no subkeys. With
                                        // neither, nothing is recorded under the macros folder.
                                        var innerKey2 = key.OpenSubKey("\\" + word + "\\Tekla\\Structures" + "\\" + subName + "\\languages", false);

                                        if (innerKey2 != null)
                                        {
                                            var subNames2 = innerKey2.GetSubKeyNames();

                                            if (subNames2.Length == 0)
                                                subNames2 = innerKey2.GetValueNames();

                                            if (subNames2.Length > 0)
                                            {
                                                // Everything below requires <environment
                                                // folder>\macros to exist.
                                                var path = System.IO.Path.Combine(folder, "macros");

                                                if (System.IO.Directory.Exists(path) == true)
                                                {
                                                    bool containBrazilian = false;

                                                    // Each language is stored lower-cased. A language
                                                    // gets an "imperial" entry pointing at
                                                    // macros\<language>\bitmaps only when
                                                    // macros\<language> exists; otherwise its dictionary
                                                    // stays empty. The bitmaps folder itself need not
                                                    // exist, because Run creates it before writing.
                                                    foreach (var language in subNames2)
                                                    {
                                                        if (string.IsNullOrEmpty(language) == false)
                                                        {
                                                            if (language.ToLower() == "brazilian")
                                                                containBrazilian = true;

                                                            if (macroFolders[version].ContainsKey(language.ToLower()) == false)
                                                                macroFolders[version].Add(language.ToLower(), new System.Collections.Generic.Dictionary<string, string>());

                                                            string folder2 = path;

                                                            if (System.IO.Directory.Exists(System.IO.Path.Combine(path, language.ToLower())) == true)
                                                            {
                                                                folder2 = System.IO.Path.Combine(path, language.ToLower());

                                                                if (macroFolders[version][language.ToLower()].ContainsKey(@"imperial") == false)
                                                                    macroFolders[version][language.ToLower()].Add(@"imperial", System.IO.Path.Combine(folder2, @"bitmaps"));
                                                            }

                                                        }
                                                    }

                                                    // A "brazilian" key is added even when the registry
                                                    // lists no such language. It follows the same rule
                                                    // as the loop above for its "imperial" entry.
                                                    if (containBrazilian == false)
                                                    {
                                                        if (macroFolders[version].ContainsKey(@"brazilian") == false)
                                                            macroFolders[version].Add(@"brazilian", new System.Collections.Generic.Dictionary<string, string>());

                                                        string folder2 = path;

                                                        if (System.IO.Directory.Exists(System.IO.Path.Combine(path, @"brazilian")) == true)
                                                        {
                                                            folder2 = System.IO.Path.Combine(path, @"brazilian");

                                                            if (macroFolders[version][@"brazilian"].ContainsKey(@"imperial") == false)
                                                                macroFolders[version][@"brazilian"].Add(@"imperial", System.IO.Path.Combine(folder2, @"bitmaps"));
                                                        }
                                                    }

                                                    // Each subdirectory of macros also becomes a key,
                                                    // using its name as it appears on disk. The
                                                    // dictionaries use the default case-sensitive
                                                    // comparer, so a folder "English" and the language
                                                    // "english" are separate keys. The key must exist
                                                    // before SearchMacroFoldersFromIniFiles runs,
                                                    // because that method indexes it directly.
                                                    var directories = System.IO.Directory.GetDirectories(path);

                                                    string folder3 = string.Empty;

                                                    foreach (var dir in directories)
                                                    {
                                                        if (macroFolders[version].ContainsKey(new System.IO.DirectoryInfo(dir).Name) == false)
                                                            macroFolders[version].Add(new System.IO.DirectoryInfo(dir).Name, new System.Collections.Generic.Dictionary<string, string>());

                                                        // xml files are scanned before ini files. Both add
                                                        // entries named by file name plus part index, and an
                                                        // existing name is never replaced, so for an xml and
                                                        // an ini file with the same base name the xml
                                                        // entries win.
                                                        folder3 = @"*.xml";

                                                        SearchMacroFoldersFromIniFiles(path, new System.IO.DirectoryInfo(dir).Name, folder3, version);

                                                        folder3 = @"*.ini";

                                                        SearchMacroFoldersFromIniFiles(path, new System.IO.DirectoryInfo(dir).Name, folder3, version);
                                                    }
                                                }
                                            }

                                            innerKey2.Close();
                                        }
                                    }

                                    innerKey.Close();
                                }
                            }
                        }
                    }

                    mainKey.Close();
                }
            }
            catch (System.Exception ex)
            {
                var message = @"Some registry folders could not be readed due to the following error:" + Environment.NewLine + ex.Message + Environment.NewLine;

                if (ex.InnerException != null)
                {
                    message += @"Inner exception:" + Environment.NewLine + ex.InnerException.Message + Environment.NewLine;
                }

                // Retry repeats the scan of the same root from its first subkey; entries already
                // added are kept by the ContainsKey guards. Abort leaves status at Abort for the
                // callers to see, and Ignore moves on to the next root.
                status = System.Windows.Forms.MessageBox.Show(message, name, System.Windows.Forms.MessageBoxButtons.AbortRetryIgnore, System.Windows.Forms.MessageBoxIcon.Error);

                switch (status)
                {
                    case System.Windows.Forms.DialogResult.Abort:
                        return;
                    case System.Windows.Forms.DialogResult.Retry:
                        this.SearchMacroFoldersFromRegistry(key, word);
                        break;
                    case System.Windows.Forms.DialogResult.Ignore:
                        break;
                }
            }
        }

        /// <summary>
        /// Reads every file in path\key that matches pattern and takes bitmaps folders from the
        /// first line containing &lt;tag&gt;, resolved relative to the parent of path. Exceptions
        /// are not caught here; they reach the catch in SearchMacroFoldersFromRegistry.
        /// </summary>
        private void SearchMacroFoldersFromIniFiles(string path, string key, string pattern, string version)
        {
            // GetFiles throws when path\key does not exist. The caller passes a key taken from an
            // existing subdirectory of path.
            var xmlFiles = System.IO.Directory.GetFiles(System.IO.Path.Combine(path, key), pattern);

            if (xmlFiles.Length > 0)
            {
                foreach (string xmlFile in xmlFiles)
                {
                    var reader = new System.IO.StreamReader(xmlFile);

                    string line = string.Empty;
                    string[] lines = null;

                    try
                    {
                        // Reading stops at the first line that contains <tag>, or at end of file;
                        // later <tag> lines in the same file are ignored. The finally block closes
                        // the file even when reading throws.
                        while (lines == null)
                        {
                            if (reader.EndOfStream == false)
                            {
                                line = reader.ReadLine();

                                if (line.Contains(@"<tag>"))
                                {
                                    // The text starts one character after <tag>, clamped to the
                                    // line length, and is split on semicolons. Example: "<tag>
                                    // a;b" gives ["a", "b"]. The character right after <tag> is
                                    // skipped whatever it is, so "<tag>a;b" gives ["", "b"], and
                                    // its empty part is skipped below.
                                    lines = line.Substring(Math.Min(line.IndexOf(@"<tag>") + @"<tag>".Length + 1, line.Length)).Split(new char[] { ';' });
                                    break;
                                }
                            }
                            else
                                break;
                        }
                    }
                    finally
                    {
                        reader.Close();
                        reader = null;
                    }

                    // A file without any <tag> line leaves lines null and adds nothing.
                    if (lines != null)
                    {
                        for (int counter = 0; counter < lines.Length; counter++)
                        {
                            var l = lines[counter];

                            if (string.IsNullOrEmpty(l) == false)
                            {
                                string folder = string.Empty;

                                // Each part, with any <picturedirectory> tags stripped, is joined
                                // to the parent of path and then to bitmaps. When path is a macros
                                // folder, that parent is the environment folder. Path.Combine
                                // returns the part itself when the part is rooted, so an absolute
                                // part replaces the parent.
                                folder = System.IO.Directory.GetParent(path).FullName;

                                folder = System.IO.Path.Combine(folder, l.Replace(@"<picturedirectory>", string.Empty).Replace(@"</picturedirectory>", string.Empty));


                                if (string.IsNullOrEmpty(folder) == false)
                                {
                                    // The entry key is the file name without extension plus the
                                    // part index. The index also counts skipped empty parts, so in
                                    // ["", "b"] the key for b ends in 1.
                                    if (macroFolders[version][key].ContainsKey(System.IO.Path.GetFileNameWithoutExtension(xmlFile) + counter.ToString()) == false)
                                        macroFolders[version][key].Add(System.IO.Path.GetFileNameWithoutExtension(xmlFile) + counter.ToString(), System.IO.Path.Combine(folder, @"bitmaps"));
                                }
                            }
                        }
                    }
                }
            }
        }

        private bool CreateMacroFiles(string folder, string language)
        {
            bool result = false;

            try
            {
                // The xml deletion comes first. In the executable-folder pass, DCGIFConversion.xml
                // is written afterwards and so survives, while any other xml in the folder is
                // removed.
                var remove = System.IO.Directory.GetFiles(folder, @"*.xml");

                if (remove.Length > 0)
                {
                    foreach (var removeFile in remove)
                    {
                        System.IO.File.Delete(removeFile);
                    }
                }


                // Only the three plugin applications get files; every other enum name is passed
                // over.
                var arrayApplications = System.Enum.GetNames(typeof(ValvoNia.Cad.Tekla.TeklaApplication));

                for (int i = 0; i < arrayApplications.Length; i++)
                {
                    var application = arrayApplications[i];

                    if ((application == System.Enum.GetName(typeof(ValvoNia.Cad.Tekla.TeklaApplication), TeklaApplication.Import4DPlugin)) ||
                        (application == System.Enum.GetName(typeof(ValvoNia.Cad.Tekla.TeklaApplication), TeklaApplication.SingleImportPlugin)) ||
                        (application == System.Enum.GetName(typeof(ValvoNia.Cad.Tekla.TeklaApplication), TeklaApplication.ExportPlugin)))
                    {
                        var arrayVersions = System.Enum.GetNames(typeof(ValvoNia.Cad.Tekla.TeklaVersion));

                        for (int j = 0; j < arrayVersions.Length; j++)
                        {
                            var version = arrayVersions[j];

                            // The unknown version is never given a macro file.
                            if (version != System.Enum.GetName(typeof(ValvoNia.Cad.Tekla.TeklaVersion), TeklaVersion.TeklaUnknown))
                            {
                                // A non-empty language skips each version whose name, with every
                                // "v2" removed, equals the language without dots, unless the
                                // language is "*". For example, language "ab.c" skips a version
                                // name that reads "abc" after the removal.
                                if (string.IsNullOrEmpty(language) == false)
                                {
                                    if ((language.Replace(@".", string.Empty) == version.Replace(@"v2", string.Empty)) && (language != "*"))
                                        continue;
                                }

                                // The enum names are parsed back to values. The macro file name
                                // depends only on the application, so each version iteration
                                // rewrites the same file, and the last version that is not skipped
                                // decides its content.
                                CreateMacroFile((Core.Cad.Tekla.TeklaApplication)Enum.Parse(typeof(Core.Cad.Tekla.TeklaApplication), application), (Core.Cad.Tekla.TeklaVersion)Enum.Parse(typeof(Core.Cad.Tekla.TeklaVersion), version), folder);

                                result = true;
                            }
                        }

                        // Each bitmap is decoded from the embedded stream and saved to the target.
                        // An existing target is deleted before saving.
                        var assembly = System.Reflection.Assembly.GetExecutingAssembly();
                        string bitmapName;

                        bitmapName = $"ARC{application}Menu.bmp";

                        var targetfile = System.IO.Path.Combine(folder, bitmapName);

                        var stream = assembly.GetManifestResourceStream("QuavoRio.Setup.Resources." + bitmapName);

                        if (stream != null)
                        {
                            var resource = new System.Drawing.Bitmap(stream, false);

                            if (System.IO.File.Exists(targetfile) == true)
                                System.IO.File.Delete(targetfile);

                            resource.Save(targetfile);
                            resource.Dispose();
                            stream.Dispose();
                        }

                        string bitmapName2;

                        bitmapName2 = $"ARC{application}.bmp";

                        var targetfile2 = System.IO.Path.Combine(folder, bitmapName2);

                        var stream2 = assembly.GetManifestResourceStream("QuavoRio.Setup.Resources." + bitmapName2);

                        if (stream2 != null)
                        {
                            var resource2 = new System.Drawing.Bitmap(stream2, false);

                            if (System.IO.File.Exists(targetfile2) == true)
                                System.IO.File.Delete(targetfile2);

                            resource2.Save(targetfile2);
                            resource2.Dispose();
                            stream2.Dispose();
                        }

                        // Only the first pass, into the executable folder, receives the files in
                        // this block. Each per-version bitmaps folder gets just the two menu
                        // bitmaps per application.
                        if (string.IsNullOrEmpty(language) == true)
                        {
                            string bitmapName3;

                            bitmapName3 = $"ARC{application}VS.bmp";

                            var targetfile3 = System.IO.Path.Combine(folder, bitmapName3);

                            var stream3 = assembly.GetManifestResourceStream("QuavoRio.Setup.Resources." + bitmapName3);

                            if (stream3 != null)
                            {
                                var resource3 = new System.Drawing.Bitmap(stream3, false);

                                if (System.IO.File.Exists(targetfile3) == true)
                                    System.IO.File.Delete(targetfile3);

                                resource3.Save(targetfile3);
                                resource3.Dispose();
                                stream3.Dispose();
                            }

                            string vnsImage = $"ARC{application}vns.bmp";
                            string vnsImageFileName = System.IO.Path.Combine(folder, vnsImage);

                            var vnsImageStream = assembly.GetManifestResourceStream("QuavoRio.Setup.Resources." + vnsImage);

                            if (vnsImageStream != null)
                            {
                                var resource3 = new System.Drawing.Bitmap(vnsImageStream, false);

                                if (System.IO.File.Exists(vnsImageFileName) == true)
                                    System.IO.File.Delete(vnsImageFileName);

                                resource3.Save(vnsImageFileName);
                                resource3.Dispose();
                                vnsImageStream.Dispose();
                            }

                            string toolbarImage = $"ARC{application}Toolbar.bmp";
                            string toolbarImageFileName = System.IO.Path.Combine(folder, toolbarImage);

                            var toolbarImageStream = assembly.GetManifestResourceStream("QuavoRio.Setup.Resources." + toolbarImage);

                            if (toolbarImageStream != null)
                            {
                                var resource3 = new System.Drawing.Bitmap(toolbarImageStream, false);

                                if (System.IO.File.Exists(toolbarImageFileName) == true)
                                    System.IO.File.Delete(toolbarImageFileName);

                                resource3.Save(toolbarImageFileName);
                                resource3.Dispose();
                                toolbarImageStream.Dispose();
                            }

                            // The feedback-type list is fetched before the files are written, and
                            // each entry installs itself into folder after them. This block runs
                            // once per plugin application, so the files with fixed names are
                            // rewritten each time.
                            var feedbackTypes = Import4D.FeedbackTypeDef.GetList();

                            string feedbackImage = @"FeedbackType.jpg";
                            string feedbackImageFileName = System.IO.Path.Combine(folder, feedbackImage);

                            var feedbackImageStream = assembly.GetManifestResourceStream("QuavoRio.Setup.Resources." + feedbackImage);

                            if (feedbackImageStream != null)
                            {
                                var resource4 = new System.Drawing.Bitmap(feedbackImageStream, false);

                                if (System.IO.File.Exists(feedbackImageFileName) == true)
                                    System.IO.File.Delete(feedbackImageFileName);


                                resource4.Save(feedbackImageFileName);
                                resource4.Dispose();
                                feedbackImageStream.Dispose();
                            }

                            string check = @"qrcode.png";
                            string checkTo = System.IO.Path.Combine(folder, check);

                            var checkStream = assembly.GetManifestResourceStream("QuavoRio.Setup.Resources." + check);

                            if (checkStream != null)
                            {
                                var resource5 = new System.Drawing.Bitmap(checkStream, false);

                                if (System.IO.File.Exists(checkTo) == true)
                                    System.IO.File.Delete(checkTo);

                                resource5.Save(checkTo);
                                resource5.Dispose();
                                checkStream.Dispose();
                            }

                            // Text resources are copied as text: they are read in full and written
                            // to the target, replacing any existing file.
                            string noDrawingGeneration = @"DCGIFConversion.xml";
                            string noDrawingGenerationFileName = System.IO.Path.Combine(folder, noDrawingGeneration);

                            var noDrawingGenerationStream = assembly.GetManifestResourceStream("QuavoRio.Setup.Resources." + noDrawingGeneration);

                            if (noDrawingGenerationStream != null)
                            {
                                System.IO.StreamReader reader = new System.IO.StreamReader(noDrawingGenerationStream);
                                string text = reader.ReadToEnd();
                                reader.Close();
                                reader.Dispose();

                                System.IO.StreamWriter writer = new System.IO.StreamWriter(noDrawingGenerationFileName, false);
                                writer.Write(text);
                                writer.Close();
                                writer.Dispose();
                            }

                            string addAssemblyResourceMacro = @"AddAssemblyResource.cs";
                            string addAssemblyResourceMacroFileName = System.IO.Path.Combine(folder, addAssemblyResourceMacro);

                            var addAssemblyResourceMacroStream = assembly.GetManifestResourceStream("QuavoRio.Setup.Resources." + addAssemblyResourceMacro);

                            if (addAssemblyResourceMacroStream != null)
                            {
                                System.IO.StreamReader reader = new System.IO.StreamReader(addAssemblyResourceMacroStream);
                                string text = reader.ReadToEnd();
                                reader.Close();
                                reader.Dispose();

                                System.IO.StreamWriter writer = new System.IO.StreamWriter(addAssemblyResourceMacroFileName, false);
                                writer.Write(text);
                                writer.Close();
                                writer.Dispose();
                            }

                            string addLocalNumberingCutsMacro = @"AddLocalNumberingCuts.cs";
                            string addLocalNumberingCutsMacroFileName = System.IO.Path.Combine(folder, addLocalNumberingCutsMacro);

                            var addLocalNumberingCutsMacroStream = assembly.GetManifestResourceStream("QuavoRio.Setup.Resources." + addLocalNumberingCutsMacro);

                            if (addLocalNumberingCutsMacroStream != null)
                            {
                                System.IO.StreamReader reader = new System.IO.StreamReader(addLocalNumberingCutsMacroStream);
                                string text = reader.ReadToEnd();
                                reader.Close();
                                reader.Dispose();

                                System.IO.StreamWriter writer = new System.IO.StreamWriter(addLocalNumberingCutsMacroFileName, false);
                                writer.Write(text);
                                writer.Close();
                                writer.Dispose();
                            }

                            string repairMissingReferencesMacro = @"RepairMissingReferences.cs";
                            string repairMissingReferencesMacroFileName = System.IO.Path.Combine(folder, repairMissingReferencesMacro);

                            var repairMissingReferencesMacroStream = assembly.GetManifestResourceStream("QuavoRio.Setup.Resources." + repairMissingReferencesMacro);

                            if (repairMissingReferencesMacroStream != null)
                            {
                                System.IO.StreamReader reader = new System.IO.StreamReader(repairMissingReferencesMacroStream);
                                string text = reader.ReadToEnd();
                                reader.Close();
                                reader.Dispose();

                                System.IO.StreamWriter writer = new System.IO.StreamWriter(repairMissingReferencesMacroFileName, false);
                                writer.Write(text);
                                writer.Close();
                                writer.Dispose();
                            }

                            foreach (var feedbackType in feedbackTypes)
                            {
                                feedbackType.Install(folder);
                            }

                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                var message = @"Drawing Plugin Converter could not be readed due to the following error:" + Environment.NewLine + "File path:" + folder + Environment.NewLine + "Error message:" + ex.Message + Environment.NewLine + Environment.NewLine;

                if (ex.InnerException != null)
                {
                    message += @"Inner exception:" + Environment.NewLine + ex.InnerException.Message + Environment.NewLine;
                }

                // Retry calls the method again for the same folder, which starts over with the xml
                // deletion. Its return value is not used, so this call returns result as it stood
                // before the error. Abort returns false and leaves status at Abort for Run.
                status = System.Windows.Forms.MessageBox.Show(message, name, System.Windows.Forms.MessageBoxButtons.AbortRetryIgnore, System.Windows.Forms.MessageBoxIcon.Error);

                switch (status)
                {
                    case System.Windows.Forms.DialogResult.Abort:
                        return false;
                    case System.Windows.Forms.DialogResult.Retry:
                        CreateMacroFiles(folder, language);
                        break;
                    case System.Windows.Forms.DialogResult.Ignore:
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Chooses a fixed bitmap file name for each plugin application and passes the enum names
        /// to the string overload, with the executable folder as the bitmap's location.
        /// Applications outside the three plugins write nothing.
        /// </summary>
        private void CreateMacroFile(TeklaApplication application, TeklaVersion version, string folder)
        {
            var enumValue = System.Enum.GetName(typeof(ValvoNia.Cad.Tekla.TeklaApplication), application);

            // This local hides the name field and holds the version's enum name.
            string name = System.Enum.GetName(typeof(ValvoNia.Cad.Tekla.TeklaVersion), version);

            switch (application)
            {
                case TeklaApplication.Import4DPlugin:
                case TeklaApplication.SingleImportPlugin:
                case TeklaApplication.ExportPlugin:

                    {
                        string bitmapName = string.Empty;

                        switch (application)
                        {
                            case TeklaApplication.Import4DPlugin:
                                bitmapName = "ConverterMenu";
                                break;
                            case TeklaApplication.SingleImportPlugin:
                                bitmapName = "ArchicadMenu";
                                break;
                            case TeklaApplication.ExportPlugin:
                                bitmapName = "ExportToArchicadMenu";
                                break;
                        }

                        bitmapName += ".bmp";

                        this.CreateMacroFile(enumValue, name, folder, Core.Base.Variables.ExecutableFolder, bitmapName);
                    }
                    break;
            }
        }

        /// <summary>
        /// Writes ConverterSP_&lt;application&gt;.cs into folder as UTF-8 source. The generated
        /// class ExportPlugin has a static Run that opens
        /// &lt;executableFolder&gt;\&lt;bitmapName&gt; with Process.Start; it rethrows
        /// TeklaStructuresException as is and wraps any other exception. It targets the same file
        /// name as CreateMacroFile, so whichever runs later leaves its content.
        /// </summary>
        private void CreateOldMacroFile(string application, string version, string folder, string executableFolder, string bitmapName)
        {
            string file = @"ConverterSP_" + application + @".cs";

            System.IO.StreamWriter writer = null;

            // With append set to false, an existing file is overwritten.
            writer = new System.IO.StreamWriter(System.IO.Path.Combine(folder, file), false, System.Text.Encoding.UTF8);

            string folderName = System.IO.Path.Combine(executableFolder, bitmapName);

            if (writer != null)
            {
                writer.WriteLine(@"using System;");
                writer.WriteLine(@"using System.Collections.Generic;");
                writer.WriteLine(@"using Tekla.Structures.Model;");
                writer.WriteLine(@"using Tekla.Structures.Model.UI;");
                writer.WriteLine(@"namespace Syvania {");
                writer.WriteLine(@"    public class ExportPlugin {");
                writer.WriteLine(@"        public static void Run(List<InputDefinition> input) {");
                writer.WriteLine(@"            try {");
                writer.WriteLine(@"                global::System.Diagnostics.Process.Start(@""" + folderName + @""");");
                writer.WriteLine(@"            } catch (TeklaStructuresException ex) { throw ex; }");
                writer.WriteLine(@"            catch (System.Exception ex) { throw new TeklaStructuresException(""Error running YieldTekla"", ex); }");
                writer.WriteLine(@"        } }");
                writer.WriteLine(@"}");

                writer.Close();
            }

            writer = null;
        }

        /// <summary>
        /// Writes ConverterSP_&lt;application&gt;.cs into folder as UTF-8 source, replacing any
        /// existing file. The generated Run opens &lt;executableFolder&gt;\&lt;bitmapName&gt; with
        /// Process.Start and then calls QuavoRio.Setup.SetupApplication.GetMaxFromDictionary with
        /// the version name minus every "v".
        /// </summary>
        private void CreateMacroFile(string application, string version, string folder, string executableFolder, string bitmapName)
        {
            string file = @"ConverterSP_" + application + @".cs";

            System.IO.StreamWriter writer = null;

            writer = new System.IO.StreamWriter(System.IO.Path.Combine(folder, file), false, System.Text.Encoding.UTF8);

            string text = string.Empty;

            // The call is built in two pieces: this string ends inside an open verbatim literal,
            // and the line written below closes it with a quote, parenthesis and semicolon.
            // Example: version "vabc" yields int maxIndex =
            // QuavoRio.Setup.SetupApplication.GetMaxFromDictionary(@"abc");
            text += @"int maxIndex = QuavoRio.Setup.SetupApplication.GetMaxFromDictionary(@""" + version.Replace(@"v", "");

            // The path is embedded in a verbatim string literal of the generated code, so its
            // backslashes need no escaping there.
            string folderName = System.IO.Path.Combine(executableFolder, bitmapName);

            if (writer != null)
            {
                writer.WriteLine(@"using System;");
                writer.WriteLine(@"using System.Collections.Generic;");
                writer.WriteLine(@"using Tekla.Structures;");
                writer.WriteLine(@"using Tekla.Structures.Model;");
                // In the generated source, the "} }" line closes Run and the class, and the final
                // brace closes the namespace.
                writer.WriteLine(@"namespace Syvania {");
                writer.WriteLine(@"  public class ConverterPlugin {");
                writer.WriteLine(@"    public static void Run(List<InputDefinition> input) {");
                writer.WriteLine(@"            try {");
                writer.WriteLine(@"                global::System.Diagnostics.Process.Start(@""" + folderName + @""");");
                writer.WriteLine(@"                " + text + @""");");
                writer.WriteLine(@"            } catch (TeklaStructuresException ex) { throw ex; }");
                writer.WriteLine(@"            catch (System.Exception ex) { throw new TeklaStructuresException(""Error running YieldIFCConverter"", ex); }");
                writer.WriteLine(@"        } }");
                writer.WriteLine(@"}");
                writer.Close();
            }

            writer = null;
        }

        /// <summary>
        /// For each enum version except the unknown one, strips v and underscores and parses the
        /// rest as a number. When that number divided by ten is at least 17, it writes toolbar
        /// entries for the usa and internal environments. Example: a name "v170" gives 170 / 10 =
        /// 17 and qualifies, while "v165" gives 16.5 and does not. Every such name must parse once
        /// stripped; a FormatException here is not caught.
        /// </summary>
        private void CreateToolbarIcons()
        {
            var arrayVersions = System.Enum.GetNames(typeof(ValvoNia.Cad.Tekla.TeklaVersion));

            for (int j = 0; j < arrayVersions.Length; j++)
            {
                var version = arrayVersions[j];

                if (version != System.Enum.GetName(typeof(ValvoNia.Cad.Tekla.TeklaVersion), TeklaVersion.TeklaUnknown))
                {
                    if (double.Parse(version.Replace(@"v", string.Empty).Replace("_", "").Replace(@".5", ".5")) / 10d >= 17)
                    {
                        AddVersionToolbar(version, @"usa");
                        AddVersionToolbar(version, @"internal");
                    }
                }
            }
        }

        /// <summary>
        /// Finds each subkey of
        /// HKEY_CURRENT_USER\SOFTWARE\TEKLA\Structures\&lt;environment&gt;\environments whose
        /// normalised name equals the reshaped version. For each match it replaces the menu subkey
        /// with a fresh one holding fixed display values and one numbered child per plugin
        /// application.
        /// </summary>
        private void AddVersionToolbar(string version, string environment)
        {
            try
            {
                var keys = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE" + "\\TEKLA\\Structures\\" + environment + "\\environments\\", false);

                if (keys != null)
                {
                    var names = keys.GetSubKeyNames();

                    foreach (string name in names)
                    {
                        string name2;

                        // Subkey names are normalised as in SearchMacroFoldersFromRegistry but
                        // without the .SP0FP0 rule: the first four characters, the whole name if
                        // it ends with a dot, or the first four plus a dot if it ends with ".0".
                        // Names shorter than four characters are skipped.
                        if (name.Length >= 4)
                        {
                            name2 = name.Substring(0, 4);
                        }
                        else
                        {
                            continue;
                        }

                        if (name.Substring(name.Length - 1, 1) == ".")
                            name2 = name;

                        if (name.Substring(name.Length - 2, 2) == @".0")
                            name2 = name.Substring(0, 4) + ".";

                        bool isVersionValid = false;

                        if (version != System.Enum.GetName(typeof(ValvoNia.Cad.Tekla.TeklaVersion), TeklaVersion.TeklaUnknown))
                        {
                            // The version loses every v and, at three characters, gains ".0"
                            // before its last character; only an exact match counts. Example:
                            // "vabcd" becomes "abcd" and matches a subkey "abcde", whose first
                            // four characters are "abcd".
                            string version2 = version.Replace(@"v", string.Empty);

                            if (version2.Length == 3)
                                version2 = version2.Substring(0, 2) + @".0" + version2.Substring(2, 1);

                            if (version2 == name2)
                                isVersionValid = true;
                        }

                        if (isVersionValid == true)
                        {
                            // The environment key is reopened writable only for a matching subkey;
                            // an absent key returns null and is passed over.
                            var write = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE" + "\\TEKLA\\Structures\\" + environment + "\\environments\\" + name, true);

                            if (write != null)
                            {
                                var main = write.OpenSubKey(@"menu", false);

                                // An existing menu subtree is deleted first, so the values and
                                // numbered children written below are the only ones left under it.
                                if (main != null)
                                    write.DeleteSubKeyTree(@"menu");

                                var menu = write.CreateSubKey(@"menu");

                                int toolbarCount = 1;

                                // Numeric settings are stored as DWORD values and the caption as a
                                // string. The same constants are written for every matching
                                // environment.
                                menu.SetValue(@"caption", @"Import4D");
                                menu.SetValue(@"size", 42, Microsoft.Win32.RegistryValueKind.DWord);
                                menu.SetValue(@"visible", 1, Microsoft.Win32.RegistryValueKind.DWord);
                                menu.SetValue(@"enable", 1, Microsoft.Win32.RegistryValueKind.DWord);
                                menu.SetValue(@"button", 1488, Microsoft.Win32.RegistryValueKind.DWord);
                                menu.SetValue(@"position", 0, Microsoft.Win32.RegistryValueKind.DWord);
                                menu.SetValue(@"grouping", 2, Microsoft.Win32.RegistryValueKind.DWord);
                                menu.SetValue(@"fence", 2, Microsoft.Win32.RegistryValueKind.DWord);
                                menu.SetValue(@"dock", 3, Microsoft.Win32.RegistryValueKind.DWord);
                                menu.SetValue(@"globaldef", 64, Microsoft.Win32.RegistryValueKind.DWord);

                                var application = Enum.GetNames(typeof(ValvoNia.Cad.Tekla.TeklaApplication));

                                for (int i = 0; i < application.Length; i++)
                                {
                                    string application2 = application[i];

                                    if ((application2 != System.Enum.GetName(typeof(ValvoNia.Cad.Tekla.TeklaApplication), TeklaApplication.Import4DPlugin)) &&
                                        (application2 != System.Enum.GetName(typeof(ValvoNia.Cad.Tekla.TeklaApplication), TeklaApplication.SingleImportPlugin)) &&
                                        (application2 != System.Enum.GetName(typeof(ValvoNia.Cad.Tekla.TeklaApplication), TeklaApplication.ExportPlugin)))
                                        continue;

                                    // Children are named "1", "2" and so on, in the enum order of
                                    // the plugin applications. Each command is "Pane
                                    // <application>" and each image is "ARC<application>", the
                                    // same prefix as the ARC<application>.bmp files that
                                    // CreateMacroFiles saves.
                                    var toolbar = menu.CreateSubKey(toolbarCount.ToString());

                                    toolbar.SetValue(@"title", @"Import4D");
                                    toolbar.SetValue(@"command", @"Pane " + application2);
                                    toolbar.SetValue(@"image", @"ARC" + application2);
                                    toolbarCount++;
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {

                var message = @"Some registry folders could not be readed due to the following error:" + Environment.NewLine + ex.Message + Environment.NewLine;

                if (ex.InnerException != null)
                {
                    message += @"Inner exception:" + Environment.NewLine + ex.InnerException.Message + Environment.NewLine;
                }

                // Retry repeats this version and environment from the first subkey, deleting and
                // recreating menus already written. Abort and Ignore both end this call, and Abort
                // also leaves status at Abort. CreateToolbarIcons continues with its next call
                // after any answer.
                status = System.Windows.Forms.MessageBox.Show(message, name, System.Windows.Forms.MessageBoxButtons.AbortRetryIgnore, System.Windows.Forms.MessageBoxIcon.Error);

                switch (status)
                {
                    case System.Windows.Forms.DialogResult.Abort:
                        return;
                    case System.Windows.Forms.DialogResult.Retry:
                        this.AddVersionToolbar(version, environment);
                        break;
                    case System.Windows.Forms.DialogResult.Ignore:
                        break;
                }
            }
        }

        /// <summary>
        /// Uses the same version filter as CreateToolbarIcons and copies two shell bitmaps into the
        /// environment resource folder of each qualifying version.
        /// </summary>
        private void AddBitmaps()
        {
            var arrayVersions = System.Enum.GetNames(typeof(ValvoNia.Cad.Tekla.TeklaVersion));

            for (int j = 0; j < arrayVersions.Length; j++)
            {
                var version = arrayVersions[j];

                if (version != System.Enum.GetName(typeof(ValvoNia.Cad.Tekla.TeklaVersion), TeklaVersion.TeklaUnknown))
                {
                    if (double.Parse(version.Replace(@"v", string.Empty).Replace("_", "").Replace(@".5", ".5")) / 10d >= 17)
                    {
                        this.AddVersionBitmaps(version);
                    }
                }
            }
        }

        /// <summary>
        /// Looks up the environment folder that SearchMacroFoldersFromRegistry recorded for this
        /// version. When &lt;folder&gt;\resource exists, it saves the embedded shell.bmp and
        /// loading.bmp there, replacing existing files. The lookup key is the version minus v, with
        /// ".0" inserted in the three-character case, so only entries whose registry normalisation
        /// produced the same string are found.
        /// </summary>
        private void AddVersionBitmaps(string version)
        {
            try
            {
                if (version != System.Enum.GetName(typeof(ValvoNia.Cad.Tekla.TeklaVersion), TeklaVersion.TeklaUnknown))
                {
                    var version2 = version.Replace(@"v", string.Empty);

                    if (version2.Length == 3)
                        version2 = version2.Substring(0, 2) + @".0" + version2.Substring(2, 1);

                    System.Collections.Generic.Dictionary<string, string> folders = versionFolders;

                    if ((folders != null) && (folders.Count > 0))
                    {
                        // A version listed in the enum but not found in the registry, or found
                        // without an environment path, is passed over with no message.
                        if ((folders.ContainsKey(version2) == true) && (string.IsNullOrEmpty(folders[version2]) == false))
                        {
                            var resourcesFolder = System.IO.Path.Combine(folders[version2], "resource");

                            if (System.IO.Directory.Exists(resourcesFolder) == true)
                            {
                                var assembly = System.Reflection.Assembly.GetExecutingAssembly();
                                string bitmapName = "shell.bmp";

                                var targetfile = System.IO.Path.Combine(resourcesFolder, bitmapName);

                                var stream = assembly.GetManifestResourceStream("QuavoRio.Setup.Resources." + bitmapName);

                                if (stream != null)
                                {
                                    var resource = new System.Drawing.Bitmap(stream, false);

                                    if (System.IO.File.Exists(targetfile) == true)
                                        System.IO.File.Delete(targetfile);

                                    resource.Save(targetfile);
                                }

                                string bitmapName2;

                                bitmapName2 = @"loading.bmp";

                                var stream2 = assembly.GetManifestResourceStream("QuavoRio.Setup.Resources." + bitmapName2);

                                var targetfile2 = System.IO.Path.Combine(resourcesFolder, bitmapName2);

                                if (stream2 != null)
                                {
                                    var resource2 = new System.Drawing.Bitmap(stream2, false);

                                    if (System.IO.File.Exists(targetfile2) == true)
                                        System.IO.File.Delete(targetfile2);

                                    resource2.Save(targetfile2);
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {

                var message = @"Some registry folders could not be readed due to the following error:" + Environment.NewLine + ex.Message + Environment.NewLine;

                if (ex.InnerException != null)
                {
                    message += @"Inner exception:" + Environment.NewLine + ex.InnerException.Message + Environment.NewLine;
                }

                // Retry writes both bitmaps again for the same version. AddBitmaps goes on to the
                // next version after any answer.
                status = System.Windows.Forms.MessageBox.Show(message, name, System.Windows.Forms.MessageBoxButtons.AbortRetryIgnore, System.Windows.Forms.MessageBoxIcon.Error);

                switch (status)
                {
                    case System.Windows.Forms.DialogResult.Abort:
                        return;
                    case System.Windows.Forms.DialogResult.Retry:
                        AddVersionBitmaps(version);
                        break;
                    case System.Windows.Forms.DialogResult.Ignore:
                        break;
                }
            }
        }

        /// <summary>
        /// For each recorded environment folder that exists and has resource\groups\application,
        /// makes sure an ASC subfolder exists and replaces ui_group_19.inp there with the copy
        /// found beside the executable.
        /// </summary>
        private void AddApplicationGroup()
        {
            if (versionFolders != null)
            {
                if (versionFolders.Count > 0)
                {
                    foreach (var folder in versionFolders.Values)
                    {
                        if (string.IsNullOrEmpty(folder) == false)
                        {
                            if (System.IO.Directory.Exists(folder) == true)
                            {
                                try
                                {
                                    var applicationFolder = System.IO.Path.Combine(System.IO.Path.Combine(System.IO.Path.Combine(folder, @"resource"), @"groups"), @"application");

                                    if (System.IO.Directory.Exists(applicationFolder) == true)
                                    {
                                        var userFolder = System.IO.Path.Combine(applicationFolder, @"ASC");

                                        if (System.IO.Directory.Exists(userFolder) == false)
                                            System.IO.Directory.CreateDirectory(userFolder);

                                        // The old target is deleted before the source is checked,
                                        // so when the executable folder has no ui_group_19.inp,
                                        // the target ends up absent.
                                        var targetFile = System.IO.Path.Combine(userFolder, @"ui_group_19.inp");


                                        if (System.IO.File.Exists(targetFile) == true)
                                            System.IO.File.Delete(targetFile);

                                        var sourceFile = System.IO.Path.Combine(Core.Base.Variables.ExecutableFolder, @"ui_group_19.inp");

                                        if (System.IO.File.Exists(sourceFile) == true)
                                            System.IO.File.Copy(sourceFile, targetFile, true);
                                    }
                                }
                                catch (System.Exception ex)
                                {

                                    var message = @"Some registry folders could not be readed due to the following error:" + Environment.NewLine + ex.Message + Environment.NewLine;

                                    if (ex.InnerException != null)
                                    {
                                        message += @"Inner exception:" + Environment.NewLine + ex.InnerException.Message + Environment.NewLine;
                                    }

                                    // Abort returns at once and leaves later folders untouched.
                                    // Retry restarts the whole method from the first folder, after
                                    // which this loop also goes on with the next folder. Ignore
                                    // simply continues with the next folder.
                                    status = System.Windows.Forms.MessageBox.Show(message, name, System.Windows.Forms.MessageBoxButtons.AbortRetryIgnore, System.Windows.Forms.MessageBoxIcon.Error);

                                    switch (status)
                                    {
                                        case System.Windows.Forms.DialogResult.Abort:
                                            return;
                                        case System.Windows.Forms.DialogResult.Retry:
                                            this.AddApplicationGroup();
                                            break;
                                        case System.Windows.Forms.DialogResult.Ignore:
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
