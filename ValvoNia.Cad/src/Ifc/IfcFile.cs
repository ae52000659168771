/*
 * Wraps one IFC file for the CAD layer: it keeps the file path, an xBim model built from that
 * file, and a text log of codes and errors gathered while reading and checking. Read builds the
 * model by converting the IFC file into an .xbim database next to it, after deleting any earlier
 * .xbim and .wexbim files there, and then opens a transaction on the model. Dispose closes the
 * model and deletes those same side files. CheckFile runs optional schema validation, then a
 * schema-version test and a profile test that compares the requested OptionProfile with one
 * detected from the header text. CheckCadVersionFile parses version numbers out of header strings
 * to reject files from older exporting programs, and ConvertToCam3D hands IFC2X3 models to
 * IfcConverter.
 */
using Xbim.Ifc2x3;
using Xbim.IO;
namespace ValvoNia.Cad.Ifc
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using ValvoNia.Cad.Cam3D;
    using ValvoNia.Cad.Ifc.Ifc2x3;
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;

    /// <summary>
    /// Archivo de formato IFC.
    /// </summary>
    public class IfcFile : IIfcFile
    {
        /// <summary>
        /// Full path given at construction, kept as given; it is an empty string when the
        /// parameterless constructor is used, and it is the base from which Read and Dispose derive
        /// the .xbim and .wexbim paths.
        /// </summary>
        private string fileName;
        /// <summary>
        /// Stays null until Read runs; Read replaces it with a new instance on each call, and
        /// Dispose resets it to null.
        /// </summary>
        private XbimModel model;
        /// <summary>
        /// Read clears it, while Close, CheckFile, CheckVersionFile and AppendLog add to it, so it
        /// holds codes and exception texts from the latest read plus any checks run after it.
        /// </summary>
        private string log;

        /// <summary>
        /// Modelo xBim.
        /// </summary>
        public XbimModel Model => this.model;

        /// <summary>
        /// Log de la lectura del archivo.
        /// </summary>
        public string Log => this.log;

        /// <summary>
        /// Versión del IFC.
        /// </summary>
        public IfcVersion Version
        {
            // The schema version text from the header is parsed as an IfcVersion member name; for
            // example a header value of IFC2X3 yields IfcVersion.IFC2X3.
            get
            {
                if (this.model != null && this.model.Header != null && !string.IsNullOrEmpty(this.model.Header.SchemaVersion))
                {
                    string version = this.model.Header.SchemaVersion;
                    try
                    {
                        // Enum.Parse matches member names with case sensitivity and also accepts
                        // numeric strings, so a text that fits neither throws, and the empty catch
                        // turns that into Unknown.
                        return (IfcVersion)Enum.Parse(typeof(IfcVersion), version);
                    }
                    catch
                    {
                    }
                }

                // Reached with no model, no header, an empty schema version or an unparseable one.
                return IfcVersion.Unknown;
            }
        }

        /// <summary>
        /// Tipo de archivo.
        /// </summary>
        public CadFileType FileType => CadFileType.IFC;

        /// <summary>
        /// Si el archivo está cargado.
        /// </summary>
        public bool IsLoaded => this.model != null;

        /// <summary>
        /// Si el archivo es válido.
        /// </summary>
        public bool IsValid
        {
            get
            {
                // Once a model object exists the file counts as valid without touching the disk.
                if (this.IsLoaded)
                {
                    return true;
                }

                // Before loading, validity only means that a non-empty path names an existing
                // file.
                return !string.IsNullOrEmpty(this.fileName) && File.Exists(this.fileName);
            }
        }

        /// <summary>
        /// Nombre del archivo sin ruta.
        /// </summary>
        public string FileName
        {
            get
            {
                // Returns only the last path segment, for example plant.ifc for a full path ending
                // in that name, and null when no path was set.
                if (!string.IsNullOrEmpty(this.fileName))
                {
                    return Path.GetFileName(this.fileName);
                }

                return null;
            }
        }

        /// <summary>
        /// Ruta + nombre del archivo.
        /// </summary>
        public string FilePath => this.fileName;

        /// <summary>
        /// Contenido del archivo como string.
        /// </summary>
        public string FileContent => string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="IfcFile"/> class.
        /// </summary>
        public IfcFile()
        {
            // A new instance starts unloaded, with no model, so IsLoaded is false until Read runs.
            this.fileName = string.Empty;
            this.model = null;
            this.log = string.Empty;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IfcFile"/> class.
        /// </summary>
        /// <param name="fileName">Nombre del archivo.</param>
        public IfcFile(string fileName)
            : this()
        {
            this.fileName = fileName;
        }

        /// <summary>
        ///  Initializes a new instance of the <see cref="IfcFile"/> class.
        /// </summary>
        /// <param name="clone">Archivo a clonar.</param>
        public IfcFile(IfcFile clone)
            : this()
        {
            // Only the path is copied; the clone has no model and no log, so it must be read again
            // before use.
            if (!string.IsNullOrEmpty(clone.FilePath))
            {
                this.fileName = (string)clone.FilePath.Clone();
            }
        }

        /// <summary>
        /// Indica si el archivo ofrece convertidores para ser cargado en VisorCAD.
        /// </summary>
        /// <returns>True si lo ofrece, false en caso contrario.</returns>
        public virtual bool IsConverter()
        {
            // Always true here; derived types may override it.
            return true;
        }

        /// <summary>
        /// Abre el archivo indicado por el FileName.
        /// </summary>
        /// <returns>True o False.</returns>
        public bool Read()
        {
            ValvoNia.Base.Log.WriteLog(LogEventType.Debug, "Ifc-Read", "IfcFile.Read", "In");
            bool success = false;
            try
            {
                // With no model and no existing file the whole body is skipped and Read returns
                // false without adding to the log.
                if (this.IsValid)
                {
                    // A second Read first closes and disposes the previous model so its database
                    // is released before a new one is built over the same .xbim path.
                    if (this.model != null)
                    {
                        this.Close();
                        this.model.Dispose();
                        this.model = null;
                    }

                    // The model is created before the write-access test, so if that test or the
                    // conversion fails the field stays non-null and IsLoaded then reports true.
                    this.model = new XbimModel();
                    // Each read starts a fresh log, so messages from earlier reads or checks are
                    // lost.
                    this.log = string.Empty;
                    string ifcfilename = (string)this.fileName.Clone();
                    // Both side files sit beside the IFC file with the extension swapped, for
                    // example plant.ifc gives plant.xbim and plant.wexbim.
                    string xbimFilename = Path.ChangeExtension(ifcfilename, ".xbim");
                    string wexbimFilename = Path.ChangeExtension(ifcfilename, ".wexbim");
                    ValvoNia.Base.Log.WriteLog(LogEventType.Debug, "IfcFile.Read(ifc)", "IfcFile.Read", ifcfilename);
                    ValvoNia.Base.Log.WriteLog(LogEventType.Debug, "IfcFile.Read(xBim)", "IfcFile.Read", xbimFilename);
                    // The conversion writes into the IFC file's directory, so without write access
                    // Read records SP0014 with that directory and returns false.
                    if (!ValvoNia.Base.Directory.HasWriteAccess(Path.GetDirectoryName(ifcfilename)))
                    {
                        this.log = this.log + "SP0014" + Path.GetDirectoryName(ifcfilename) + ".ifc" + Environment.NewLine;
                        ValvoNia.Base.Log.WriteLog(LogEventType.Trace, "IfcFile.Read(noFILE)", "IfcFile.Read", Path.GetDirectoryName(ifcfilename));
                    }
                    else
                    {
                        // Stale side files from an earlier run are deleted first, so CreateFrom
                        // always rebuilds the database from the current IFC content.
                        if (File.Exists(xbimFilename))
                        {
                            ValvoNia.Base.Log.WriteLog(LogEventType.Debug, "IfcFile.Read(xBim(Exists.Del))", "IfcFile.Read", xbimFilename);
                            File.Delete(xbimFilename);
                        }

                        if (File.Exists(wexbimFilename))
                        {
                            ValvoNia.Base.Log.WriteLog(LogEventType.Debug, "IfcFile.Read(wexbim(Exists.Del))", "IfcFile.Read", wexbimFilename);
                            File.Delete(wexbimFilename);
                        }

                        ValvoNia.Base.Log.WriteLog(LogEventType.Debug, "IfcFile.Read(CreateFrom)", "IfcFile.Read", string.Empty);

                        // Converts the IFC file into the .xbim database and reports progress
                        // through Model_ProgressChanged, which raises ProgressChanged; its boolean
                        // result becomes Read's return value.
                        success = this.model.CreateFrom(ifcfilename, xbimFilename, this.Model_ProgressChanged, true, false);
                        if (!success)
                        {
                            this.log += "SP0016";
                            ValvoNia.Base.Log.WriteLog(LogEventType.Debug, "SP0016", "IfcFile.Read", string.Empty);
                        }
                        else
                        {
                            if (this.model != null)
                            {
                                ValvoNia.Base.Log.WriteLog(LogEventType.Debug, "IfcFile.Read(created.BeginTransaction)", "IfcFile.Read", string.Empty);

                                // The transaction is opened only after a successful conversion.
                                this.model.BeginTransaction();
                            }

                            ValvoNia.Base.Log.WriteLog(LogEventType.Debug, "IfcFile.Read(created)", "IfcFile.Read", string.Empty);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception during the read is added to the log as type and message, and the
                // method still returns the current value of success.
                this.log = this.log + e.GetType() + ":" + e.Message + Environment.NewLine;
                ValvoNia.Base.Log.WriteLog(e, "IfcFile.Open", "IfcFile.Read", false);
            }

            ValvoNia.Base.Log.WriteLog(LogEventType.Debug, "Ifc-Read", "IfcFile.Read", "Out");

            return success;
        }

        /// <summary>
        /// Devuelve un array con las extensiones posibles.
        /// </summary>
        /// <returns>Array.</returns>
        public string[] GetExtensions()
        {
            // The four file-type helpers all delegate to CadFile, keyed by FileType, which is
            // always CadFileType.IFC here.
            return CadFile.GetExtensionForType(this.FileType);
        }

        /// <summary>
        /// Devuelve el nombre del tipo de archivo.
        /// </summary>
        /// <returns>string.</returns>
        public string GetFileTitle()
        {
            return CadFile.GetTitleForType(this.FileType);
        }

        /// <summary>
        /// Devuelve el filter de extensiones del archivo.
        /// </summary>
        /// <returns>string.</returns>
        public string GetFilter()
        {
            return CadFile.GetFilterExtensionForType(this.FileType);
        }

        /// <summary>
        /// Devuelve el string del cuadro de diálogos de apertura o salvar.
        /// </summary>
        /// <returns>string.</returns>
        public string GetFileDialogFilter()
        {
            return CadFile.GetFileDialogFilterForType(this.FileType);
        }

        /// <summary>
        /// Convierte a cam3D.
        /// </summary>
        /// <param name="options">Opciones de conversión.</param>
        /// <returns>Cam3D.</returns>
        public Cam3D ConvertToCam3D(object options = null)
        {
            // Conversion is attempted only for IFC2X3 models; any other or unknown schema version
            // returns null.
            if (this.Version == IfcVersion.IFC2X3)
            {
                // Options of any other type, or no options at all, also produce null instead of
                // throwing.
                if (options != null && options is IfcConverterOptions)
                {
                    return IfcConverter.ToCam3D(this, (IfcConverterOptions)options);
                }
            }

            return null;
        }

        /// <summary>
        /// IFC files are only read here: no IFC writer exists, so writing is not supported.
        /// </summary>
        public void Write()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// IFC files are only read here: no IFC writer exists, so writing is not supported.
        /// </summary>
        public void WriteTo(string fileName)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// There is no conversion from Cam3D to IFC.
        /// </summary>
        public ICadFile ConvertCam3D(ICam3DItem cam3D, object options = null)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// An IFC file is read from its path only: empty content gives null, any other content is
        /// not supported.
        /// </summary>
        public ICadFile GetFromString(string content)
        {
            if (!string.IsNullOrEmpty(content))
            {
                throw new NotSupportedException();
            }

            return null;
        }

        /// <summary>
        /// Clona el fichero.
        /// </summary>
        /// <returns>Fichero clonado.</returns>
        public object Clone()
        {
            return new IfcFile(this);
        }

        /// <summary>
        /// Libera los recursos usados.
        /// </summary>
        public void Dispose()
        {
            // Close logs its own exceptions, and this outer catch logs any others without
            // rethrowing, so Dispose never throws.
            try
            {
                this.Close();
                if (this.model != null)
                {
                    this.model.Dispose();
                }

                this.model = null;

                // Removes the .xbim and .wexbim files Read produced, using the same extension swap
                // on the stored path.
                if (!string.IsNullOrEmpty(this.fileName))
                {
                    string ifcfilename = (string)this.fileName.Clone();
                    string xbimFilename = Path.ChangeExtension(ifcfilename, ".xbim");
                    string wexbimFilename = Path.ChangeExtension(ifcfilename, ".wexbim");
                    if (File.Exists(xbimFilename))
                    {
                        File.Delete(xbimFilename);
                    }

                    if (File.Exists(wexbimFilename))
                    {
                        File.Delete(wexbimFilename);
                    }
                }
            }
            catch (Exception e)
            {
                // A failure here can leave the side files on disk.
                ValvoNia.Base.Log.WriteLog(e, "IfcFile.Dispose", "IfcFile.Dispose", false);
            }
        }

        /// <summary>
        /// Abre el fichero.
        /// </summary>
        public void Open()
        {
            // Reopens the existing database read-only; it does nothing when there is no model, no
            // database name, or the database file no longer exists.
            if (this.model != null)
            {
                if (!string.IsNullOrEmpty(this.model.DatabaseName))
                {
                    if (File.Exists(this.model.DatabaseName))
                    {
                        // Progress from this open is forwarded through IfcModel_ProgressChanged to
                        // the ProgressChanged event.
                        this.model.Open(this.model.DatabaseName, Xbim.XbimExtensions.XbimDBAccess.Read, this.IfcModel_ProgressChanged);
                    }
                }
            }
        }

        /// <summary>
        /// Cierra el fichero.
        /// </summary>
        public void Close()
        {
            try
            {
                if (this.model != null)
                {
                    // Close is called both by Read before replacing a model and by Dispose, so its
                    // failures are logged and kept in the log text instead of thrown.
                    this.model.Close();
                }
            }
            catch (Exception e)
            {
                this.log = this.log + e.GetType() + ":" + e.Message + Environment.NewLine;
                ValvoNia.Base.Log.WriteLog(e, "IfcFiles.Close", "IfcFiles.Close", false);
            }
        }

        /// <summary>
        /// Comprueba el archivo.
        /// Validita, version y supported.
        /// </summary>
        /// <param name="checkValidity">Comprueba validez.</param>
        /// <param name="profile">Profile que se quiere comprobar.</param>
        /// <param name="checks">Comprobaciones.</param>
        /// <param name="header">Header detectado en el archivo.</param>
        /// <returns>bool.</returns>
        public bool Check(bool checkValidity, OptionProfile profile, out string checks, out OptionProfile header)
        {
            // Instance form of CheckFile applied to this file.
            return CheckFile(this, checkValidity, profile, out checks, out header);
        }

        /// <summary>
        /// Returns true only when the model, its header and its IfcProject exist, the schema
        /// version text is not empty, and CheckProfile accepts the requested profile; checks
        /// receives the validation report or an exception text, and header receives the profile
        /// detected from the header.
        /// </summary>
        public static bool CheckFile(IfcFile ifcFile, bool checkValidity, OptionProfile profile, out string checks, out OptionProfile header)
        {
            bool valid = false;
            checks = string.Empty;
            header = OptionProfile.Custom;
            try
            {
                // A null file is logged as SP011 and gives false, leaving checks empty and header
                // Custom.
                if (ifcFile == null)
                {
                    ValvoNia.Base.Log.WriteLog(LogEventType.Warning, "SP011", "IfcFile.CheckFile", string.Empty);
                    valid = false;
                }
                else if (ifcFile.Model != null && ifcFile.Model.Header != null && ifcFile.Model.IfcProject != null)
                {
                    // Validation is optional, and a failure inside it is caught here, so version
                    // and profile checks still run after it.
                    try
                    {
                        if (checkValidity)
                        {
                            // The validation report is written into a memory stream and then read
                            // back as text.
                            using (MemoryStream ms = new MemoryStream())
                            {
                                using (StreamWriter sw = new StreamWriter(ms))
                                {
                                    // Validación.
                                    ifcFile.Model.Validate(sw, Xbim.XbimExtensions.ValidationFlags.Properties);
                                    // The writer buffers, so it must be flushed before the stream
                                    // is rewound, otherwise the reader would see an empty or
                                    // partial report.
                                    sw.Flush();

                                    // Rewinding to the start is needed because writing left the
                                    // stream position at its end.
                                    ms.Seek(0, SeekOrigin.Begin);

                                    using (StreamReader sr = new StreamReader(ms, System.Text.Encoding.UTF8))
                                    {
                                        // The full report text becomes the checks output.
                                        checks = sr.ReadToEnd();
                                    }
                                }
                            }   
                        }
                    }
                    catch (Exception e)
                    {
                        // The validation exception is both added to the log and returned in
                        // checks, replacing any partial report.
                        ifcFile.AppendLog(e.GetType() + "(ifc015):" + e.Message);
                        ValvoNia.Base.Log.WriteLog(e, "SP015", "IfcFile.CheckFile", false);
                        checks = e.GetType() + "(ifc015):" + e.Message;
                    }


                    // Test de versión de fichero
                    if (!ifcFile.CheckVersion(IfcVersion.Unknown))
                    {
                        // With Unknown as minimum, CheckVersion only requires the model, header,
                        // project and a non-empty schema version text, without comparing versions.
                        ValvoNia.Base.Log.WriteLog(LogEventType.Warning, "SP010", "IfcFile.CheckFile", string.Empty);
                        valid = false;
                    }
                    else if (!ifcFile.CheckProfile(profile, out header))
                    {
                        ValvoNia.Base.Log.WriteLog(LogEventType.Warning, "SP012", "IfcFile.CheckFile", header.ToString());
                        valid = false;
                    }
                    else
                    {
                        // Reached only when both the version test and the profile test pass.
                        valid = true;
                    }
                }
                else
                {
                    // A file loaded without a header or IfcProject is logged as SP009 and
                    // rejected.
                    ifcFile.AppendLog("SP009");
                    ValvoNia.Base.Log.WriteLog(LogEventType.Warning, "SP011", "IfcFile.CheckFile", string.Empty);
                    valid = false;
                }
            }
            catch (Exception e)
            {
                ifcFile.AppendLog(e.GetType() + "(ifc015):" + e.Message);
                ValvoNia.Base.Log.WriteLog(e, "SP015", "IfcFile.CheckFile", false);
                return false;
            }

            return valid;
        }

        /// <summary>
        /// Comprueba la version del archivo abierto.
        /// </summary>
        /// <param name="versionMin">Version mínima.</param>
        /// <returns>bool.</returns>
        public bool CheckVersion(IfcVersion versionMin = IfcVersion.Unknown)
        {
            // Instance form of CheckVersionFile applied to this file.
            return CheckVersionFile(this, versionMin);
        }

        /// <summary>
        /// Returns false for a null file, a missing model, header or IfcProject, an empty schema
        /// version text, or a parsed version below versionMin; otherwise true.
        /// </summary>
        public static bool CheckVersionFile(IfcFile ifcFile, IfcVersion versionMin = IfcVersion.Unknown)
        {
            if (ifcFile == null)
            {
                ValvoNia.Base.Log.WriteLog(LogEventType.Warning, "SP010", "IfcFile.CheckVersion", string.Empty);
                return false;
            }
            else if (ifcFile.Model == null || ifcFile.Model.Header == null || ifcFile.Model.IfcProject == null)
            {
                // Each failure case adds its own code to the file's log as well as to the shared
                // log.
                ifcFile.AppendLog("SP007");
                ValvoNia.Base.Log.WriteLog(LogEventType.Warning, "SPQ001", "IfcFile.CheckVersion", string.Empty);
                return false;
            }
            else if (string.IsNullOrEmpty(ifcFile.Model.Header.SchemaVersion))
            {
                // The schema version text is known to be empty here, so the logged message holds
                // only the codes.
                ifcFile.AppendLog("SPQ004:" + ifcFile.Model.Header.SchemaVersion + "-SP008");
                ValvoNia.Base.Log.WriteLog(LogEventType.Warning, "SP008", "IfcFile.CheckVersion", ifcFile.Model.Header.SchemaVersion);
                return false;
            }
            else
            {
                IfcVersion verFile = ifcFile.Version;
                // With the default Unknown no minimum applies; otherwise the parsed Version is
                // compared by enum value, so an unparseable text, which reads as Unknown, is
                // compared with that value too.
                if (versionMin != IfcVersion.Unknown && verFile < versionMin)
                {
                    ifcFile.AppendLog("SPQ004:" + ifcFile.Model.Header.SchemaVersion + "-SP008");
                    ValvoNia.Base.Log.WriteLog(LogEventType.Warning, "SP008", "IfcFile.CheckVersion", ifcFile.Model.Header.SchemaVersion);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Comprueba si el fichero fue creado con una versión soportada.
        /// </summary>
        /// <returns>bool.</returns>
        public bool CheckCadVersionFile()
        {
            // Instance form of the static check applied to this file.
            return CheckCadVersionFile(this);
        }

        /// <summary>
        /// Comprueba si el fichero fue creado con una versión soportada.
        /// </summary>
        /// <param name="ifcFile">Fichero IfcFile a comprobar.</param>
        /// <returns>bool.</returns>
        public static bool CheckCadVersionFile(IfcFile ifcFile)
        {
            //// INFO:CYPE
            if (!string.IsNullOrEmpty(ifcFile.Model.Header.FileName.PreprocessorVersion))
            {
                // Assumes a loaded model with a header; the preprocessor checks below can reject a
                // file but never accept it, so control always moves on to the originating-system
                // checks unless one of them returns false.
                if (ifcFile.Model.Header.FileName.PreprocessorVersion.ToLower().StartsWith("cype3d revision"))
                {
                    string version = string.Empty;
                    // Takes the text from index 14 on, splits it on dots and parses the first
                    // piece; a piece that is not a number is not rejected.
                    version = ifcFile.Model.Header.FileName.PreprocessorVersion.Substring(14);
                    if (!string.IsNullOrEmpty(version))
                    {
                        string[] values = version.Split('.');
                        if (values.Length > 0)
                        {
                            if (!string.IsNullOrEmpty(values[0]))
                            {
                                int ver = 0;
                                if (int.TryParse(values[0], out ver))
                                {
                                    // A first number below 16 rejects the file.
                                    if (ver < 16)
                                    {
                                        return false;
                                    }
                                }
                            }
                        }
                    }
                }

                // Same parse as the previous prefix, from the same index 14, but the threshold is
                // 21.
                if (ifcFile.Model.Header.FileName.PreprocessorVersion.ToLower().StartsWith("cype3d 20.00"))
                {
                    string version = string.Empty;
                    version = ifcFile.Model.Header.FileName.PreprocessorVersion.Substring(14);
                    if (!string.IsNullOrEmpty(version))
                    {
                        string[] values = version.Split('.');
                        if (values.Length > 0)
                        {
                            if (!string.IsNullOrEmpty(values[0]))
                            {
                                int ver = 0;
                                if (int.TryParse(values[0], out ver))
                                {
                                    if (ver < 21)
                                    {
                                        return false;
                                    }
                                }
                            }
                        }
                    }
                }

                // For this prefix the text after index 15 must have at least two dot-separated
                // pieces, and both numbers are tested on their own.
                if (ifcFile.Model.Header.FileName.PreprocessorVersion.ToLower().StartsWith("solibri ifc optimizer"))
                {
                    string version = string.Empty;
                    version = ifcFile.Model.Header.FileName.PreprocessorVersion.Substring(15);
                    if (!string.IsNullOrEmpty(version))
                    {
                        string[] values = version.Split('.');
                        // For example a major of 3 and a minor of 100 pass the first test but fail
                        // the second, because 100 is below 120, so the file is rejected.
                        if (values.Length > 1)
                        {
                            if (!string.IsNullOrEmpty(values[0]))
                            {
                                if (!string.IsNullOrEmpty(values[1]))
                                {
                                    int ver = 0;
                                    if (int.TryParse(values[0], out ver))
                                    {
                                        if (ver < 2)
                                        {
                                            return false;
                                        }
                                    }

                                    // The same variable is reused for the second piece; a piece
                                    // that does not parse leaves the earlier result in place
                                    // without rejecting.
                                    if (int.TryParse(values[1], out ver))
                                    {
                                        if (ver < 120)
                                        {
                                            return false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            //// INFO:AUTODESK
            if (!string.IsNullOrEmpty(ifcFile.Model.Header.FileName.OriginatingSystem))
            {
                // For the first originating-system prefix the text from index 7 on is split on
                // dots into a year and a month, and every path inside this branch returns.
                if (ifcFile.Model.Header.FileName.OriginatingSystem.ToLower().StartsWith("autodesk advance"))
                {
                    string version = string.Empty;
                    if (ifcFile.Model.Header.FileName.OriginatingSystem.ToLower().Length >= 7)
                    {
                        // The substring is taken from the original text, not the lowered copy used
                        // for the length test.
                        version = ifcFile.Model.Header.FileName.OriginatingSystem.Substring(7);
                        if (!string.IsNullOrEmpty(version))
                        {
                            string[] values = version.Split('.');
                            if (values.Length > 1)
                            {
                                if (!string.IsNullOrEmpty(values[0]))
                                {
                                    if (!string.IsNullOrEmpty(values[1]))
                                    {
                                        int year = 0;
                                        int month = 0;
                                        if (int.TryParse(values[0], out year))
                                        {
                                            if (int.TryParse(values[1], out month))
                                            {
                                                // For example year 2016 with month 10 is rejected,
                                                // 2016 with month 20 is accepted and 2017 with any
                                                // month is accepted.
                                                if (year < 2016 || (year == 2016 && month < 20))
                                                {
                                                    return false;
                                                }
                                                else
                                                {
                                                    return true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Reached when fewer than two pieces exist or either piece fails to parse, so
                    // such files are rejected.
                    return false;
                }

                // For the second prefix the version is the text from index 17 up to the next
                // opening parenthesis; no parenthesis, or one exactly at index 17, rejects the
                // file.
                if (ifcFile.Model.Header.FileName.OriginatingSystem.ToLower().StartsWith("autodesk revit"))
                {
                    string revitVersion = string.Empty;
                    if (ifcFile.Model.Header.FileName.OriginatingSystem.ToLower().Length >= 17)
                    {
                        // IndexOf starts its search at index 17, so a parenthesis earlier in the
                        // text is ignored.
                        int index = ifcFile.Model.Header.FileName.OriginatingSystem.IndexOf("(", 17);
                        if (index > -1)
                        {
                            if (index > 17)
                            {
                                revitVersion = ifcFile.Model.Header.FileName.OriginatingSystem.Substring(17, index - 17);
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }

                        if (!string.IsNullOrEmpty(revitVersion))
                        {
                            // The exact segments " 2017 " and " 2018 ", spaces included, are
                            // re-extracted from index 25 or 29 up to the next parenthesis; if none
                            // follows, the first segment is kept.
                            if (revitVersion == " 2017 ")
                            {
                                if (ifcFile.Model.Header.FileName.OriginatingSystem.ToLower().Length >= 25)
                                {
                                    index = ifcFile.Model.Header.FileName.OriginatingSystem.IndexOf("(", 25);
                                    if (index > -1)
                                    {
                                        if (index > 25)
                                        {
                                            revitVersion = ifcFile.Model.Header.FileName.OriginatingSystem.Substring(25, index - 25);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (revitVersion == " 2018 ")
                                {
                                    if (ifcFile.Model.Header.FileName.OriginatingSystem.ToLower().Length >= 29)
                                    {
                                        index = ifcFile.Model.Header.FileName.OriginatingSystem.IndexOf("(", 29);
                                        if (index > -1)
                                        {
                                            if (index > 29)
                                            {
                                                revitVersion = ifcFile.Model.Header.FileName.OriginatingSystem.Substring(29, index - 29);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        if (!string.IsNullOrEmpty(revitVersion))
                        {
                            // Strips the text "(Build" and underscores before the segment is split
                            // on dots.
                            revitVersion = revitVersion.Replace("(Build", string.Empty);
                            revitVersion = revitVersion.Replace("_", string.Empty);

                            // For example a segment " 2016.0 " splits into " 2016" and "0 ";
                            // int.TryParse allows surrounding spaces, so the year parses as 2016,
                            // which is not below 2016, and the file is accepted.
                            string[] values = revitVersion.Split('.');
                            if (values.Length > 1)
                            {
                                if (!string.IsNullOrEmpty(values[0]))
                                {
                                    if (!string.IsNullOrEmpty(values[1]))
                                    {
                                        int year = 0;
                                        if (int.TryParse(values[0], out year))
                                        {
                                            // Only the year is compared; the second piece must be
                                            // non-empty but is never parsed.
                                            if (year < 2016)
                                            {
                                                return false;
                                            }
                                            else
                                            {
                                                return true;
                                            }
                                        }
                                        else
                                        {
                                            return false;
                                        }
                                    }
                                }
                            }

                            // A segment with no dot, such as " 2017 ", gives one piece that is
                            // parsed as the year: 2017 is accepted.
                            if (values.Length > 0)
                            {
                                if (!string.IsNullOrEmpty(values[0]))
                                {
                                    int year = 0;
                                    if (int.TryParse(values[0], out year))
                                    {
                                        if (year < 2016)
                                        {
                                            return false;
                                        }
                                        else
                                        {
                                            return true;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Any segment that yields no parseable year rejects the file.
                    return false;
                }

                //// INFO:CYPE
                if (ifcFile.Model.Header.FileName.OriginatingSystem.ToLower().StartsWith("cype3d 20.00"))
                {
                    string version = string.Empty;
                    if (ifcFile.Model.Header.FileName.OriginatingSystem.ToLower().Length >= 18)
                    {
                        // The length test guarantees that the four characters from index 14 exist;
                        // for example if they are 17.1 the first dot piece 17 is not below 16, so
                        // the file is accepted.
                        version = ifcFile.Model.Header.FileName.OriginatingSystem.Substring(14, 4);
                        if (!string.IsNullOrEmpty(version))
                        {
                            string[] values = version.Split('.');
                            if (values.Length > 0)
                            {
                                if (!string.IsNullOrEmpty(values[0]))
                                {
                                    int ver = 0;
                                    if (int.TryParse(values[0], out ver))
                                    {
                                        if (ver < 16)
                                        {
                                            return false;
                                        }
                                        else
                                        {
                                            return true;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Too short a text or an unparseable first piece rejects the file.
                    return false;
                }
            }

            // Files whose header text matches none of the checked prefixes are accepted.
            return true;
        }

        /// <summary>
        /// Comprueba el profile del archivo.
        /// </summary>
        /// <param name="profile">Profile a comprobar.</param>
        /// <param name="header">Header detectado.</param>
        /// <returns>bool.</returns>
        public bool CheckProfile(OptionProfile profile, out OptionProfile header)
        {
            // Instance form of the static profile check applied to this file.
            return CheckProfile(this, profile, out header);
        }

        /// <summary>
        /// Comprueba el profile del archivo.
        /// </summary>
        /// <param name="ifcFile">Archivo.</param>
        /// <param name="profile">Profile a comprobar.</param>
        /// <param name="header">Header detectado.</param>
        /// <returns>bool.</returns>
        public static bool CheckProfile(IfcFile ifcFile, OptionProfile profile, out OptionProfile header)
        {
            // Custom here means that no known creating application was found in the header.
            header = OptionProfile.Custom;

            // The checks run in a fixed order and none of them stops, so when the text contains
            // several of the searched substrings the last match decides the detected profile.
            if (!string.IsNullOrEmpty(ifcFile.Model.Header.CreatingApplication))
            {
                if (ifcFile.Model.Header.CreatingApplication.ToLower().Contains("advance steel"))
                {
                    header = OptionProfile.AutodeskAdvanceSteel;
                }

                if (ifcFile.Model.Header.CreatingApplication.ToLower().Contains("tekla structures"))
                {
                    header = OptionProfile.Tekla;
                }

                if (ifcFile.Model.Header.CreatingApplication.ToLower().Contains("design data extractor sds-2") ||
                    ifcFile.Model.Header.CreatingApplication.ToLower().Contains("designdata extractor sds-2"))
                {
                    header = OptionProfile.SDS2;
                }

                if (ifcFile.Model.Header.CreatingApplication.ToLower().Contains("gatech semtools"))
                {
                    header = OptionProfile.GatechSemTool;
                }

                if (ifcFile.Model.Header.CreatingApplication.ToLower().Contains("bocad"))
                {
                    header = OptionProfile.Bocad;
                }

                if (ifcFile.Model.Header.CreatingApplication.ToLower().Contains("schuller ale ag ifc"))
                {
                    header = OptionProfile.Schuller;
                }
            }
            else
            {
                // Only when the creating application text is empty is the preprocessor text
                // searched; like CheckCadVersionFile, this assumes a loaded model with a header.
                if (ifcFile.Model.Header.FileName.PreprocessorVersion.ToLower().Contains("cype3d revision"))
                {
                    header = OptionProfile.Cype3D;
                }
            }

            // Asking for Custom accepts any file whose creating application was recognised and
            // rejects files where nothing was detected.
            if (profile == OptionProfile.Custom)
            {
                if (header != OptionProfile.Custom)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            // An exact match between the requested and detected profile is accepted here for all
            // but one profile, and for that profile the same equality test further down gives the
            // same result.
            if (profile != OptionProfile.SDS2)
            {
                if (profile == header)
                {
                    return true;
                }
            }

            // Three related requested profiles all accept the single profile detected from that
            // application's header.
            if (profile == OptionProfile.Tekla || profile == OptionProfile.Tekla20x || profile == OptionProfile.Tekla210)
            {
                if (header == OptionProfile.Tekla)
                {
                    return true;
                }
            }

            if (profile == header)
            {
                return true;
            }

            if (profile == OptionProfile.Custom)
            {
                return true;
            }
            else
            {
                // Requesting EM11 accepts any of three detected profiles, none of them EM11
                // itself.
                if (profile == OptionProfile.EM11)
                {
                    if (header == OptionProfile.Tekla || header == OptionProfile.AutodeskAdvanceSteel || header == OptionProfile.SDS2)
                    {
                        return true;
                    }
                }
            }

            // Any other pairing of requested and detected profile is rejected.
            return false;
        }

        /// <summary>
        /// Limpia el log.
        /// </summary>
        public void ClearLog()
        {
            this.log = string.Empty;
        }

        /// <summary>
        /// Agrega un mensaje al log.
        /// </summary>
        /// <param name="message">Mensaje.</param>
        public void AppendLog(string message)
        {
            // Each message is stored on its own line.
            this.log = this.log + message + Environment.NewLine;
        }

        /// <summary>
        /// Raises ProgressChanged with this file as sender, and does nothing when no handler is
        /// attached.
        /// </summary>
        private void OnProgressChanged(int prog, object data)
        {
            if (this.ProgressChanged != null)
            {
                this.ProgressChanged(this, new ProgressChangedEventArgs(prog, data));
            }
        }

        /// <summary>
        /// Progress callback passed to CreateFrom during Read.
        /// </summary>
        private void Model_ProgressChanged(int progressPercentage, object userState)
        {
            this.OnProgressChanged(progressPercentage, userState);
        }

        /// <summary>
        /// Progress callback passed to the model's Open; it forwards in the same way as the Read
        /// callback.
        /// </summary>
        private void IfcModel_ProgressChanged(int arg1, object arg2)
        {
            this.OnProgressChanged(arg1, arg2);
        }

        /// <summary>
        /// Evento de progreso de lectura del archivo.
        /// </summary>
        public event ProgressChangedEventHandler ProgressChanged;
    }
}
