/*
 * Wraps one CAD file on disk and turns it into a flat list of 3D parts for the viewer. Load picks
 * a per-format loader from the file type given to the constructor. That loader reads the file,
 * converts it into one or more Cam3D models and keeps its reader object in cadFile. Load then
 * copies every part of every model into parts and raises LoadProgressChanged at the start and on
 * success. The indexer and Count need Load to have run first, and Dispose clears the path, file
 * info and parts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using ValvoNia;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad;
using ValvoNia.Cad.Autocad;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.File;
using ValvoNia.Cad.Dstv;
using ValvoNia.Cad.Dstv.Export;
using ValvoNia.Cad.Import;
using ValvoNia.Cad.Step;
using Jalvavel.Fnc;
using Jalvavel.Viewer.Properties;
using Part = ValvoNia.Cad.Cam3D.ProjectStructure.Part;
using DstvOptions = ValvoNia.Cad.Dstv.DstvOptions;

namespace Jalvavel.Viewer
{
    // 169 declares a namespace Jalvavel.Resources, which hides the using of this part's Properties for the name Resources.
    using Resources = Jalvavel.Viewer.Properties.Resources;

    /// <summary>
    /// The file type is fixed at construction, because no member shown changes fileType afterwards,
    /// so each instance can only ever load through one format.
    /// </summary>
    public class ViewerFile : ViewerEntity, IDisposable
    {
        /// <summary>
        /// Source of Name, and set to null by Dispose.
        /// </summary>
        private FileInfo fileInfo;
        /// <summary>
        /// Holds the reader object made by the loader that ran last. Load clears it before
        /// dispatching, and each loader sets it once its reader exists.
        /// </summary>
        private ICadFile cadFile;
        private string filePath;
        private bool disposed;
        /// <summary>
        /// Null means not loaded yet, or disposed. After a successful Load it holds the parts of
        /// all converted models, in the order the models and their parts were listed.
        /// </summary>
        private List<Part> parts;
        /// <summary>
        /// This initial value never survives, because both constructors overwrite it with their
        /// type argument.
        /// </summary>
        private CadFileType fileType = CadFileType.CAM3D;

        /// <summary>
        /// Load raises this with -1 before any work and with 100 after the parts are collected, and
        /// it passes null as the text both times.
        /// </summary>
        public event ProgressChangedEventHandler LoadProgressChanged;

        /// <summary>
        /// Throws InvalidOperationException until Load has filled parts. After that, an index
        /// outside 0 to Count - 1 throws from List&lt;T&gt; itself.
        /// </summary>
        public Part this[int index]
        {
            get
            {
                if (parts == null)
                    throw new InvalidOperationException(Resources.File_HasNoParts_Exception);

                return parts[index];
            }
        }

        /// <summary>
        /// Returns 0, not an exception, when Load succeeded but the models held no parts.
        /// </summary>
        public int Count
        {
            get
            {
                if (parts == null)
                    throw new InvalidOperationException(Resources.File_HasNoParts_Exception);

                return parts.Count;
            }
        }

        public string Name
        {
            get
            {
                return fileInfo.Name;
            }
        }

        public CadFileType Type
        {
            get
            {
                return fileType;
            }
        }

        /// <summary>
        /// Returns the string as it was stored: an absolute path from the FileInfo constructor, but
        /// the caller's text, possibly relative, from the string constructor.
        /// </summary>
        public string Path
        {
            get
            {
                return filePath;
            }
        }

        public ICadFile CadFile
        {
            get
            {
                return cadFile;
            }
        }

        /// <summary>
        /// Takes filePath from FullName, so loaders always receive an absolute path here.
        /// </summary>
        public ViewerFile(CadFileType type, FileInfo fileInfo)
        {
            fileType = type;
            this.fileInfo = fileInfo;
            this.filePath = fileInfo.FullName;
            this.cadFile = null;
        }

        /// <summary>
        /// new FileInfo throws for a null, empty or malformed path, so such input fails here and
        /// not in Load. filePath keeps the caller's exact text.
        /// </summary>
        public ViewerFile(CadFileType type, string filePath)
        {
            fileType = type;
            this.fileInfo = new FileInfo(filePath);
            this.filePath = filePath;
            this.cadFile = null;
        }

        #region Public methods

        /// <summary>
        ///     Load of parts
        /// </summary>
        /// <param name="options">A parameter that influences the loading format.</param>
        public void Load(object options = null)
        {
            // Loading runs only while parts is null, so a second call does nothing and never
            // reloads. Dispose sets parts back to null, so a Load after Dispose would run again;
            // fileInfo is also null by then, and Name would throw. If a loader throws, parts is set
            // back to null, so a later call loads again, and the final 100 progress report is
            // not raised.
            if (parts == null)
            {
                // This first report is sent before parts is created, so a handler that reads Count
                // at this point still gets the exception.
                OnLoadProgressChanged(-1, null);
                // From here until the loader returns, parts is an empty list, so Count returns 0
                // during loading.
                parts = new List<Part>();
                Log.WriteLog(LogEventType.Information, Resources.File_LoadIn3D, Resources.File_LoadAndGet3D);
                // Clearing the reader first means a loader that throws before creating one leaves
                // CadFile null rather than pointing at an older reader.
                cadFile = null;
                List<Cam3D> files;
                try
                {
                    files = Load3D(options);
                }
                catch
                {
                    parts = null;
                    throw;
                }

                // Each converted model is used in turn. A null entry is skipped, and the parts of
                // the others are appended as they come, so two models of 3 and 2 parts give Count
                // 5.
                if (files != null)
                {
                    Log.WriteLog(LogEventType.Information, Resources.File_Name, Resources.File_LoadAndGet3D,
                        files.Count.ToString());
                    foreach (Cam3D file in files)
                    {
                        if (file != null)
                        {
                            foreach (Part part in file.ProjectStructure.Parts)
                            {
                                Log.WriteLog(LogEventType.Information, Resources.File_Part_Name_Loaded,
                                    Resources.File_LoadAndGet3D, part.Name);
                                parts.Add(part);
                            }
                        }
                    }
                }
                else
                {
                    Log.WriteLog(LogEventType.Error, Resources.File_No3DFile, Resources.File_LoadAndGet3D);
                }

                OnLoadProgressChanged(100, null);
            }
        }

        /// <summary>
        /// Dispose parts.
        /// </summary>
        public void Dispose()
        {
            // The disposed flag makes a second call a no-op. cadFile is not cleared here, so
            // CadFile still returns the last reader after Dispose.
            if (!disposed)
            {
                this.fileInfo = null;
                this.parts = null;
                this.filePath = null;
                this.disposed = true;
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Load 3D
        /// </summary>
        /// <param name="e">The options specific to each conversion</param>
        /// <returns>List of Cam3D object</returns>
        private List<Cam3D> Load3D(object e = null)
        {
            // Each supported CadFileType value has its own loader, and any other value throws
            // InvalidOperationException before anything is read. The loaders repeat the type check
            // themselves, so each throws the same exception if it is ever called for another type.
            switch (fileType)
            {
                case CadFileType.CAM:
                    return Load3DCAM(e);
                case CadFileType.CAM3D:
                    return Load3DCAM3D(e);
                case CadFileType.FNC:
                    return Load3DFNC(e);
                case CadFileType.DSTV:
                    return Load3DDSTV(e);
                case CadFileType.Dwg:
                    return Load3DDWG(e);
                case CadFileType.STEP:
                    return Load3DStep(e);
                case CadFileType.Autocad:
                    return Load3DDxf(e);
                default:
                    throw new InvalidOperationException(Resources.FileType_NotSuppported_Exception);
            }
        }

        private List<Cam3D> Load3DCAM(object e = null)
        {
            // When reached through Load3D this test always holds, because fileType equals CAM on
            // this path and nothing reassigns it.
            if (fileType == CadFileType.CAM)
            {
                Log.WriteLog(LogEventType.Information, Resources.CCam_Name, Resources.CadType_CAM_LoadAndGet3D);
                CCam cam = new CCam(this.filePath);
                // The reader is stored before Read, so CadFile refers to it even if reading or
                // conversion then fails.
                cadFile = cam;
                // The CAM file is read and converted before CloseFile is called. If Read or the
                // conversion throws, CloseFile is still called.
                List<Cam3D> files;
                try
                {
                    cam.Read();

                    files = CamConverter.ToCam3DList(cam);
                }
                finally
                {
                    cam.CloseFile();
                }

                // A null result from the converter becomes a FileLoadException. Load catches it
                // only to reset parts and then rethrows it. An empty list is accepted and yields
                // zero parts.
                if (files != null)
                {
                    Log.WriteLog(LogEventType.Information, Resources.File_Loaded, Resources.CadType_CAM_LoadAndGet3D,
                        Resources.Viewer_Graphic_Made);
                    return files;
                }
                else
                {
                    Log.WriteLog(LogEventType.Information, Resources.CCam_3DConversionFailed_Exception,
                         Resources.CadType_CAM_LoadAndGet3D);
                    throw new FileLoadException(Resources.CCam_3DConversionFailed_Exception);
                }
            }
            else
            {
                Log.WriteLog(LogEventType.Error, Resources.FileType_WrongConversion_Exception,
                    Resources.CadType_CAM_LoadAndGet3D, fileType.ToString());
                throw new InvalidOperationException(Resources.FileType_WrongConversion_Exception);
            }
        }

        private List<Cam3D> Load3DCAM3D(object e = null)
        {
            List<Cam3D> cam3Ds = null;
            bool opened = false;

            if (fileType == CadFileType.CAM3D)
            {
                Log.WriteLog(LogEventType.Information, Resources.File_Name, Resources.File_LoadIn3D);

                Cam3DFile sourceFile = null;

                // Open reports success through the out flag instead of throwing. cadFile is set on
                // the next line before that flag is checked, so it holds whatever Open returned
                // even on failure.
                sourceFile = Cam3DFile.Open(this.filePath, out opened);
                cadFile = sourceFile;

                cam3Ds = new List<Cam3D>();

                // Both conditions must hold: a returned object with opened false, or a null
                // object, ends in FileLoadException. The list then holds exactly one model on
                // success.
                if (opened && sourceFile != null)
                {
                    cam3Ds.Add(sourceFile.Cam3D);
                    Log.WriteLog(LogEventType.Information, Resources.File_Loaded, Resources.File_LoadIn3D,
                        Resources.Viewer_Graphic_Made);
                }
                else
                {
                    Log.WriteLog(LogEventType.Error, Resources.File_LoadFailed_Exception, Resources.File_LoadIn3D);
                    throw new FileLoadException(Resources.File_LoadFailed_Exception);
                }

                return cam3Ds;
            }

            Log.WriteLog(LogEventType.Error, Resources.FileType_WrongConversion_Exception, Resources.File_LoadIn3D,
                fileType.ToString());
            throw new InvalidOperationException(Resources.FileType_WrongConversion_Exception);
        }

        private List<Cam3D> Load3DFNC(object e = null)
        {
            List<Cam3D> cam3Ds = null;

            if (fileType == CadFileType.FNC)
            {
                Log.WriteLog(LogEventType.Information, Resources.File_Name, Resources.File_LoadIn3D);

                CFnc file = new CFnc(filePath);
                // CloseFile runs in finally whether Read or the conversion throws. Unlike the CAM
                // loader, cadFile is only set after Read has completed without an exception.
                try
                {
                    file.Read();
                    cadFile = file;

                    cam3Ds = FncConverter.ToCam3D(file);
                }
                finally
                {
                    file.CloseFile();
                }

                // This loader alone also rejects an empty result: a converter that returns zero
                // models throws FileLoadException here. The CAM and DSTV loaders would accept that
                // and finish with Count 0.
                if (cam3Ds != null && cam3Ds.Count > 0)
                {
                    Log.WriteLog(LogEventType.Information, Resources.File_Loaded, Resources.File_LoadIn3D,
                        Resources.Viewer_Graphic_Made);
                }
                else
                {
                    Log.WriteLog(LogEventType.Error, Resources.File_LoadFailed_Exception, Resources.File_LoadIn3D);
                    throw new FileLoadException(Resources.File_LoadFailed_Exception);
                }

                return cam3Ds;
            }

            Log.WriteLog(LogEventType.Error, Resources.FileType_WrongConversion_Exception, Resources.File_LoadIn3D,
                fileType.ToString());
            throw new InvalidOperationException(Resources.FileType_WrongConversion_Exception);
        }

        private List<Cam3D> Load3DDSTV(object e = null)
        {
            if (fileType == CadFileType.DSTV)
            {
                Log.WriteLog(LogEventType.Information, Resources.File_Name, Resources.File_LoadIn3D);

                // Both option values default to false. They are replaced only when the caller
                // passes a DstvOptions object, and any other object type is ignored without error.
                // The two values are copied into a new DstvOptions instead of using the caller's
                // instance.
                DstvOptions options = new DstvOptions(false, false);

                if (e != null)
                {
                    if (e is DstvOptions)
                    {
                        options = new DstvOptions(((DstvOptions)e).ScribingKo,
                            ((DstvOptions)e).TopFlangeClockwiseRadius);
                    }
                }

                DstvFile file = new DstvFile(filePath, options);

                // Read runs outside any try block, so an exception from it reaches Load before
                // cadFile is set.
                file.Read();
                cadFile = file;

                List<Cam3D> cam3Ds = DstvConverter.ToCam3D(file, true);

                if (cam3Ds != null)
                {
                    Log.WriteLog(LogEventType.Information, Resources.File_Loaded, Resources.File_LoadIn3D,
                        Resources.Viewer_Graphic_Made);

                    return cam3Ds;
                }
                else
                {
                    Log.WriteLog(LogEventType.Error, Resources.File_LoadFailed_Exception, Resources.File_LoadIn3D);
                    throw new FileLoadException(Resources.File_LoadFailed_Exception);
                }
            }
            else
            {
                Log.WriteLog(LogEventType.Error, Resources.FileType_WrongConversion_Exception,
                    Resources.File_LoadIn3D, fileType.ToString());
                throw new InvalidOperationException(Resources.FileType_WrongConversion_Exception);
            }
        }

        private List<Cam3D> Load3DDWG(object e = null)
        {
            // For this type the method always reaches the throw. No reader is created, so cadFile
            // stays null.
            if (fileType == CadFileType.Dwg)
            {
                Log.WriteLog(LogEventType.Error, Resources.NotCompatible_Exception, Resources.CadType_Dwg_LoadAndGet3D);
                throw new NotImplementedException(Resources.NotCompatible_Exception);
            }
            else
            {
                Log.WriteLog(LogEventType.Error, Resources.FileType_WrongConversion_Exception,
                    Resources.CadType_Dwg_LoadAndGet3D, this.fileType.ToString());
                throw new InvalidOperationException(Resources.FileType_WrongConversion_Exception);
            }
        }

        private List<Cam3D> Load3DStep(object e = null)
        {
            if (fileType == CadFileType.STEP)
            {
                Log.WriteLog(LogEventType.Information, Resources.CadType_Step_Name, Resources.CadType_Step_LoadAndGet3D);

                List<Cam3D> results = null;
                StepFile file = null;
                Cam3D sourceFile = null;

                // The order matters here: LoadStepDocument adds the single part and its naming
                // data to the file before StepConverter.ToCam3D is called, and cadFile is set
                // between the two steps.
                file = new StepFile(this.filePath);

                LoadStepDocument(file);

                cadFile = file;

                sourceFile = StepConverter.ToCam3D(file);

                // On success the result always holds exactly one model. A null conversion throws
                // instead of returning an empty list.
                results = new List<Cam3D>();

                if (sourceFile != null)
                {
                    results.Add(sourceFile);

                    Log.WriteLog(LogEventType.Information, Resources.File_Loaded, Resources.CadType_Step_LoadAndGet3D,
                        Resources.Viewer_Graphic_Made);
                }
                else
                {
                    Log.WriteLog(LogEventType.Error, Resources.File_LoadFailed_Exception,
                        Resources.CadType_Step_LoadAndGet3D);
                    throw new FileLoadException(Resources.File_LoadFailed_Exception);
                }

                return results;
            }
            else
            {
                Log.WriteLog(LogEventType.Error, Resources.FileType_WrongConversion_Exception,
                    Resources.CadType_Step_LoadAndGet3D, this.fileType.ToString());
                throw new InvalidOperationException(Resources.FileType_WrongConversion_Exception);
            }
        }

        private List<Cam3D> Load3DDxf(object e = null)
        {
            if (fileType == CadFileType.Autocad)
            {
                Log.WriteLog(LogEventType.Information, Resources.CadType_Dxf_Name, Resources.CadType_Dxf_LoadAndGet3D);

                List<Cam3D> results = null;
                DxfFile file = null;
                Cam3D sourceFile = null;

                // The DXF loader follows the same steps as the STEP loader: create the file,
                // register its part, store the reader, then convert. On success it returns one
                // model.
                file = new DxfFile(this.filePath);

                LoadDXFDocument(file);

                cadFile = file;

                sourceFile = DxfConverter.ToCam3D(file);

                results = new List<Cam3D>();

                if (sourceFile != null)
                {
                    results.Add(sourceFile);

                    Log.WriteLog(LogEventType.Information, Resources.File_Loaded, Resources.CadType_Dxf_LoadAndGet3D,
                        Resources.Viewer_Graphic_Made);
                }
                else
                {
                    Log.WriteLog(LogEventType.Error, Resources.File_LoadFailed_Exception,
                        Resources.CadType_Dxf_LoadAndGet3D);
                    throw new FileLoadException(Resources.File_LoadFailed_Exception);
                }

                return results;
            }
            else
            {
                Log.WriteLog(LogEventType.Error, Resources.FileType_WrongConversion_Exception,
                    Resources.CadType_Dxf_LoadAndGet3D, this.fileType.ToString());
                throw new InvalidOperationException(Resources.FileType_WrongConversion_Exception);
            }
        }

        /// <summary>
        ///     Load and represent a dxf file.
        /// </summary>
        /// <param name="file">The dxf file.</param>
        private void LoadDXFDocument(DxfFile file)
        {
            // get part
            DxfPart dxfPart = new DxfPart(file, 0.1);
            // Builds the single part for the file and its naming record, which ties the part to
            // the file's name.
            CadImportNomenclature nomenclature = null;
            file.Parts.Add(dxfPart);
            nomenclature = new CadImportNomenclature(dxfPart);
            // The chained assignment sets all three fields to the same empty string.
            nomenclature.Assembly = nomenclature.Project = nomenclature.Drawing = "";
            // The part is named after the file without folder or extension, for example beam12 for
            // a file named beam12.dxf.
            nomenclature.Part = System.IO.Path.GetFileNameWithoutExtension(file.FileName);
            nomenclature.Profile = new UnknownProfile().GetView();
            dxfPart.Nomenclature = nomenclature;
        }

        /// <summary>
        ///     Load and represent a step file.
        /// </summary>
        /// <param name="file">The step file.</param>
        private void LoadStepDocument(StepFile file)
        {
            // get part
            StepPart stepPart = new StepPart(file);

            // Same setup as LoadDXFDocument, with one difference: the profile view's name is also
            // cleared, which the DXF version leaves as UnknownProfile gives it.
            CadImportNomenclature nomenclature = null;
            file.Parts.Add(stepPart);
            nomenclature = new CadImportNomenclature(stepPart);

            nomenclature.Assembly = nomenclature.Project = nomenclature.Drawing = "";
            nomenclature.Part = System.IO.Path.GetFileNameWithoutExtension(file.FileName);
            nomenclature.Profile = new UnknownProfile().GetView();
            nomenclature.Profile.Name = "";
            stepPart.Nomenclature = nomenclature;
        }

        /// <summary>
        /// Derived classes can override this to intercept progress reports. The sender passed is
        /// always this instance.
        /// </summary>
        protected virtual void OnLoadProgressChanged(int percentage, string text)
        {
            if (LoadProgressChanged != null)
                this.LoadProgressChanged(this, new ProgressChangedEventArgs(percentage, text));
        }

        #endregion
    }
}
