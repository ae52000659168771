/*
 * Turns deformed mesh data into Eyeshot entities, checks each part against the project structure,
 * and writes a CAM file and a STEP file into a folder. PrepareMesh fills _progressiveItemIdDic,
 * _partStillExists and _partsIdDic from _deformedDic. CreateStructure then recreates the
 * function-type and error dictionaries and has AddMesh record at most one input error per part id
 * before the remaining structure steps run. ExportCam3D builds a new _cCamExportPart through a
 * fixed sequence of generation calls and writes its text in one go. ExportStp only converts when
 * that object exists, so it depends on ExportCam3D having run first, and failures inside both
 * export try blocks are logged rather than rethrown.
 */
namespace Jalvavel.Interfaces.Plm.Telsazo.Girder.Cam
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Tools;
    using ValvoNia.Cad.Cam;
    using ValvoNia.Cad.Cam3D;
    using ValvoNia.Cad.Cam3D.BaseData;
    using ValvoNia.Cad.Cam3D.ProjectStructure;
    using Jalvavel.Graphics;
    using Jalvavel.Graphics.GraphicsData;
    using Jalvavel.Graphics.Step;
    using Jalvavel.Processes.Base.Link;
    using devDept.Eyeshot.Entities;
    using EyeshotHelper = ValvoNia.Cad.Graphics.EyeshotHelper;

    public partial class Export : IProjectExport
    {
        /// <summary>
        /// Returns true whenever _deformedDic has entries, even if no key yields a mesh. Keys that fail
        /// conversion are kept in _progressiveItemIdDic with a null value.
        /// </summary>
        private bool PrepareMesh()
        {
            Log.WriteLog(LogEventType.Trace, "Inizio...", "PrepareMesh", "");

            // A null or empty _deformedDic returns false and leaves every dictionary untouched.
            if (this._deformedDic != null && this._deformedDic.Count > 0)
            {
                // _progressiveItemIdDic is rebuilt on every call, but _partStillExists and _partsIdDic are not cleared. Their entries are
                // only added when missing, so values from an earlier call remain.
                this._progressiveItemIdDic = new Dictionary<int, Entity>();

                foreach (var key in this._deformedDic.Keys)
                {
                    // Application.DoEvents processes pending Windows messages for each key, so the
                    // UI stays responsive during a long conversion; it also lets other UI event
                    // handlers run in the middle of this loop.
                    Application.DoEvents();

                    // Each key gets a null placeholder before any check, so every key of
                    // _deformedDic appears in _progressiveItemIdDic after the call, null unless a
                    // mesh was built.
                    if (!this._progressiveItemIdDic.ContainsKey(key))
                    {
                        this._progressiveItemIdDic.Add(key, null);
                    }

                    // New keys start as false, and a key that is never seen as Deformed stays
                    // false.
                    if (!this._partStillExists.ContainsKey(key))
                    {
                        this._partStillExists.Add(key, false);
                    }

                    Log.WriteLog(LogEventType.Trace, "Convert key=", "PrepareMesh", key.ToString());

                    MeshData meshData = this._deformedDic[key];

                    // A null anywhere among the data, its vertices, triangles, element data or
                    // item data drops out of this chain to the 'mesh empty' trace below, leaving
                    // the placeholder null.
                    if (meshData != null)
                    {
                        if (meshData.Vertices != null)
                        {
                            if (meshData.Triangles != null)
                            {
                                if (meshData.ElementData != null)
                                {
                                    if (meshData.ItemData != null)
                                    {
                                        // _partStillExists only ever changes from false to true here. A key
                                        // that was marked Final earlier is never marked false
                                        // again.
                                        if (this._deformedDic[key].ItemData.Deformation == DeformationState.Deformed)
                                        {
                                            this._partStillExists[key] = true;
                                        }

                                        // GetMesh is only reached with all five parts of the mesh
                                        // data present, and its result replaces the null
                                        // placeholder.
                                        this._progressiveItemIdDic[key] = EyeshotHelper.GetMesh(meshData);

                                        if (this._progressiveItemIdDic[key] != null)
                                        {
                                            this._progressiveItemIdDic[key].Regen(0.1);
                                            // Storing the key in EntityData lets the entity be
                                            // traced back to its _deformedDic key; AddMesh reports
                                            // NoEntityData for an entity whose EntityData is null.
                                            this._progressiveItemIdDic[key].EntityData = key;

                                            Log.WriteLog(LogEventType.Trace, "Mesh key=", "PrepareMesh",
                                                key + " - " + meshData.ItemData.Id + " - " +
                                                this._cam3D.ProjectStructure.Parts.GetItemById(meshData.ItemData.Id).Name);

                                            // _partsIdDic maps the mesh key to the part Id. AddMesh leaves
                                            // a key without a _partsIdDic entry at PartErrorType.None and
                                            // checks nothing else for it.
                                            if (!this._partsIdDic.ContainsKey(key))
                                            {
                                                this._partsIdDic.Add(key, meshData.ItemData.Id);
                                            }

                                            // The continue skips the 'mesh empty' trace, which is
                                            // only meant for keys whose data was incomplete.
                                            continue;
                                        }

                                        Log.WriteLog(LogEventType.Trace, "pMesh is nothing da key=", "PrepareMesh",
                                            key.ToString());

                                        // The mesh data was complete but GetMesh returned null.
                                        // The entry in _progressiveItemIdDic stays null, so AddMesh later marks this
                                        // key NoMesh.
                                        continue;
                                    }
                                }
                            }
                        }
                    }

                    // Reached only when one of the nested null checks failed for this key.
                    Log.WriteLog(LogEventType.Trace, "mesh empty or nothing=", "PrepareMesh", key.ToString());
                }

                return true;
            }

            return false;
        }

        private bool CreateStructure()
        {
            Log.WriteLog(LogEventType.Trace, "Inizio...", "CreateStructure", "");

            // The same condition guards AddMesh, so when it is false nothing is recreated and
            // false is returned.
            if (this._cam3D != null && this._partIdBradavan != null && this._partIdBradavan.Count > 0)
            {
                // _partFunctionTypeDic and _inputErrorDic are recreated here, so every key in _partIdBradavan starts again at Undefined
                // and None when AddMesh adds it.
                this._partFunctionTypeDic = new Dictionary<int, PartFunctionType>();
                this._inputErrorDic = new Dictionary<int, PartErrorType>();

                Application.DoEvents();

                // AddMesh creates the _partFunctionTypeDic and _inputErrorDic entries for each key in _partIdBradavan and records the
                // first error it finds. The steps after it run on those dictionaries.
                this.AddMesh();
                this.AssignPartFunctions();

                // DoEvents between the stages keeps the UI responsive while the structure is
                // built.
                Application.DoEvents();

                this.ValidateParts();
                this.SortParts();

                Application.DoEvents();

                return true;
            }

            return false;
        }

        private void ExportCam3D(string fullPath)
        {
            Log.WriteLog(LogEventType.Trace, "Inizio! fullPath", "ExportCam3D", "");

            // The argument check sits outside the try block, so this exception reaches the caller,
            // while every exception inside the try is only logged.
            if (string.IsNullOrEmpty(fullPath))
            {
                throw new ArgumentException("Il percorso del folder per l'export non esiste.");
            }

            StreamWriter streamWriter = null;

            try
            {
                string path = null;
                // Only the first assembly of the project structure is exported. Without _cam3D, an
                // assembly or its project, a warning is logged and no file is created.
                Assembly assembly = this._cam3D != null ? this._cam3D.ProjectStructure.Assemblies.GetFirst() : null;
                Project project = assembly != null ? assembly.GetProject() : null;

                if (assembly != null && project != null)
                {
                    string fn = StringFunctions.ReplaceInvalidFileChars(assembly.Name);

                    // Project name, CCam.Extension and the cleaned assembly name are joined and
                    // upper-cased together, and CCam.ExtensionFile is appended unchanged; for
                    // project Hall and assembly Roof the stem is HALL, then the upper-cased
                    // Extension, then ROOF.
                    path = Path.Combine(fullPath, (project.Name + CCam.Extension + fn).ToUpper() + CCam.ExtensionFile);

                    Log.WriteLog(LogEventType.Trace, "file name=", "ExportCam3D", path);

                    // Passing append false overwrites any existing file, and the text is written
                    // in code page 1252 (Windows Latin-1).
                    streamWriter = new StreamWriter(path, false, System.Text.Encoding.GetEncoding(1252));

                    // _cCamExportPart is replaced on every export. ExportStp only runs its conversion when _cCamExportPart
                    // is non-null.
                    this._cCamExportPart = new CCam();
                    this._cCamExportPart.type = CamEntitee.Fic;

                    // The generation calls fill _cCamExportPart in this fixed order, header first
                    // and footer last. Nothing is written to the file until all of them and
                    // GenereContour have finished, so if one throws, the file created above stays
                    // empty while _cCamExportPart remains set.
                    this.dfGenerateHeader();
                    this.CreateAssembly();
                    this.CreateParts();
                    this.dfGenerateShapesData();
                    this.AddHoles();
                    this.AddCuts();
                    this.AddMarkings();
                    this.ComputeIntCamPath();
                    this.AddFooter();

                    this._cCamExportPart.GenereContour(false);

                    // The whole file content is written in one call from the object's text form.
                    streamWriter.Write(this._cCamExportPart.ToString());

                    Log.WriteLog(LogEventType.Trace, "Fine!", "ExportCam3D", "");
                }
                else
                {
                    Log.WriteLog(LogEventType.Warning, "Nessun oggetto CreateAssembly.", "ExportCam3D", "");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "Error", "ExportCam3D", false);
            }
            finally
            {
                // Flush and Close run whether or not an exception occurred, so the file handle is
                // released after a failed export too.
                if (streamWriter != null)
                {
                    streamWriter.Flush();
                    streamWriter.Close();
                    streamWriter = null;
                }
            }
        }

        private void ExportStp(string fullPath)
        {
            Log.WriteLog(LogEventType.Trace, "Inizio! fullPath", "ExportStp", "");

            if (string.IsNullOrEmpty(fullPath))
            {
                throw new ArgumentException("Il percorso del folder per l'export non esiste.");
            }

            AssemblyStepConverter converter = null;

            try
            {
                string path = null;
                Assembly assembly = this._cam3D != null ? this._cam3D.ProjectStructure.Assemblies.GetFirst() : null;
                Project project = assembly != null ? assembly.GetProject() : null;

                if (assembly != null && project != null)
                {
                    string fn = StringFunctions.ReplaceInvalidFileChars(assembly.Name);

                    // The file name follows the same rule as in ExportCam3D, but with
                    // CCam.ExtensionStp and CCam.ExtensionFileStp.
                    path = Path.Combine(fullPath,
                        (project.Name + CCam.ExtensionStp + fn).ToUpper() + CCam.ExtensionFileStp);

                    Log.WriteLog(LogEventType.Trace, "file name=", "ExportStp", path);

                    if (this._cam3D != null && this._cCamExportPart != null)
                    {
                        converter = new AssemblyStepConverter(this._graphics, path);

                        // The three transformations are handed to the converter one after another,
                        // in this order, before Run.
                        converter.UpdateGlobalTransformation(this._matRootManchAss);
                        converter.UpdateGlobalTransformation(this._matAssemblyMan);
                        converter.UpdateGlobalTransformation(this._matManToPre);
                        converter.Run();

                        // Success is judged only by the file existing after Run, and in both cases
                        // the converter's own log is written.
                        if (File.Exists(path))
                        {
                            Log.WriteLog(LogEventType.Trace, "Creazione stp complete.", "ExportStp",
                                converter.Log);
                        }
                        else
                        {
                            Log.WriteLog(LogEventType.Warning, "Creazione stp non riuscita.", "ExportStp",
                                converter.Log);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "Error", "ExportStp", false);

                // When the exception came after the converter was created, its log is written as
                // well.
                if (converter != null)
                {
                    Log.WriteLog(LogEventType.Trace, "Creazione stp non riuscita.", "ExportStp", converter.Log);
                }
            }
            finally
            {
                if (converter != null)
                {
                    // Dispose runs after both success and failure.
                    converter.Dispose();
                    converter = null;
                }
            }
        }

        private void AddMesh()
        {
            Log.WriteLog(LogEventType.Trace, "Inizio...", "AddMesh", "");

            // _partFunctionTypeDic and _inputErrorDic must already exist, and CreateStructure
            // creates them just before calling this.
            if (this._cam3D != null && this._partIdBradavan != null && this._partIdBradavan.Count > 0)
            {
                foreach (var key in this._partIdBradavan)
                {
                    // Entries are only added when missing, so a value already set for a key is
                    // left as it is.
                    if (!this._partFunctionTypeDic.ContainsKey(key))
                    {
                        this._partFunctionTypeDic.Add(key, PartFunctionType.Undefined);
                    }

                    if (!this._inputErrorDic.ContainsKey(key))
                    {
                        this._inputErrorDic.Add(key, PartErrorType.None);
                    }

                    // Each check below runs only while no error has been recorded, so _inputErrorDic keeps
                    // the first error found. The order is part not found, no profile, invalid
                    // profile type, no mesh, invalid mesh, then no entity data.
                    if (this._inputErrorDic[key] == PartErrorType.None)
                    {
                        if (this._partsIdDic.ContainsKey(key))
                        {
                            // The part is looked up through the Id that PrepareMesh stored for
                            // this key, not by the key itself.
                            Part part = this._cam3D.ProjectStructure.Parts.GetItemById(this._partsIdDic[key]);

                            if (part == null)
                            {
                                this._inputErrorDic[key] = PartErrorType.Cam3DNotFound;
                            }

                            if (this._inputErrorDic[key] == PartErrorType.None)
                            {
                                Profile profile = part.GetProfile();

                                if (profile == null)
                                {
                                    this._inputErrorDic[key] = PartErrorType.NoProfile;
                                }

                                if (this._inputErrorDic[key] == PartErrorType.None)
                                {
                                    if (profile.Type != SectionType.I && profile.Type != SectionType.Channel)
                                    {
                                        this._inputErrorDic[key] = PartErrorType.InvalidProfileType;
                                    }

                                    if (this._inputErrorDic[key] == PartErrorType.None)
                                    {
                                        // A key missing from _progressiveItemIdDic and a key whose
                                        // entry is null both count as NoMesh.
                                        if (!this._progressiveItemIdDic.ContainsKey(key) ||
                                            this._progressiveItemIdDic.ContainsKey(key) && this._progressiveItemIdDic[key] == null)
                                        {
                                            this._inputErrorDic[key] = PartErrorType.NoMesh;
                                        }

                                        if (this._inputErrorDic[key] == PartErrorType.None)
                                        {
                                            // An entity that is not an Eyeshot Mesh gives null
                                            // here, which skips the vertex and triangle test and
                                            // goes straight to the EntityData check.
                                            devDept.Eyeshot.Entities.Mesh mesh = this._progressiveItemIdDic[key] as devDept.Eyeshot.Entities.Mesh;

                                            // Null or zero-length vertex or triangle arrays make
                                            // the mesh invalid; for example, a mesh with vertices
                                            // but an empty triangle array gets InvalidMesh.
                                            if (mesh != null &&
                                                (mesh.Vertices == null || mesh.Vertices.Length == 0 ||
                                                 mesh.Triangles == null || mesh.Triangles.Length == 0))
                                            {
                                                this._inputErrorDic[key] = PartErrorType.InvalidMesh;
                                            }

                                            if (this._inputErrorDic[key] == PartErrorType.None)
                                            {
                                                if (this._progressiveItemIdDic[key].EntityData == null)
                                                {
                                                    this._inputErrorDic[key] = PartErrorType.NoEntityData;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // The result is logged for every key in _partIdBradavan, including keys that passed all
                    // checks with None.
                    Log.WriteLog(LogEventType.Trace, "pPartErrorType(nMeshPartId)=", "AddMesh",
                        this._inputErrorDic[key].ToString());
                }
            }
        }
    }
}
