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

    public partial class Export : IProjectExport
    {
        /// <summary>
        /// Returns true whenever drn has entries, even if no key yields a mesh. Keys that fail
        /// conversion are kept in drt with a null value.
        /// </summary>
        private bool PrepareMesh()
        {
            Log.WriteLog(LogEventType.Trace, "Inizio...", "PrepareMesh", "");

            if (this.drn != null && this.drn.Count > 0)
            {
                // drt is rebuilt on every call, but drx and drw are not cleared. Their entries are
                // only added when missing, so values from an earlier call remain.
                this.drt = new Dictionary<int, Entity>();

                foreach (var key in this.drn.Keys)
                {
                    // Pumps the Windows message queue so the UI stays responsive during a long
                    // conversion. Event handlers may run in the middle of this loop.
                    Application.DoEvents();

                    if (!this.drt.ContainsKey(key))
                    {
                        this.drt.Add(key, null);
                    }

                    if (!this.drx.ContainsKey(key))
                    {
                        this.drx.Add(key, false);
                    }

                    Log.WriteLog(LogEventType.Trace, "Convert key=", "PrepareMesh", key.ToString());

                    MeshData meshData = this.drn[key];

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
                                        // drx only ever changes from false to true here. A key
                                        // that was marked Final earlier is never marked false
                                        // again.
                                        if (this.drn[key].ItemData.Deformation == DeformationState.Final)
                                        {
                                            this.drx[key] = true;
                                        }

                                        this.drt[key] = EyeshotHelper.GetMesh(meshData);

                                        if (this.drt[key] != null)
                                        {
                                            // Regenerates the entity with a tolerance of 0.1
                                            // before it is used.
                                            this.drt[key].Regen(0.1);
                                            // Stores the key on the entity. AddMesh reports
                                            // NoEntityData when this value is null.
                                            this.drt[key].EntityData = key;

                                            Log.WriteLog(LogEventType.Trace, "Mesh key=", "PrepareMesh",
                                                key + " - " + meshData.ItemData.Id + " - " +
                                                this.drj.ProjectStructure.Parts.GetItemById(meshData.ItemData.Id).Name);

                                            // drw maps the mesh key to the part Id. AddMesh leaves
                                            // a key without a drw entry at PartErrorType.None and
                                            // checks nothing else for it.
                                            if (!this.drw.ContainsKey(key))
                                            {
                                                this.drw.Add(key, meshData.ItemData.Id);
                                            }

                                            // A successful conversion skips the "mesh empty" log
                                            // line below.
                                            continue;
                                        }

                                        Log.WriteLog(LogEventType.Trace, "pMesh is nothing da key=", "PrepareMesh",
                                            key.ToString());

                                        // The mesh data was complete but GetMesh returned null.
                                        // The entry in drt stays null, so AddMesh later marks this
                                        // key NoMesh.
                                        continue;
                                    }
                                }
                            }
                        }
                    }

                    Log.WriteLog(LogEventType.Trace, "mesh empty or nothing=", "PrepareMesh", key.ToString());
                }

                return true;
            }

            return false;
        }

        private bool CreateStructure()
        {
            Log.WriteLog(LogEventType.Trace, "Inizio...", "CreateStructure", "");

            if (this.drj != null && this.drl != null && this.drl.Count > 0)
            {
                // dru and drv are recreated here, so every key in drl starts again at Undefined
                // and None when AddMesh adds it.
                this.dru = new Dictionary<int, PartFunctionType>();
                this.drv = new Dictionary<int, PartErrorType>();

                Application.DoEvents();

                // AddMesh creates the dru and drv entries for each key in drl and records the
                // first error it finds. The steps after it run on those dictionaries.
                this.AddMesh();
                this.AssignPartFunctions();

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

            if (string.IsNullOrEmpty(fullPath))
            {
                throw new ArgumentException("Il percorso del folder per l'export non esiste.");
            }

            StreamWriter streamWriter = null;

            try
            {
                string path = null;
                Assembly assembly = this.drj != null ? this.drj.ProjectStructure.Assemblies.GetFirst() : null;
                Project project = assembly != null ? assembly.GetProject() : null;

                if (assembly != null && project != null)
                {
                    string fn = StringFunctions.ReplaceInvalidFileChars(assembly.Name);

                    // The project name, CCam.Extension and the cleaned assembly name are joined
                    // and upper-cased. CCam.ExtensionFile is appended afterwards and keeps its own
                    // case.
                    path = Path.Combine(fullPath, (project.Name + CCam.Extension + fn).ToUpper() + CCam.ExtensionFile);

                    Log.WriteLog(LogEventType.Trace, "file name=", "ExportCam3D", path);

                    // Overwrites any existing file. The text is written in Windows-1252, so
                    // characters outside that code page are not kept.
                    streamWriter = new StreamWriter(path, false, Encoding.GetEncoding(1252));

                    // drk is replaced on every export. ExportStp only runs its conversion when drk
                    // is non-null.
                    this.drk = new CCam();
                    this.drk.type = CamEntitee.Fic;

                    this.AddHeader();
                    this.CreateAssembly();
                    this.CreateParts();
                    this.AddProfiles();
                    this.AddHoles();
                    this.AddCuts();
                    this.AddMarkings();
                    this.AddContours();
                    this.AddFooter();

                    // Contours are generated after all sections have been added and before the
                    // program is turned into text.
                    this.drk.GenereContour(false);

                    // The whole program is written with a single Write call at the end. An
                    // exception thrown earlier leaves an empty file, because the file was already
                    // created by the StreamWriter constructor.
                    streamWriter.Write(this.drk.ToString());

                    Log.WriteLog(LogEventType.Trace, "Fine!", "ExportCam3D", "");
                }
                else
                {
                    Log.WriteLog(LogEventType.Warning, "Nessun oggetto CreateAssembly.", "ExportCam3D", "");
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so the caller is not told the export
                // failed.
                Log.WriteLog(ex, "Error", "ExportCam3D", false);
            }
            finally
            {
                // Flush and Close run on the error path too, which releases the file handle.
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
                Assembly assembly = this.drj != null ? this.drj.ProjectStructure.Assemblies.GetFirst() : null;
                Project project = assembly != null ? assembly.GetProject() : null;

                if (assembly != null && project != null)
                {
                    string fn = StringFunctions.ReplaceInvalidFileChars(assembly.Name);

                    path = Path.Combine(fullPath,
                        (project.Name + CCam.ExtensionStp + fn).ToUpper() + CCam.ExtensionFileStp);

                    Log.WriteLog(LogEventType.Trace, "file name=", "ExportStp", path);

                    // Conversion is skipped unless a CAM program object exists from an earlier
                    // ExportCam3D call on this instance.
                    if (this.drj != null && this.drk != null)
                    {
                        converter = new AssemblyStepConverter(this.dri, path);

                        // The three transformations are passed one after another in this fixed
                        // order before Run.
                        converter.UpdateGlobalTransformation(this.drp);
                        converter.UpdateGlobalTransformation(this.drq);
                        converter.UpdateGlobalTransformation(this.drr);
                        converter.Run();

                        // Success is judged only by whether the output file exists. A file left by
                        // an earlier run at the same path would also count as success.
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

                // The converter's own log is written as well, so the details of the failure are
                // recorded.
                if (converter != null)
                {
                    Log.WriteLog(LogEventType.Trace, "Creazione stp non riuscita.", "ExportStp", converter.Log);
                }
            }
            finally
            {
                if (converter != null)
                {
                    // Dispose runs on every path after the converter has been created.
                    converter.Dispose();
                    converter = null;
                }
            }
        }

        private void AddMesh()
        {
            Log.WriteLog(LogEventType.Trace, "Inizio...", "AddMesh", "");

            if (this.drj != null && this.drl != null && this.drl.Count > 0)
            {
                foreach (var key in this.drl)
                {
                    if (!this.dru.ContainsKey(key))
                    {
                        this.dru.Add(key, PartFunctionType.Undefined);
                    }

                    if (!this.drv.ContainsKey(key))
                    {
                        this.drv.Add(key, PartErrorType.None);
                    }

                    // Each check below runs only while no error has been recorded, so drv keeps
                    // the first error found. The order is part not found, no profile, invalid
                    // profile type, no mesh, invalid mesh, then no entity data.
                    if (this.drv[key] == PartErrorType.None)
                    {
                        if (this.drw.ContainsKey(key))
                        {
                            Part part = this.drj.ProjectStructure.Parts.GetItemById(this.drw[key]);

                            if (part == null)
                            {
                                this.drv[key] = PartErrorType.Cam3DNotFound;
                            }

                            if (this.drv[key] == PartErrorType.None)
                            {
                                Profile profile = part.GetProfile();

                                if (profile == null)
                                {
                                    this.drv[key] = PartErrorType.NoProfile;
                                }

                                if (this.drv[key] == PartErrorType.None)
                                {
                                    // Only I-beam and channel profiles are accepted. Every other
                                    // section type is marked InvalidProfileType.
                                    if (profile.Type != SectionType.IBeam && profile.Type != SectionType.Channel)
                                    {
                                        this.drv[key] = PartErrorType.InvalidProfileType;
                                    }

                                    if (this.drv[key] == PartErrorType.None)
                                    {
                                        if (!this.drt.ContainsKey(key) ||
                                            this.drt.ContainsKey(key) && this.drt[key] == null)
                                        {
                                            this.drv[key] = PartErrorType.NoMesh;
                                        }

                                        if (this.drv[key] == PartErrorType.None)
                                        {
                                            // If the entity is not an Eyeshot Mesh, the cast gives
                                            // null and the vertex and triangle check is skipped
                                            // for that key.
                                            devDept.Eyeshot.Entities.Mesh mesh = this.drt[key] as devDept.Eyeshot.Entities.Mesh;

                                            if (mesh != null &&
                                                (mesh.Vertices == null || mesh.Vertices.Length == 0 ||
                                                 mesh.Triangles == null || mesh.Triangles.Length == 0))
                                            {
                                                this.drv[key] = PartErrorType.InvalidMesh;
                                            }

                                            if (this.drv[key] == PartErrorType.None)
                                            {
                                                if (this.drt[key].EntityData == null)
                                                {
                                                    this.drv[key] = PartErrorType.NoEntityData;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // The result is logged for every key in drl, including keys that passed all
                    // checks with None.
                    Log.WriteLog(LogEventType.Trace, "pPartErrorType(nMeshPartId)=", "AddMesh",
                        this.drv[key].ToString());
                }
            }
        }
    }
}
