/*
 * Wraps an import/export plug-in dll as a DllFile value and drives its configuration, import and
 * export entry points. The import and export methods follow the same path. They load the dll
 * through ImportExportDynamic, check the feature it reports against Manager authorisation and
 * unlock it, and write the XML configuration plus a few application parameters to a temporary ini
 * file with a unique name. They then call the dll with that file, read the ini back into the same
 * XmlDocument and delete the file. In a 64-bit process the dll call is wrapped in a delegate and
 * passed to a RemotingForm dialog instead of being made directly, and static factories build
 * instances from a file's version resource and optional link objects.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml;
using ValvoNia.Base;
using ValvoNia.Base.DynamicDll;
using static ValvoNia.Base.DllImport.ImportExportDll;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Ini;
using ValvoNia.UI.Remoting;
using VelviLor;
using VelviLor.ITF;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;

namespace ElnoRa.Link
{
    /// <summary>
    /// Instances do not change after construction; the constructor sets every value once and the
    /// properties only read them.
    /// </summary>
    public class DllFile : IDllFile
    {
        /// <summary>
        /// Section name passed to every dll call; SaveIniFile writes its keys under the literal
        /// "Config", which is the same string, so the dll reads them from the section it is told to
        /// use.
        /// </summary>
        public const string SectionName = "Config";
        
        /// <summary>
        /// Bare file name (GetDllFile strips the directory), used both to load the dll and as the
        /// only identity in Equals and GetHashCode.
        /// </summary>
        private string fileName;
        public string FileName { get { return fileName; } }

        private string description;
        public string Description { get { return description; } }

        private string version;
        public string Version { get { return version; } }

        /// <summary>
        /// Display text, identical to ToString: the description followed by the version in
        /// parentheses.
        /// </summary>
        public string Libelle { get { return ToString(); } }

        /// <summary>
        /// May be null, for instance for every instance built through GetDllFileInitializer or
        /// GetDllFile called without a link object.
        /// </summary>
        private ILinkObject linkObject;
        public ILinkObject LinkObject { get { return linkObject; } }

        /// <summary>
        /// FileName extended with the link identifier when the link object yields one; FileName
        /// "Import.dll" with identifier 12 gives "Import.dll.12", while a null link object or a
        /// null identifier leaves "Import.dll".
        /// </summary>
        public string FullName
        {
            get 
            {
                string name = FileName;
                if (linkObject != null)
                {
                    int? idt = LinkHelper.GetLinkIdt(linkObject);

                    if (idt != null)
                    {
                        name += "." + idt.Value.ToString();
                    }
                }
                return name;
            }
        }

        public DllFile(string fileName, string description, string version, ILinkObject linkObject)
        {
            this.fileName = fileName;
            this.description = description;
            this.version = version;
            this.linkObject = linkObject;
        }

        /// <summary>
        /// Equality compares FileName alone, so two instances for the same dll with different link
        /// objects, descriptions or versions are equal even though their FullName values differ.
        /// </summary>
        public override bool Equals(object obj)
        {
            DllFile cmp = obj as DllFile;
            return ((cmp != null) && (FileName == cmp.FileName));
        }
        public override int GetHashCode()
        {
            // GetHashCode hashes the same single field as Equals; a null FileName hashes to 0,
            // matching Equals, where two null names compare equal.
            return (FileName != null ? FileName.GetHashCode() : 0); 
        }

        public override string ToString()
        {
            // A null description or version concatenates as empty text, so description "Export"
            // with a null version yields "Export ()".
            return description + " (" + version + ")";
        }

        /// <summary>
        /// Opens the dll's own configuration screen for an import or export. The dll edits the
        /// temporary ini, and its edits are copied back into xmlDocConfig. Any dllFileType other
        /// than Import or Export throws InvalidOperationException after the ini has been written,
        /// and the finally block still removes the file.
        /// </summary>
        public void OpenConfig(XmlDocument xmlDocConfig, DllFileType dllFileType, string exportName, int cpyId)
        {
            #region Initialisation

            // A null document is replaced by an empty one, so the dll still receives an ini
            // holding only the values added by SaveIniFile; the caller never sees this document,
            // because only the local parameter is reassigned.
            if (xmlDocConfig == null)
            {
                xmlDocConfig = new XmlDocument();
            }

            // Création d'un ini temporaire, le temporaire se supprimera tout seul
            String iniFileTemp = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".ini");
            #endregion
            try
            {
                // Written before the dll is loaded so that the file exists when ConfigImport or
                // ConfigExport opens it.
                SaveIniFile(xmlDocConfig, iniFileTemp, exportName, cpyId);

                #region Appel de la dll
                // The using block disposes the loaded dll before the ini is read back below.
                using (IDynamic dll = ImportExportDynamic.Load(fileName))
                {
                    // Only the two supported types take the delegate route; any other type falls
                    // into the else branch and throws there, in 32-bit and 64-bit processes alike.
                    if (Environment.Is64BitProcess && (dllFileType == DllFileType.Import || dllFileType == DllFileType.Export))
                    {
                        // Returns 0 only to fit Func<int>; the configuration calls produce no
                        // value that is used.
                        Func<int> func = () => {
                            if (dllFileType == DllFileType.Import)
                            {
                                dll.ConfigImport(iniFileTemp, SectionName, Variables.AppName);
                            }
                            else if (dllFileType == DllFileType.Export)
                            {
                                dll.ConfigExport(iniFileTemp, SectionName);
                            }
                            return 0;
                        };

                        // The delegate goes to RemotingForm.ShowDialog inside this message instead
                        // of being called here; the dialog's return value is ignored in this
                        // method.
                        RemotingFormInvok<int> message = new RemotingFormInvok<int>(func);

                        using (RemotingForm form = new RemotingForm())
                        {
                            form.ShowDialog(message);
                        }
                        
                    }
                    else
                    {
                        if (dllFileType == DllFileType.Import)
                        {
                            dll.ConfigImport(iniFileTemp, SectionName, Variables.AppName);
                        }
                        else if (dllFileType == DllFileType.Export)
                        {
                            dll.ConfigExport(iniFileTemp, SectionName);
                        }
                        else
                        {
                            throw new System.InvalidOperationException();
                        }
                    }
                }
                #endregion

                #region Récupération des données modifiée dans l'ini

                // Reopens the file from disk so that changes made by the dll are picked up, then
                // SaveIn copies them into xmlDocConfig.
                IniFile ini = new IniFile();
                ini.Open(iniFileTemp);

                IniXmlManager.SaveIn(ini, xmlDocConfig);

                #endregion
            }
            finally
            {
                #region Suppression ini temporaire

                // Au cas ou !
                if (File.Exists(iniFileTemp))
                {
                    // An exception from this delete is not caught here and leaves the method.
                    File.Delete(iniFileTemp);
                }

                #endregion
            }
        }

        /// <summary>
        /// Runs the dll's Import entry point and returns true only when it reports a positive
        /// result. It returns false when the dll has no import entry point or the result is zero or
        /// negative. It throws DllNotFoundException when loading reports an error, and
        /// ProtectException when the feature is missing, not authorised or not unlocked.
        /// </summary>
        public bool RunImport(XmlDocument xmlDocConfig, string exportDirectory, bool auto, string exportName, int cpyId)
        {
            if (xmlDocConfig == null)
            {
                xmlDocConfig = new XmlDocument();
            }

            Log.WriteLog(LogEventType.Information, "Dll File.RunImport - Appel Import : " + FileName);

            #region Appel de la dll
            using (IDynamic dll = ImportExportDynamic.Load(FileName))
            {
                // Stays 0 unless the import call below sets it, so every path that skips the call
                // ends in a false return.
                int ret = 0;

                // A non-empty Error means the load failed; that case ends in the else branch with
                // a DllNotFoundException rather than a false return.
                if (string.IsNullOrEmpty(dll.Error))
                {
                    Log.WriteLog(LogEventType.Information, "Dll File.RunImport - Vérifie fonction import existant");
                    // A dll without an import entry point skips everything below, and the method
                    // returns false with no log of an error.
                    if (dll.IsImport)
                    {
                        #region Vérifie Fonctionnalité

                        Log.WriteLog(LogEventType.Information, "Dll File.RunImport - Recupère la fonctionnalité interne");
                        // The feature comes from the dll itself; a null answer is treated like a
                        // missing authorisation and throws ProtectException before any temporary
                        // file is created.
                        Feature feature = ITFHelper.DllFeature(dll);

                        if (feature == null)
                        {
                            Log.WriteLog(LogEventType.Error, "Dll File.RunImport - Fonctionnalité interne null, Exception");
                            throw new ProtectException();
                        }
                        else
                        {
                            Log.WriteLog(LogEventType.Information, "Dll File.RunImport - Vérifie autorisation fonctionnalité");
                            // Both checks must pass; because of the short-circuiting ||, DllUnlock
                            // is only attempted once Manager has granted the feature.
                            if (Manager.HaveAutorisation(feature) == false || ITFHelper.DllUnlock(dll, feature) == false)
                            {
                                Log.WriteLog(LogEventType.Error, "Dll File.RunImport - Pas d'autorisation, Exception");
                                throw new ProtectException();
                            }
                        }

                        #endregion

                        #region Création d'un ini temporaire, le temporaire se supprimera tout seul

                        Log.WriteLog(LogEventType.Information, "Dll File.RunImport - Création fichier .ini temporaire");
                        // A new GUID gives each call its own file in the temp folder, so two runs
                        // never write to the same ini.
                        String iniFileTemp = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".trimtmp");

                        #endregion
                        try
                        {
                            #region Crée fichier ini

                            SaveIniFile(xmlDocConfig, iniFileTemp, exportName, cpyId);

                            #endregion

                            #region Appel de la dll

                            // Same 64-bit split as in OpenConfig, but here the value obtained
                            // feeds ret and so decides the method's result.
                            if (Environment.Is64BitProcess)
                            {
                                Func<int> func = () => {
                                    // In this branch ret is taken from ShowDialog's return value,
                                    // not from this delegate directly.
                                    return dll.Import(iniFileTemp, SectionName, Variables.AppName, exportDirectory, auto);
                                };

                                var message = new RemotingFormInvok<int>(func);
                                using (RemotingForm form = new RemotingForm())
                                {
                                    ret = form.ShowDialog(message);
                                }
                                
                            }
                            else
                            {
                                // In a 32-bit process the Import result goes straight into ret.
                                ret = dll.Import(iniFileTemp, SectionName, Variables.AppName, exportDirectory, auto);
                            }

                            #endregion

                            #region Mise à jour du fichier ini

                            // Reached only if the import returned without throwing; an exception
                            // skips the copy back and goes straight to the finally block.
                            IniFile ini = new IniFile();
                            ini.Open(iniFileTemp);

                            IniXmlManager.SaveIn(ini, xmlDocConfig);

                            #endregion
                        }
                        finally
                        {
                            #region Suppression ini temporaire

                            // Au cas ou !
                            if (File.Exists(iniFileTemp))
                            {
                                // A failed delete is logged and swallowed so that it cannot
                                // replace the import's own result or exception.
                                try
                                {
                                    File.Delete(iniFileTemp);
                                }
                                catch (Exception ex)
                                {
                                    Log.WriteLog(ex);
                                }
                            }

                            #endregion
                        }

                        // With ret at 0 or below, the method falls through to return false after
                        // the dll is disposed; ret 3 returns true and ret 0 returns false.
                        if (ret > 0)
                        {
                            Log.WriteLog(LogEventType.Information, "Dll File.RunImport : Chargement réussi");
                            return true;
                        }
                    }
                }
                else
                {
                    Log.WriteLog(LogEventType.Error, "Dll File.RunImport : " + dll.Error);
                    // Built from the field fileName, the same value as FileName.
                    throw new DllNotFoundException("Dll non présente " + fileName + ": " + dll.Error + "\r\nContacter le support");
                }

                #endregion
            }

            return false;
        }

        /// <summary>
        /// Same sequence as RunImport, but it calls ImportFileName, whose result is not read. The
        /// parameter fileName hides the field: it is the file passed to the dll, while FileName and
        /// this.fileName name the dll itself.
        /// </summary>
        public bool RunImportFileName(XmlDocument xmlDocConfig, string exportDirectory, string fileName, string exportName, int cpyId)
        {
            if (xmlDocConfig == null)
            {
                xmlDocConfig = new XmlDocument();
            }

            Log.WriteLog(LogEventType.Information, "Dll File.RunImportFileName - Appel ImportFileName : " + FileName);

            #region Appel de la dll
            using (IDynamic dll = ImportExportDynamic.Load(FileName))
            {
                int ret = 0;

                if (string.IsNullOrEmpty(dll.Error))
                {
                    Log.WriteLog(LogEventType.Information, "Dll File.RunImportFileName - Vérifie fonction importFileName existant");
                    // Requires the ImportFileName entry point; a dll that offers only Import makes
                    // this method return false.
                    if (dll.IsImportFileName)
                    {
                        #region Vérifie Fonctionnalité

                        Log.WriteLog(LogEventType.Information, "Dll File.RunImportFileName - Recupère la fonctionnalité interne");
                        Feature feature = ITFHelper.DllFeature(dll);

                        if (feature == null)
                        {
                            Log.WriteLog(LogEventType.Error, "Dll File.RunImportFileName - Fonctionnalité interne null, Exception");
                            throw new ProtectException();
                        }
                        else
                        {
                            Log.WriteLog(LogEventType.Information, "Dll File.RunImportFileName - Vérifie autorisation fonctionnalité");
                            if (Manager.HaveAutorisation(feature) == false || ITFHelper.DllUnlock(dll, feature) == false)
                            {
                                Log.WriteLog(LogEventType.Error, "Dll File.RunImportFileName - Pas d'autorisation, Exception");
                                throw new ProtectException();
                            }
                        }

                        #endregion

                        #region Création d'un ini temporaire, le temporaire se supprimera tout seul

                        Log.WriteLog(LogEventType.Information, "Dll File.RunImportFileName - Création fichier .ini temporaire");
                        // Each call gets a file named from a new GUID, removed in the finally
                        // block whatever happens.
                        String iniFileTemp = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".rustmp");

                        #endregion
                        try
                        {
                            #region Crée fichier ini

                            SaveIniFile(xmlDocConfig, iniFileTemp, exportName, cpyId);

                            #endregion

                            #region Appel de la dll

                            if (Environment.Is64BitProcess)
                            {
                                Func<int> func = () => {
                                    dll.ImportFileName(iniFileTemp, SectionName, Variables.AppName, exportDirectory, fileName);
                                    // Fixed at 1 because ImportFileName's outcome is not
                                    // inspected; returning normally counts as success.
                                    return 1;
                                };

                                var message = new RemotingFormInvok<int>(func);

                                using (RemotingForm form = new RemotingForm())
                                {
                                    ret = form.ShowDialog(message);
                                }
                                
                            }
                            else
                            {
                                dll.ImportFileName(iniFileTemp, SectionName, Variables.AppName, exportDirectory, fileName);
                                // In the 32-bit branch ret is always 1, so the method returns true
                                // whenever ImportFileName does not throw.
                                ret = 1;
                            }

                            #endregion

                            #region Mise à jour du fichier ini

                            IniFile ini = new IniFile();
                            ini.Open(iniFileTemp);

                            IniXmlManager.SaveIn(ini, xmlDocConfig);

                            #endregion
                        }
                        finally
                        {
                            #region Suppression ini temporaire

                            // Au cas ou !
                            if (File.Exists(iniFileTemp))
                            {
                                try
                                {
                                    File.Delete(iniFileTemp);
                                }
                                catch (Exception ex)
                                {
                                    Log.WriteLog(ex);
                                }
                            }

                            #endregion
                        }

                        if (ret > 0)
                        {
                            Log.WriteLog(LogEventType.Information, "Dll File.RunImportFileName : Chargement réussi");
                            return true;
                        }
                    }
                }
                else
                {
                    Log.WriteLog(LogEventType.Error, "Dll File.RunImportFileName : " + dll.Error);
                    // this.fileName is required here because the parameter fileName hides the
                    // field.
                    throw new DllNotFoundException("Dll non présente " + this.fileName + ": " + dll.Error + "\r\nContacter le support");
                }

                #endregion
            }

            return false;
        }

        /// <summary>
        /// Variant of RunImportFileName that also forwards the seven values from prjName through
        /// matName, unchanged, to ImportFileNameWithBOM. Authorisation, the temporary ini handling
        /// and the copy back into xmlDocConfig are identical. Its log lines reuse the
        /// RunImportFileName label.
        /// </summary>
        public bool RunImportFileNameWithBOM(XmlDocument xmlDocConfig, string exportDirectory, string fileName, string exportName, int cpyId,
            string prjName, string dwgName, string assName, string pceName, int pceQty, string prfName, string matName)
        {
            if (xmlDocConfig == null)
            {
                xmlDocConfig = new XmlDocument();
            }

            Log.WriteLog(LogEventType.Information, "Dll File.RunImportFileName - Appel ImportFileName : " + FileName);

            #region Appel de la dll
            using (IDynamic dll = ImportExportDynamic.Load(FileName))
            {
                int ret = 0;

                if (string.IsNullOrEmpty(dll.Error))
                {
                    Log.WriteLog(LogEventType.Information, "Dll File.RunImportFileName - Vérifie fonction importFileName existant");
                    // Availability is judged by the same IsImportFileName flag that
                    // RunImportFileName uses.
                    if (dll.IsImportFileName)
                    {
                        #region Vérifie Fonctionnalité

                        Log.WriteLog(LogEventType.Information, "Dll File.RunImportFileName - Recupère la fonctionnalité interne");
                        Feature feature = ITFHelper.DllFeature(dll);

                        if (feature == null)
                        {
                            Log.WriteLog(LogEventType.Error, "Dll File.RunImportFileName - Fonctionnalité interne null, Exception");
                            throw new ProtectException();
                        }
                        else
                        {
                            Log.WriteLog(LogEventType.Information, "Dll File.RunImportFileName - Vérifie autorisation fonctionnalité");
                            if (Manager.HaveAutorisation(feature) == false || ITFHelper.DllUnlock(dll, feature) == false)
                            {
                                Log.WriteLog(LogEventType.Error, "Dll File.RunImportFileName - Pas d'autorisation, Exception");
                                throw new ProtectException();
                            }
                        }

                        #endregion

                        #region Création d'un ini temporaire, le temporaire se supprimera tout seul

                        Log.WriteLog(LogEventType.Information, "Dll File.RunImportFileName - Création fichier .ini temporaire");
                        String iniFileTemp = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".rustmp");

                        #endregion
                        try
                        {
                            #region Crée fichier ini

                            SaveIniFile(xmlDocConfig, iniFileTemp, exportName, cpyId);

                            #endregion

                            #region Appel de la dll

                            if (Environment.Is64BitProcess)
                            {
                                Func<int> func = () => {
                                    // pceQty is the only numeric value among the extra arguments
                                    // and is passed through as given.
                                    dll.ImportFileNameWithBOM(iniFileTemp, SectionName, Variables.AppName, exportDirectory, fileName,
                                        prjName, dwgName, assName, pceName, pceQty, prfName, matName);
                                    return 1;
                                };

                                var message = new RemotingFormInvok<int>(func);

                                using (RemotingForm form = new RemotingForm())
                                {
                                    ret = form.ShowDialog(message);
                                }
                                
                            }
                            else
                            {
                                dll.ImportFileNameWithBOM(iniFileTemp, SectionName, Variables.AppName, exportDirectory, fileName,
                                    prjName, dwgName, assName, pceName, pceQty, prfName, matName);
                                // As in RunImportFileName, success means only that the call
                                // returned without throwing.
                                ret = 1;
                            }

                            #endregion

                            #region Mise à jour du fichier ini

                            IniFile ini = new IniFile();
                            ini.Open(iniFileTemp);

                            IniXmlManager.SaveIn(ini, xmlDocConfig);

                            #endregion
                        }
                        finally
                        {
                            #region Suppression ini temporaire

                            // Au cas ou !
                            if (File.Exists(iniFileTemp))
                            {
                                try
                                {
                                    File.Delete(iniFileTemp);
                                }
                                catch (Exception ex)
                                {
                                    Log.WriteLog(ex);
                                }
                            }

                            #endregion
                        }

                        if (ret > 0)
                        {
                            Log.WriteLog(LogEventType.Information, "Dll File.RunImportFileName : Chargement réussi");
                            return true;
                        }
                    }
                }
                else
                {
                    Log.WriteLog(LogEventType.Error, "Dll File.RunImportFileName : " + dll.Error);
                    throw new DllNotFoundException("Dll non présente " + this.fileName + ": " + dll.Error + "\r\nContacter le support");
                }

                #endregion
            }

            return false;
        }

        /// <summary>
        /// Runs the dll's Export entry point into exportDirectory and passes it a second path made
        /// from Variables. Nothing is returned, and the Export result is not read in either branch.
        /// A dll without an export entry point leaves the method with nothing done.
        /// </summary>
        public void RunExport(XmlDocument xmlDocConfig, string exportDirectory, string exportName, int cpyId)
        {
            if (xmlDocConfig == null)
            {
                xmlDocConfig = new XmlDocument();
            }

            #region Appel de la dll
            using (IDynamic dll = ImportExportDynamic.Load(fileName))
            {
                // When IsExport is false, the method returns with xmlDocConfig unchanged and no
                // temporary file created.
                if (dll.IsExport)
                {
                    #region Vérifie Fonctionnalité

                    Feature feature = ITFHelper.DllFeature(dll);

                    if (feature == null)
                    {
                        Log.WriteLog(LogEventType.Error, "Dll File.RunExport - Fonctionnalité interne null, Exception");
                        throw new ProtectException();
                    }
                    else
                    {
                        if (Manager.HaveAutorisation(feature) == false || ITFHelper.DllUnlock(dll, feature) == false)
                        {
                            Log.WriteLog(LogEventType.Error, "Dll File.RunExport - Pas d'autorisation, Exception");
                            throw new ProtectException();
                        }
                    }

                    #endregion


                    // Création d'un ini temporaire, le temporaire se supprimera tout seul
                    String iniFileTemp = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".trimtmp");
                    // The ini is written inside the try so that the finally block removes it even
                    // if SaveIniFile or Export fails partway.
                    try
                    {
                        SaveIniFile(xmlDocConfig, iniFileTemp, exportName, cpyId);

                        #region Appel de la dll
                        if (Environment.Is64BitProcess)
                        {
                            Func<int> func = () => {
                                // The fourth argument joins Variables.TempDirectory and
                                // Variables.TempExportCamFileNameGrouped with Path.Combine.
                                return dll.Export(iniFileTemp, SectionName, exportDirectory, Path.Combine(Variables.TempDirectory, Variables.TempExportCamFileNameGrouped));
                            };

                            var message = new RemotingFormInvok<int>(func);
                            using (RemotingForm form = new RemotingForm())
                            {
                                form.ShowDialog(message);
                            }
                            
                        }
                        else
                        {
                            dll.Export(iniFileTemp, SectionName, exportDirectory, Path.Combine(Variables.TempDirectory, Variables.TempExportCamFileNameGrouped));
                        }
                        #endregion

                        #region Récupération des données modifiée dans l'ini

                        IniFile ini = new IniFile();
                        ini.Open(iniFileTemp);

                        // Copies the ini back into xmlDocConfig only after Export has returned
                        // normally.
                        IniXmlManager.SaveIn(ini, xmlDocConfig);

                        #endregion
                    }
                    finally
                    {
                        #region Suppression ini temporaire

                        // Au cas ou !
                        if (File.Exists(iniFileTemp))
                        {
                            try
                            {
                                File.Delete(iniFileTemp);
                            }
                            catch (Exception ex)
                            {
                                Log.WriteLog(ex);
                            }
                        }

                        #endregion
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Builds the ini from xmlDocConfig, adds the fixed parameters, saves the result to
        /// iniFileTemp and returns it. The callers in this class ignore the returned object and
        /// reopen the file from disk after the dll has run. exportName must not be null, because
        /// Trim is called on it.
        /// </summary>
        public static IniFile SaveIniFile(XmlDocument xmlDocConfig, String iniFileTemp, string exportName, int cpyId)
        {
            // The XML content is loaded first; the values set below are added to it after that.
            IniFile ini = IniXmlManager.Open(xmlDocConfig);

            #region Sauvegarde des variables

            // Leading and trailing spaces are removed from the export name, so " Job1 " is stored
            // as "Job1".
            ini.SetString("Config", "Wpp_NomFichier", exportName.Trim());
            // cpyId is stored as decimal text; 42 becomes "42".
            ini.SetString("Config", "Wpp_NomSociete", cpyId.ToString());
            ini.SetString("Config", "Wpp_NomProfil", Param.sBaseFolder);
            ini.SetString("Variables", "Arrondi", Param.UnitRnd.ToString());
            // Convert.ToInt32 stores the numeric value of each unit setting, and string.Format
            // only turns that integer into text.
            ini.SetString("Variables", "Unite", string.Format("{0}", Convert.ToInt32(Param.Unite)));
            ini.SetString("Variables", "UniteDefaut", string.Format("{0}", Convert.ToInt32(Param.UniteDefaut)));

            #endregion

            // Saved before returning so that the file is on disk when the dll is called.
            ini.SaveAs(iniFileTemp);

            return ini;
        }

        /// <summary>
        /// Reads the file's version resource to get the version and, when no named link object is
        /// given, the description; either description goes through Traduction.TradWord. Only the
        /// bare file name is kept. GetVersionInfo throws FileNotFoundException when filePath does
        /// not exist.
        /// </summary>
        public static DllFile GetDllFile(string filePath, ILinkObject linkObject = null)
        {
            FileVersionInfo fileInformation = FileVersionInfo.GetVersionInfo(filePath);
            string name = Path.GetFileName(filePath);
            string description = null;

            // A link object whose Name is null, empty or whitespace falls back to the file
            // description.
            if (linkObject != null && !string.IsNullOrWhiteSpace(linkObject.Name))
            {                
                description = Traduction.TradWord(linkObject.Name);
            }
            else
            {
                description = Traduction.TradWord(fileInformation.FileDescription);
            }
            // FileVersion is null when the file has no version resource, which ToString then shows
            // as "()".
            string version = fileInformation.FileVersion;

            return new DllFile(name, description, version, linkObject);
        }

        /// <summary>
        /// Adapts GetDllFile to the delegate type that LinkImportManager expects; instances built
        /// this way have no link object.
        /// </summary>
        public static LinkImportManager.DllFileInitializer GetDllFileInitializer()
        {
            LinkImportManager.DllFileInitializer dllFileInitializer = new LinkImportManager.DllFileInitializer((string dllPath) =>
            {
                return GetDllFile(dllPath);
            });

            return dllFileInitializer;
        }

        /// <summary>
        /// Produces one DllFile for the same filePath for each link type, each holding the instance
        /// that type creates. The entries therefore share FileName, and so compare equal, but can
        /// differ in description and FullName. A null or empty list gives an empty array.
        /// </summary>
        public static DllFile[] GetDllFiles(string filePath, LinkTypeObject[] linkTypeObjectList)
        {
            List<DllFile> dllFileList = new List<DllFile>();
            if (linkTypeObjectList != null && linkTypeObjectList.Length > 0)
            {
                for (int i = 0; i < linkTypeObjectList.Length; i++)
                {
                    LinkTypeObject linkTypeObject = linkTypeObjectList[i];

                    // Any exception from GetInstance or GetDllFile drops that link type without a
                    // trace; three types where the second fails yield a two-element array.
                    try
                    {
                        ILinkObject linkObject = linkTypeObject.GetInstance();
                        dllFileList.Add(GetDllFile(filePath, linkObject));
                    }
                    catch { }
                }
            }
                                
            return dllFileList.ToArray();
        }
    }
}
