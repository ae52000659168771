/*
 * Builds the CAM 3D project structure from the open model: project, optional contract and customer
 * link, phases, assemblies with their parts, and bolt hole data, then removes the bolt file
 * folder. When FileExportType is 0, everything goes into the single ExportCAM3D.Cam3D object; any
 * other value uses the per-phase Cam3D objects in PhasesCam3D, which are keyed by phase number.
 * The helper classes Project, Phase, Assembly, Part and PartsHoles read the model, and this method
 * places their results into the target structure and updates shared ExportCAM3D state such as
 * exported part and assembly ids, error parts and progress. Background-worker cancellation is
 * checked between stages, and once it is seen the later stages are not reached.
 */
namespace QuavoRio.ExportCAM3D.Export.ProjectStructure
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using ValvoNia.Base;
    using ValvoNia.Cad.Cam3D;
    using ValvoNia.Cad.Cam3D.BaseData;
    using ValvoNia.Cad.Cam3D.ProjectStructure;
    using QuavoRio.Api.Model;
    using QuavoRio.ExportCAM3D.Export.Toolings;
    using Directory = System.IO.Directory;
    
    /// <summary>
    /// ProjectStructure
    /// </summary>
    public class ProjectStructure : ExportCAM3DBase
    {
        /// <summary>
        /// ProjectStructure
        /// </summary>
        /// <param name="exportCAM3D">ExportCAM3D</param>
        internal ProjectStructure(ExportCAM3D exportCAM3D)
            : base(exportCAM3D)
        {
        }
        
        /// <summary>
        /// GetProjectStructure
        /// </summary>
        public void GetProjectStructure()
        {
            // Holds the ids of parts registered for the current assembly only; it decides below
            // whether that assembly gets Error status.
            var partIds = new List<int>();
            // Part names seen across all assemblies; each name is added once, when it first
            // appears.
            var existingNames = new List<string>();

            if (!this.ExportCAM3D.BgwfApplication.CancellationPending)
            {
                this.ExportCAM3D.BgwfApplication.AddLogMessage(string.Empty);
                this.ExportCAM3D.BgwfApplication.AddLogMessage("[*] " + Traduction.TradWord("Projekt, Baustufen und Baugruppen lesen In 3D"));

                // Without project info the export stops with an exception before anything is added
                // to any Cam3D structure.
                if (this.ExportCAM3D.Api.CurrentModel.GetProjectInfo() == null)
                {
                    throw new ExportCAM3DException("The Project was not recognized!");
                }

                var project = new Project(this.ExportCAM3D);
                var pj = project.GetProject();
                // A contract is created only when the project reports a non-empty contract name;
                // otherwise ct stays null and no contract is added or linked.
                Contract ct = null;
                if (!string.IsNullOrEmpty(project.ContractName))
                {
                    ct = new Contract(project.ContractName);
                    ct.Description = project.ContractDescription;
                }
                
                if (this.ExportCAM3D.Application.Settings.UserOptions.FileExportType == 0)
                {
                    if (this.ExportCAM3D.Cam3D.BaseData.Customers != null && this.ExportCAM3D.Cam3D.BaseData.Customers.Count > 0)
                    {
                        // Only the first customer in the base data is used, and its name is
                        // replaced by the project's customer whenever that is non-empty.
                        pj.CustomerId = this.ExportCAM3D.Cam3D.BaseData.Customers[0].Id;
                        if (!string.IsNullOrEmpty(project.Customer))
                        {
                            this.ExportCAM3D.Cam3D.BaseData.Customers[0].Name = project.Customer;
                        }
                    }

                    this.ExportCAM3D.Cam3D.ProjectStructure.Projects.Add(pj);
                    if (ct != null)
                    {
                        this.ExportCAM3D.Cam3D.ProjectStructure.Contracts.Add(ct);
                        pj.ContractId = ct.Id;
                    }
                }
                else
                {
                    // The same pj and ct instances are added to every phase, so each iteration
                    // overwrites pj.CustomerId for all phases; the last phase that has customers
                    // decides the id.
                    foreach (var t in this.ExportCAM3D.PhasesCam3D.Keys)
                    {
                        if (this.ExportCAM3D.PhasesCam3D[t].BaseData.Customers != null && this.ExportCAM3D.PhasesCam3D[t].BaseData.Customers.Count > 0)
                        {
                            pj.CustomerId = this.ExportCAM3D.PhasesCam3D[t].BaseData.Customers[0].Id;
                            if (!string.IsNullOrEmpty(project.Customer))
                            {
                                this.ExportCAM3D.PhasesCam3D[t].BaseData.Customers[0].Name = project.Customer;
                            }
                        }

                        this.ExportCAM3D.PhasesCam3D[t].ProjectStructure.Projects.Add(pj);
                        if (ct != null)
                        {
                            this.ExportCAM3D.PhasesCam3D[t].ProjectStructure.Contracts.Add(ct);
                            pj.ContractId = ct.Id;
                        }
                    }
                }

                if (!this.ExportCAM3D.BgwfApplication.CancellationPending)
                {
                    // GetPhase fills phases; if it comes back empty, no assemblies, parts or bolts
                    // are processed, but the bolt folder cleanup below still runs.
                    var phase = new Phase(this.ExportCAM3D);
                    phase.GetPhase(out var phases);

                    if (!this.ExportCAM3D.BgwfApplication.CancellationPending)
                    {
                        // step starts at -1 and is incremented before use, so the first counted
                        // assembly gives 0 percent, which equals the initial percent and is not
                        // reported. With 4 assembly ids that all have drawings, the values are 0,
                        // 25, 50 and 75, and only 25, 50 and 75 are reported; skipped assemblies
                        // do not advance step.
                        var step = -1;
                        var percent = 0;
                        var timer = new Stopwatch();
                        
                        // ASSEMBLIES & PARTS ************************************************************************************
                        if (phases.Count > 0)
                        {
                            // Assemblies
                            foreach (var assId in this.ExportCAM3D.AssIds)
                            {
                                timer.Restart();
                                partIds.Clear();
                                Assembly assembly = new Assembly(this.ExportCAM3D, assId);
                                assembly.InitializeAssembly();

                                // Picks the structure the assembly is written into; in per-phase
                                // mode an assembly without a phase is skipped with no progress
                                // step or status change.
                                ValvoNia.Cad.Cam3D.Cam3D cam = null;
                                if (this.ExportCAM3D.Application.Settings.UserOptions.FileExportType == 0)
                                {
                                    cam = this.ExportCAM3D.Cam3D;
                                }
                                else if (assembly.Phase != null)
                                {
                                    // First throws InvalidOperationException if no PhasesCam3D key
                                    // equals the assembly's phase number.
                                    var keyPhase = this.ExportCAM3D.PhasesCam3D.First(item => item.Key == assembly.Phase.PhaseNumber);
                                    cam = keyPhase.Value;
                                }
                                else
                                {
                                    continue;
                                }

                                assembly.GetAssemblyPhase(cam, project);
                                // Assemblies whose Cam3D data has no drawings are passed over
                                // silently: no progress step, no parts and no status change.
                                if (assembly.AssemblyCam3d.Drawings != null && assembly.AssemblyCam3d.Drawings.Count != 0)
                                {
                                    // Progress Bar
                                    step++;
                                    var progress = (int)System.Math.Round((double)step / this.ExportCAM3D.AssIds.Count * 100);
                                    if (percent != progress)
                                    {
                                        percent = progress;
                                        this.ExportCAM3D.BgwfApplication.ReportProgress(percent);
                                    }

                                    if (!this.ExportCAM3D.BgwfApplication.CancellationPending)
                                    {
                                        // A null result skips the assembly before it is added, so
                                        // neither its Error status nor its process time below is
                                        // set.
                                        var assemblyObject = assembly.GetAssembly(out var distinctNames);
                                        if (assemblyObject == null)
                                        {
                                            continue;
                                        }

                                        cam.ProjectStructure.Assemblies.Add(assemblyObject);

                                        // ASSEMBLY PARTS
                                        var assemblyParts = new List<IPart>();

                                        // Main Part
                                        if (assembly.IAssembly.GetMainPart() != null)
                                        {
                                            // Secondaries are collected only when the main part
                                            // can be instantiated through the API, and the main
                                            // part itself is kept only if that instance is an
                                            // IPart. If none qualify, the assembly ends up with no
                                            // parts and is marked Error below.
                                            if (this.ExportCAM3D.Api.CreateInstanceFrom(assembly.IAssembly.GetMainPart().Obj) != null)
                                            {
                                                var mainPart = assembly.IAssembly.GetMainPart();
                                                if (this.ExportCAM3D.Api.CreateInstanceFrom(mainPart.Obj) is IPart modelPart)
                                                {
                                                    assemblyParts.Add(modelPart);
                                                }

                                                // Secondaries
                                                var secondaries = assembly.IAssembly.GetSecondaries();
                                                if (secondaries != null && secondaries.Count > 0)
                                                {
                                                    foreach (IModelObject secondary in secondaries)
                                                    {
                                                        secondary.GetType();
                                                        if (this.ExportCAM3D.Api.CreateInstanceFrom(secondary.Obj) is IPart secondaryPart)
                                                        {
                                                            assemblyParts.Add(secondaryPart);
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                        // Register Parts
                                        if (assemblyParts.Count > 0)
                                        {
                                            foreach (var part in assemblyParts)
                                            {
                                                // Parts whose id is not in ExportCAM3D.PartIds are
                                                // ignored completely: they get no row, no error and
                                                // do not count toward partIds.
                                                if (!this.ExportCAM3D.PartIds.Contains(part.Identifier.ID))
                                                {
                                                    continue;
                                                }

                                                var prt = new Part(this.ExportCAM3D, part, assembly);

                                                // isFirst is read before the name is recorded, so a
                                                // name that repeats in later parts or assemblies is
                                                // stored in existingNames only once.
                                                bool isFirst = !existingNames.Contains(prt.Name);
                                                if (!assembly.IsAssError)
                                                {
                                                    // The id is recorded for this assembly and the part
                                                    // is written into the chosen cam; PartIdsExported
                                                    // gets each id only once, even when the same part
                                                    // appears in several assemblies.
                                                    partIds.Add(part.Identifier.ID);
                                                    prt.GetPart(cam, true);
                                                    if (!this.ExportCAM3D.PartIdsExported.Contains(part.Identifier.ID))
                                                    {
                                                        this.ExportCAM3D.PartIdsExported.Add(part.Identifier.ID);
                                                    }
                                                }
                                                else
                                                {
                                                    // Every part of an assembly in error takes this
                                                    // branch and never reaches partIds, so such an
                                                    // assembly always ends with Error status below. The
                                                    // text is appended to any existing error and carries
                                                    // HTML bold markup.
                                                    prt.PartRow.Error += "Teile von Gruppen <b>mit Fehlermeldung</b> können nicht exportiert werden";

                                                    prt.PartRow.Status = PartExportStatus.Error;
                                                    // When ExportDSTVParts is 1, the part is remembered
                                                    // with its Guid; the indexer overwrites an earlier
                                                    // entry for the same part instead of throwing.
                                                    if (this.ExportCAM3D.Application.Settings.UserOptions.ExportDSTVParts == 1)                                                    
                                                    {
                                                    this.ExportCAM3D.ErrorParts[part] = prt.Guid;
                                                    }
                                                }

                                                if (isFirst)
                                                {
                                                    existingNames.Add(prt.Name);
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Cancellation here leaves the whole method, so the bolt
                                        // stage, the final 100 percent report and the bolt folder
                                        // deletion are skipped.
                                        return;
                                    }

                                    // The partIds list is cleared for every assembly, so this
                                    // check sees only the parts registered for the current one.
                                    if (partIds.Count == 0)
                                    {
                                        assembly.AssRow.Status = AssemblyExportStatus.Error;
                                    }
                                    else
                                    {
                                        // Process time is added only the first time an assembly id
                                        // is exported, so a repeated id never adds time twice. The
                                        // stopwatch is restarted for every assembly, so its elapsed
                                        // time covers only the current assembly.
                                        if (!this.ExportCAM3D.AssIdsExported.Contains(assId))
                                        {
                                            this.ExportCAM3D.AssIdsExported.Add(assId);
                                            var processTime = assembly.AssTreatmentTime + timer.Elapsed;
                                            assembly.AssRow.AddProcessTime(processTime);
                                        }
                                    }
                                }
                            }

                            // BOLTS ***********************************************************************************
                            foreach (var bgId in this.ExportCAM3D.Bolts.Keys)
                            {
                                // For each bolt group, the parts it touches are looked up, and
                                // holes are written only when at least one part is found.
                                var partHoles = new PartsHoles(this.ExportCAM3D);
                                var parts = partHoles.GetBoltParts(bgId);
                                if (parts != null && parts.Count > 0)
                                {
                                    partHoles.GetPartHoles(bgId, parts);
                                }
                            }
 
                            // Progress jumps straight to 100 with a status message once bolts are
                            // done; this is reached only when phases were found.
                            this.ExportCAM3D.BgwfApplication.ReportProgress(100, Traduction.TradWord("Formteile exportieren"));
                        }

                        // DELETE BOLT DIR
                        if (this.ExportCAM3D.BoltFileDirectory != null)
                        {
                            if (!string.IsNullOrEmpty(this.ExportCAM3D.BoltFileDirectory))
                            {
                                // Path.GetDirectoryName gives null or empty for a root path or a
                                // bare name without a folder, so those are never deleted; only an
                                // existing folder that has a parent is removed.
                                if (!string.IsNullOrEmpty(Path.GetDirectoryName(this.ExportCAM3D.BoltFileDirectory)))
                                {
                                    if (Directory.Exists(this.ExportCAM3D.BoltFileDirectory))
                                    {
                                        // The recursive flag deletes the folder together with all
                                        // files and subfolders inside it.
                                        Directory.Delete(this.ExportCAM3D.BoltFileDirectory, true);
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
