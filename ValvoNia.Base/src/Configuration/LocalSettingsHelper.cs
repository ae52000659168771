/*
 * Loads and saves per-application local settings as indented UTF-8 XML in a data folder, and lets
 * plug-in assemblies found beside the executable store their own option strings in the same file.
 * Initialize should run first: it fixes the data folder and builds the plug-in service list, and
 * until then the list is null and both LoadFile and SaveFile skip the plug-in steps. LoadFile
 * deserializes the file into Variables.LocalSettings and hands each stored option string to every
 * service with a matching Key. SaveFile does the reverse, writing each service's serialized string
 * into Options before serializing the whole object. A missing or unreadable file falls back to
 * defaults through UseDefaults.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using ValvoNia.Base.Enums;

namespace ValvoNia.Base.Configuration
{
    public static class LocalSettingsHelper
    {
        /// <summary>
        /// Null means GetDataPath uses the roaming profile folder.
        /// </summary>
        private static string CustomDataPath;
        /// <summary>
        /// Null until Initialize runs; each call builds a new list, so services found earlier are
        /// dropped and their assemblies scanned again.
        /// </summary>
        private static List<ICustomLocalSettingsService> SettingsServices;

        public static void Initialize(string path = null)
        {
            CustomDataPath = path;
            SettingsServices = new List<ICustomLocalSettingsService>();

            // Any failure while listing the folder is swallowed by the outer catch, leaving the
            // service list empty.
            try
            {
                string[] files = Directory.GetFiles(Variables.ExecutableFolder, Constants.LocalSettingsPluginsFilenamePattern, SearchOption.TopDirectoryOnly, false, true);
                if (files.Length > 0)
                {
                    foreach (string file in files)
                    {
                        try
                        {
                            // A load failure or a type-loading failure in any file is logged and
                            // that file is skipped. The remaining files are still scanned.
                            System.Reflection.Assembly asm = System.Reflection.Assembly.LoadFrom(file);
                            if (asm != null)
                            {
                                Type[] types = asm.GetTypes();
                                for (int i = 0; i < types.Length; i++)
                                {
                                    Type t = types[i];

                                    // GetInterface matches by full name, so a class implementing
                                    // an identically named interface from another assembly passes
                                    // here, but the as cast below then yields null and the class
                                    // is skipped.
                                    if (t.IsClass &&
                                        t.GetInterface(typeof(ICustomLocalSettingsService).FullName) != null)
                                    {
                                        // A class without a public parameterless constructor throws
                                        // here, which also skips the rest of this file.
                                        ICustomLocalSettingsService settings = Activator.CreateInstance(t) as ICustomLocalSettingsService;
                                        if (settings != null)
                                        {
                                            SettingsServices.Add(settings);
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // The last argument passed as false is the same in every log call of
                            // this class.
                            Log.WriteLog(ex, "Error Initialize LocalSettings", "Local settings plug-in load error", false);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        public static void LoadFile(string appName = null)
        {
            // A null, empty or blank name means the current application's own settings.
            if (string.IsNullOrWhiteSpace(appName))
            {
                appName = Variables.AppName;
            }

            string settingsFile = Path.Combine(GetDataPath(), appName + Constants.LocalSettingsFilename);
            if (!File.Exists(settingsFile))
            {
                // A missing file is replaced by defaults, which are saved at once under the
                // application's own name so the next start finds a file.
                UseDefaults(appName);
                return;
            }

            StreamReader reader = null;
            try
            {
                reader = new StreamReader(settingsFile, Encoding.UTF8);
                XmlSerializer serializer = new XmlSerializer(typeof(LocalSettings));
                object obj = serializer.Deserialize(reader);
                // A result that is not a LocalSettings leaves Variables.LocalSettings as it was,
                // and the file is left untouched.
                if (obj != null && obj is LocalSettings)
                {
                    Variables.LocalSettings = (LocalSettings)obj;

                    // Keys are compared case-sensitively. Several services sharing a key each
                    // receive the same string, and options with no matching service stay in
                    // Options, so the next SaveFile writes them back.
                    if (SettingsServices?.Count > 0 && Variables.LocalSettings.Options?.Count > 0)
                    {
                        foreach (string key in Variables.LocalSettings.Options.Keys)
                        {
                            foreach (ICustomLocalSettingsService settings in SettingsServices)
                            {
                                if (settings.Key.Equals(key))
                                {
                                    settings.Deserialize(Variables.LocalSettings.Options[key]);
                                }
                            }
                        }
                    }
                }

                reader.Close();
                // Cleared so the catch below only closes a reader that is still open.
                reader = null;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "Error LoadFile LocalSettings", "Local settings load error", false);

                if (reader != null)
                {
                    reader.Close();
                    reader = null;
                }

                // Any read or parse error discards the file content and falls back to defaults.
                // Under the application's own name the file is overwritten, so a corrupt file is
                // replaced rather than kept.
                UseDefaults(appName);
            }
        }

        /// <summary>
        /// A null settings object is replaced by Variables.LocalSettings. The plug-in merge and the
        /// serialization below act on the resulting settings object.
        /// </summary>
        public static void SaveFile(LocalSettings tmpLocalSettings = null)
        {
            if (tmpLocalSettings == null)
            {
                tmpLocalSettings = Variables.LocalSettings;
            }

            StreamWriter writer = null;
            try
            {
                // The file is always named after Variables.AppName, whatever name LoadFile used.
                // Opening with append false truncates it as soon as the writer is created, before
                // any content is written.
                writer = new StreamWriter(Path.Combine(GetDataPath(), Variables.AppName + Constants.LocalSettingsFilename), false, Encoding.UTF8);

                // Serialize is called on every service, but the result of a service with a null or
                // empty Key is dropped. Entries of other keys in Options are kept as they are.
                if (SettingsServices?.Count > 0)
                {
                    foreach (ICustomLocalSettingsService settings in SettingsServices)
                    {
                        string settingsSerialized = settings.Serialize();

                        if (!string.IsNullOrEmpty(settings.Key))
                        {
                            if (tmpLocalSettings.Options.ContainsKey(settings.Key))
                            {
                                tmpLocalSettings.Options[settings.Key] = settingsSerialized;
                            }
                            else
                            {
                                tmpLocalSettings.Options.Add(settings.Key, settingsSerialized);
                            }
                        }
                    }
                }

                XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
                xmlWriterSettings.Indent = true;
                xmlWriterSettings.Encoding = Encoding.UTF8;
                // Output is indented UTF-8, the same encoding the StreamWriter uses.
                XmlWriter wr = XmlWriter.Create(writer, xmlWriterSettings);
                XmlSerializer serializer = new XmlSerializer(typeof(LocalSettings));
                serializer.Serialize(wr, tmpLocalSettings);

                writer.Close();
                writer = null;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "Error SaveFile LocalSettings", "Local settings save error", false);

                // On failure the file keeps whatever had been written before the error.
                writer?.Close();
            }
        }

        /// <summary>
        /// Puts default settings in place; under the application's own name they are also saved.
        /// </summary>
        private static void UseDefaults(string appName)
        {
            // The name check ignores case. For another application's name, defaults live only in
            // memory, so that application's file is never created or overwritten here.
            if (string.Equals(appName, Variables.AppName, StringComparison.OrdinalIgnoreCase))
            {
                CreateNewFile();
            }
            else
            {
                Variables.LocalSettings = new LocalSettings();
            }
        }

        /// <summary>
        /// Going through SaveFile means services with a key also write their current state into the
        /// new file.
        /// </summary>
        public static void CreateNewFile()
        {
            Log.WriteLog(LogEventType.Info, "Creating new local settings file", "New local settings file", "");
            Variables.LocalSettings = new LocalSettings();
            SaveFile();
        }

        public static void Register(ICustomLocalSettingsService settings)
        {
        }

        public static void Unregister(ICustomLocalSettingsService settings)
        {
        }

        /// <summary>
        /// For example, after Initialize("D:\\data") files go to that folder; after Initialize()
        /// they go to Variables.UserRoamingProfileFolder.
        /// </summary>
        private static string GetDataPath()
        {
            if (CustomDataPath == null)
            {
                return Variables.UserRoamingProfileFolder;
            }
            return CustomDataPath;
        }
    }
}
