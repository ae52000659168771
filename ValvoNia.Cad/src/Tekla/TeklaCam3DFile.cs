/*
 * Converts a model-export file read through Cam3DFile into a new Cam3D model in which matching
 * parts and assemblies are grouped. CreateCam3D drives the whole process. It reads and checks the
 * file, then copies the project structure and base data into a fresh output model. Next it runs
 * MatchAssembliesResult on a clone of the source model to group assemblies and parts.
 * AddAssembliesToCam3D must run before AddPartsToCam3D, because it builds the three id maps that
 * the part step uses to attach parts, part items and weld references to the output assemblies. A
 * failure is reported through ErrorMessage together with a null return, and status text goes to a
 * callback supplied by the caller.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.TradCombos;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.File;
using ValvoNia.Cad.Cam3D.PartData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Tekla.Import;
using ToolingType = ValvoNia.Cad.Cam3D.ToolingType;
using ProfileType = ValvoNia.Cad.Cam3D.ProfileType;
using PartErrorType = ValvoNia.Cad.Cam3D.PartErrorType;

namespace ValvoNia.Cad.Tekla
{
    /// <summary>
    /// Keeps the source path and the unit written onto every output part, and stores the reason for
    /// the last failed read or type check in ErrorMessage.
    /// </summary>
    public class TeklaCam3DFile
    {
        public delegate void ReportProgressEventHandler(int percentProgress);

        public event ReportProgressEventHandler ReportProgress;

        /// <summary>
        /// Returns only the file-name part of the stored path, or null when no path was given, as
        /// with the parameterless constructor.
        /// </summary>
        public string FileName => !string.IsNullOrEmpty(fileName) ? Path.GetFileName(fileName) : null;

        /// <summary>
        /// Set to a user-facing message when CreateCam3D returns null because the file could not be
        /// read or is not a model export; a null return caused by cancellation leaves it unchanged.
        /// </summary>
        private string errorMessage;
        public string ErrorMessage => errorMessage;

        /// <summary>
        /// Copied onto each output part in AddPartsToCam3D; it defaults to the global Param.Unite
        /// and is replaced by the import options' unit in the second constructor.
        /// </summary>
        private Unite unit;

        protected string fileName;

        /// <summary>
        /// Leaves fileName and errorMessage null; only the unit is initialised here, from
        /// Param.Unite.
        /// </summary>
        public TeklaCam3DFile()
        {
            unit = Param.Unite;
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the default unit is set and then
        /// overwritten by import.Unit; import must not be null.
        /// </summary>
        public TeklaCam3DFile(string fileName, TeklaCam3DImportOptions import) : this()
        {
            this.fileName = fileName;
            errorMessage = string.Empty;
            unit = import.Unit;
        }

        /// <summary>
        /// Returns the converted model, or null on a read failure, a wrong model type or
        /// cancellation. isCancellationPending is polled only between the major stages, so
        /// cancellation never interrupts matching or part conversion midway. Unlike statusUpdater,
        /// it is invoked without a null check and must be supplied. options drives assembly
        /// matching, while the unit comes from the constructor.
        /// </summary>
        public Cam3D.Cam3D CreateCam3D(Action<string, string> statusUpdater, TeklaCam3DImportOptions options, Func<bool> isCancellationPending)
        {
            statusUpdater?.Invoke(Traduction.TradWord("Lecture du fichier..."), "");
            var stopWatch = new Stopwatch();
            stopWatch.Start();

            // Reading is synchronous; success is judged afterwards only by IsLoaded and by whether
            // a Cam3D was loaded.
            var file = new Cam3DFile(fileName);
            file.Read();

            if (!file.IsLoaded || file.Cam3D == null)
            {
                errorMessage = "Impossible de lire le fichier";
                return null;
            }

            // The converted source model is only read from here on, directly or through a clone,
            // while the output is built as a separate model.
            var cam3d = file.ConvertToCam3D();

            // Only Tekla model exports are accepted; any other Cam3DType is rejected with a
            // message instead of being partly converted.
            if (cam3d.Type != Cam3DType.TeklaModelExport)
            {
                errorMessage = "Veuillez exporter la maquette 3d depuis Tekla.\nLes autres types de maquettes 3d ne sont pas supportés";
                return null;
            }

            // A fresh output model of the same type, filled below with Clone() results of the
            // source collections rather than with the source collections themselves.
            var outputCam3D = new Cam3D.Cam3D(Cam3DType.TeklaModelExport);
            
            stopWatch.Stop();
            // First cancellation checkpoint, after the file read; the elapsed time is written to
            // the console only when the run goes on.
            if (isCancellationPending()) return null;
            Console.WriteLine("Conversion from file to Cam3D : " + stopWatch.Elapsed.TotalMinutes + " minutes");
            if (cam3d != null)
            {
                //converting the original Cam3D
                AddProjectsToCam3D(cam3d, outputCam3D);
                AddBaseDataToCam3D(cam3d, outputCam3D);
                if (isCancellationPending()) return null;
                //creating a copy of the initial file to clean the data for our use
                stopWatch.Restart();
                // Matching runs on a clone so the source model is not touched; the same clone is
                // passed to AddPartsToCam3D, which looks parts up in it by name and changes some
                // of their matrices.
                var normalizedCam3d = cam3d.Clone() as Cam3D.Cam3D;
                var matchAssemblies = new MatchAssembliesResult(normalizedCam3d);
                statusUpdater?.Invoke(Traduction.TradWord("Rapprochement des aciers..."), "");
                // Fills GroupedAssemblies, which maps each output assembly name to its source
                // assemblies, and MatchPartsResult, which maps each output part number to its
                // source part names and holds their profile items; the steps below consume both.
                matchAssemblies.MatchAssemblies(options, statusUpdater);
                stopWatch.Stop();
                Console.WriteLine("Clean data and match assemblies : " + stopWatch.Elapsed.TotalMinutes + " minutes");
                if (isCancellationPending()) return null;
                stopWatch.Restart();

                // The clone is taken before AddPartsToCam3D removes entries from
                // MatchPartsResult.ProfileItems as it assigns them to parts.
                outputCam3D.ProfileItems.PartProfileItems = (PartProfileItems)matchAssemblies.MatchPartsResult.ProfileItems.Clone();
                if (statusUpdater != null)
                    statusUpdater(Traduction.TradWord("Configuration des données de sortie..."), "");
                // The three out maps link the assembly step to the part step; their keys and
                // values are described on AddAssembliesToCam3D.
                AddAssembliesToCam3D(matchAssemblies.GroupedAssemblies, outputCam3D, out var assIds, out var partAss, out var assIdsByPartId);
                if (isCancellationPending()) return null;
                AddPartsToCam3D(matchAssemblies.MatchPartsResult, outputCam3D, normalizedCam3d, assIds, partAss, assIdsByPartId);
                if (isCancellationPending()) return null;
                stopWatch.Stop();
                Console.WriteLine("Export to Cam3D : " + stopWatch.Elapsed.TotalMinutes + " minutes");
                if (isCancellationPending()) return null;
            }

            return outputCam3D;
        }
        /// <summary>
        /// Drawings must be on the output model before assemblies are added, since assembly
        /// drawings are matched against them.
        /// </summary>
        private void AddProjectsToCam3D(Cam3D.Cam3D sourceCam3D, Cam3D.Cam3D outputCam3D)
        {
            outputCam3D.ProjectStructure.Projects = sourceCam3D.ProjectStructure.Projects.Clone() as Projects;
            outputCam3D.ProjectStructure.Drawings = sourceCam3D.ProjectStructure.Drawings.Clone() as Cam3D.ProjectStructure.Drawings;
        }

        /// <summary>
        /// Each base-data collection is copied with Clone(); the as cast stores null for any
        /// Clone() result of another type.
        /// </summary>
        private void AddBaseDataToCam3D(Cam3D.Cam3D sourceCam3D, Cam3D.Cam3D outputCam3D)
        {
            outputCam3D.BaseData.Profiles = sourceCam3D.BaseData.Profiles.Clone() as Profiles;
            outputCam3D.BaseData.Materials = sourceCam3D.BaseData.Materials.Clone() as Materials;
            outputCam3D.BaseData.Paintings = sourceCam3D.BaseData.Paintings.Clone() as Paintings;
            outputCam3D.BaseData.Treatments = sourceCam3D.BaseData.Treatments.Clone() as Treatments;
            outputCam3D.BaseData.Customers = sourceCam3D.BaseData.Customers.Clone() as Customers;
            outputCam3D.BaseData.Products = sourceCam3D.BaseData.Products.Clone() as Products;
            outputCam3D.BaseData.ProductFamilies = sourceCam3D.BaseData.ProductFamilies.Clone() as ProductFamilies;
        }

        /// <summary>
        /// Creates one output assembly per key of sourceAssemblies and fills three maps. assAssId
        /// maps each source assembly id to its output assembly id, partIdByName maps each source
        /// part name to the output assembly item created for its source assembly, and assIdByPartId
        /// maps an output assembly id to the main part id of its group's first source assembly.
        /// Index 0 of each source assembly's drawings, assembly items and guids is read without
        /// checks, and a source assembly id listed under two keys makes assAssId.Add throw.
        /// </summary>
        private void AddAssembliesToCam3D(Dictionary<string, List<Assembly>> sourceAssemblies, Cam3D.Cam3D outputCam3D, out Dictionary<int, int> assAssId, out Dictionary<string, int> partIdByName, out Dictionary<int, int> assIdByPartId)
        {
            assAssId = new Dictionary<int, int>();
            assIdByPartId = new Dictionary<int, int>();
            partIdByName = new Dictionary<string, int>();
            if (sourceAssemblies == null) throw new ArgumentNullException(nameof(sourceAssemblies));
            if (outputCam3D == null) throw new ArgumentNullException(nameof(outputCam3D));

            foreach (var assName in sourceAssemblies.Keys)
            {
                var newAssembly = new Assembly(assName);
                outputCam3D.ProjectStructure.Assemblies.Add(newAssembly);
                // Names containing _copy_ get no description, sizes or main-part entry, so
                // AddPartsToCam3D never sets a MainPartId on such an assembly through
                // assIdByPartId.
                if (!assName.Contains("_copy_")) //no description for the copy
                {
                    // Description and sizes are taken from the group's first source assembly; the
                    // values of the other members are ignored.
                    newAssembly.Description = sourceAssemblies[assName][0].Description;
                    newAssembly.Length = sourceAssemblies[assName][0].Length;
                    newAssembly.Width = sourceAssemblies[assName][0].Width;
                    newAssembly.Depth = sourceAssemblies[assName][0].Depth;
                    // The key is the output assembly id and the value is a source main part id,
                    // which AddPartsToCam3D compares against source part ids.
                    if (!assIdByPartId.Keys.Contains(newAssembly.Id))
                    {
                        if(sourceAssemblies[assName][0].GetMainPart() != null)
                            assIdByPartId[newAssembly.Id] = sourceAssemblies[assName][0].GetMainPart().Id;
                    }
                }

                foreach (var assembly in sourceAssemblies[assName])
                {
                    // Records which output assembly replaces this source assembly; AddPartsToCam3D
                    // scans these keys to place each part.
                    assAssId.Add(assembly.Id, newAssembly.Id);

                    //matching drawings
                    foreach (var cam3DDwg in outputCam3D.ProjectStructure.Drawings)
                    {
                        if (assembly.Drawings[0].DrawingId != cam3DDwg.Id) continue;
                        var assDrawing = new AssemblyDrawing {DrawingId = cam3DDwg.Id};
                        if (newAssembly.Drawings.Any(d => d.DrawingId == assDrawing.DrawingId))
                        {
                            //another drawing matching this assemblydrawing found
                            var addedAssDrawing = newAssembly.Drawings.FirstOrDefault(d => d.DrawingId == cam3DDwg.Id);
                            // The source item's AssemblyDrawingId is rewritten to the output
                            // drawing's id so that the next loop can find the matching output
                            // drawing.
                            assembly.AssemblyItems[0].AssemblyDrawingId = addedAssDrawing.Id;
                            addedAssDrawing.Quantity++;
                        }
                        else
                        {
                            assDrawing.Quantity = 1;
                            newAssembly.Drawings.Add(assDrawing);
                            assembly.AssemblyItems[0].AssemblyDrawingId = assDrawing.Id;
                        }
                    }

                    //creation of newAssembly items from the ones from the old assembly
                    foreach (var assDrawing in newAssembly.Drawings)
                    {
                        if (assembly.AssemblyItems[0].AssemblyDrawingId == assDrawing.Id)
                        {
                            newAssembly.AssemblyItems.Add(new AssemblyItem());
                            // Order is the zero-based position of the new item, so the first item
                            // gets 0 and the second gets 1.
                            int i = newAssembly.AssemblyItems.Count;
                            newAssembly.AssemblyItems[i - 1].Order = i - 1;
                            newAssembly.AssemblyItems[i - 1].AssemblyDrawingId = assembly.AssemblyItems[0].AssemblyDrawingId;
                            if (assembly.AssemblyItems[0].Matrix != null)
                            {
                                if (assembly.GetMainPart() != null)
                                {
                                    // The placement combines the source item's matrix with the
                                    // first part-item matrix of the source main part; when either
                                    // is missing, the matrix stays unset.
                                    newAssembly.AssemblyItems[i - 1].Matrix = assembly.AssemblyItems[0].Matrix * assembly.GetMainPart().PartItems[0].Matrix;
                                }
                            }

                            newAssembly.AssemblyItems[i - 1].Guids = new AssemblyGuids();
                            newAssembly.AssemblyItems[i - 1].Guids.Add(new AssemblyGuid());
                            // Only the first guid of the source item is carried over.
                            newAssembly.AssemblyItems[i - 1].Guids[0].ExternalGuid = assembly.AssemblyItems[0].Guids[0].ExternalGuid;
                            newAssembly.AssemblyItems[i - 1].Guids[0].ExternalId = assembly.AssemblyItems[0].Guids[0].ExternalId;

                            //keeping the assItem List of every part linked to a newAssembly
                            foreach (var part in assembly.GetParts()) partIdByName[part.Name] = newAssembly.AssemblyItems[i - 1].Id;
                        }

                        //adapt the assemblyitem id to the correlating tooling
                        foreach (var tooling in assembly.GetToolings())
                        {
                            // Welds of the source assembly are pointed at the most recently
                            // created item of the output assembly and then attached to that
                            // assembly.
                            if (!(tooling is AssemblyWeld weld)) continue;
                            weld.AssemblyItemId = newAssembly.AssemblyItems.Last().Id;
                            newAssembly.AddTooling(weld);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For each output part number, builds one output Part from the first matching source part.
        /// Then, for every matching source part, it links that part to the output assembly
        /// replacing its source assembly through a PartAssembly and a PartItem. Parts without a
        /// product, where ProductId is -1, get geometry, toolings and a CAD file and count one per
        /// occurrence; parts with a product sum the quantities of their source links. Any exception
        /// is rethrown with the part number in front, so one bad part stops the whole conversion.
        /// </summary>
        private void AddPartsToCam3D(MatchPartsResult sourceParts, Cam3D.Cam3D outputCam3D, Cam3D.Cam3D normalizedCam3d, Dictionary<int, int> assIds, Dictionary<string, int> partIdByName, Dictionary<int, int> assIdByPartId)
        {
            foreach (var partNumber in sourceParts.MatchingPartsByNames.Keys)
            {
                try
                {
                    //the first matching part is used as the model of the output part
                    var sourcePart = normalizedCam3d.ProjectStructure.Parts.FindByName(sourceParts.MatchingPartsByNames[partNumber][0]);
                    // Error flags are set on the source part before the Part copy is made from it.
                    CheckErrorsPartProfile(sourcePart);
                    var partProf = new Part(sourcePart);
                    partProf.Unit = unit;
                    partProf.Name = partNumber;
                    // The copy starts with no items and no assembly links; both are rebuilt below
                    // from every matching source part.
                    partProf.PartItems.Clear();
                    partProf.Assemblies.Clear();
                    outputCam3D.ProjectStructure.Parts.Add(partProf);

                    // A part with a product keeps only its product id; geometry, toolings and the
                    // CAD file are copied only for parts without one.
                    if (sourcePart.ProductId != -1)
                    {
                        partProf.ProductId = sourcePart.ProductId;
                    }
                    else
                    {
                        // Takes the first unfolded geometry or one with an unknown deformation;
                        // when there is none, FirstOrDefault passes null to AddGeometry.
                        partProf.AddGeometry(sourcePart.GetGeometries()
                            .Where(g => g.DeformationType == GeometryDeformationType.Unfolded || g.DeformationType == GeometryDeformationType.Unknown)
                            .Where(g => g != null)
                            .FirstOrDefault());
                        if (sourcePart.GetToolings().Count > 0)
                            partProf.AddToolings(sourcePart.GetToolings());
                        // The source CAD file is cloned and pointed at the output part; when there
                        // is none, a CAM3D entry naming the imported file path is created instead.
                        if (sourcePart.GetCadFile() != null)
                        {
                            var cadFile = sourcePart.GetCadFile().Clone() as PartCadFile;
                            cadFile.PartId = partProf.Id;
                            partProf.AddCadFile(cadFile);
                        }
                        else
                        {
                            partProf.AddCadFile(new PartCadFile(partProf.Id, CadFileType.CAM3D, "") { FileName = fileName });
                        }
                    }

                    // partAssemblies lists the source assembly ids already seen for this part
                    // number, and current counts repeat occurrences within one of them.
                    // partAssemblyAssociations records each pair of source assembly id and
                    // PartAssembly id at the moment a link is created.
                    var partAssemblies = new List<int>();
                    int current = 0;
                    var partAssemblyAssociations = new List<(int, int)>();

                    foreach (var partName in sourceParts.MatchingPartsByNames[partNumber])
                    {
                        var part = normalizedCam3d.ProjectStructure.Parts.FindByName(partName);
                        var partAssembly = new PartAssembly();

                        var copy = false;

                        // The change is made in the normalized clone, which is also where the
                        // PartItem matrix below is read from by name.
                        if(part.IsMainPart() && part.ProductId == -1)
                        {
                            // main parts without product get an identity matrix
                            part.PartItems[0].Matrix = Matrix.Identity(4);
                        }
                        // Source assembly ids are scanned in map order, and the loop breaks at the
                        // first id equal to the part's first assembly link. Only that link is
                        // used, and the main-part check runs only for ids visited before the
                        // break.
                        foreach (var id in assIds.Keys)
                        {
                            //a part matching the main part id of a newAssembly found, we define it as the main part of that newAssembly
                            if (assIdByPartId.ContainsKey(assIds[id]) && part.Id == assIdByPartId[assIds[id]])
                                outputCam3D.ProjectStructure.Assemblies.First(a => a.Id == assIds[id]).MainPartId = partProf.Id;
                            // copy is true when an earlier matching part already had the same
                            // source assembly, and current then counts it. Example: parts A, B and
                            // C, all in source assembly 7, give copy false, true, true and current
                            // 0, 1, 2.
                            copy = false;
                            if (part.Assemblies[0].AssemblyId != id) continue;
                            if (!partAssemblies.Contains(id))
                            {
                                partAssemblies.Add(id);
                                current = 0;
                            }
                            else
                            {
                                copy = true;
                                current++;
                            }

                            // The PartAssembly points at the output assembly that replaced the
                            // source assembly.
                            partAssembly.AssemblyId = assIds[id];

                            // Without a product, an existing link to the same output assembly has
                            // its quantity increased by one for a repeat of the same source
                            // assembly, and reset to 1 for a different source assembly in the same
                            // group.
                            if (partProf.ProductId == -1)
                            {
                                if (partProf.Assemblies.Any(a => a.AssemblyId == partAssembly.AssemblyId))
                                {
                                    //the part is already used in this assembly, we reuse the existing part assembly id
                                    var existingPartAssembly = partProf.Assemblies.First(a => a.AssemblyId == partAssembly.AssemblyId);
                                    // Reusing the existing id makes the PartItem code below attach
                                    // to that existing link.
                                    partAssembly.Id = existingPartAssembly.Id;
                                    if (copy)
                                        existingPartAssembly.Quantity++;
                                    else
                                        existingPartAssembly.Quantity = 1;
                                    break;
                                }

                                // Only new links are recorded in partAssemblyAssociations, and
                                // that record later decides whether a repeat gets its own
                                // PartItem.
                                partAssembly.Quantity = 1;
                                partProf.Assemblies.Add(partAssembly);
                                partAssemblyAssociations.Add((id, partAssembly.Id));
                                break;
                            }

                            //parts with a product keep the quantity of their source assembly
                            if (partProf.Assemblies.Any(a => a.AssemblyId == partAssembly.AssemblyId))
                            {
                                var existingPartAssembly = partProf.Assemblies.First(a => a.AssemblyId == partAssembly.AssemblyId);
                                partAssembly.Id = existingPartAssembly.Id;
                                if (copy)
                                    existingPartAssembly.Quantity += part.Assemblies[0].Quantity;
                                else
                                    existingPartAssembly.Quantity = part.Assemblies[0].Quantity;
                                break;
                            }

                            partAssembly.Quantity = part.Assemblies[0].Quantity;
                            partProf.Assemblies.Add(partAssembly);
                            partAssemblyAssociations.Add((id, partAssembly.Id));
                            break;
                        }

                        // When the loop matched no source assembly, this lookup uses the
                        // PartAssembly's initial AssemblyId; if no output assembly has that id,
                        // First throws and the catch reports the part number.
                        var assProfile = outputCam3D.ProjectStructure.Assemblies.First(a => a.Id == partAssembly.AssemblyId);

                        //used to create a PartItem
                        PartItem partItem;
                        var weldings = new List<AssemblyWeld>();
                        // Welds that referenced the source part are pointed at the output part and
                        // kept, so that their part-item ids can be set once the PartItem exists; a
                        // weld naming the part on both sides is kept twice.
                        if (assProfile.GetToolings().Any(t => t.ToolingType == ToolingType.Weld))
                        {
                            //keeping a reference to the modified weld tooling for the part modification of modified part
                            foreach (var tooling in assProfile.GetToolings())
                            {
                                if (!(tooling is AssemblyWeld weld)) continue;
                                if (weld.MainPartId == part.Id)
                                {
                                    weld.MainPartId = partProf.Id;
                                    weldings.Add(weld);
                                }
                                if (weld.SecondaryPartId == part.Id)
                                {
                                    weld.SecondaryPartId = partProf.Id;
                                    weldings.Add(weld);
                                }
                            }
                        }
                        bool added = false;
                        // added is true when this pair of source assembly and link was recorded as
                        // the link was created; a repeat of the same source assembly finds it,
                        // while a different source assembly sharing the link does not.
                        if (partAssemblyAssociations.Any(tuple => tuple.Item1 == part.Assemblies[0].AssemblyId && tuple.Item2 == partAssembly.Id))
                        {
                            added = true;
                        }

                        partItem = new PartItem();
                        // The first matching part, or any occurrence whose link has no item yet,
                        // starts a new item with Order 0 and one guid, attached to the most
                        // recently added link.
                        if (sourceParts.MatchingPartsByNames[partNumber].IndexOf(partName) == 0 ||
                            !partProf.PartItems.Any(item => item.PartAssemblyId == partAssembly.Id))
                        {
                            partItem.PartAssemblyId = partProf.Assemblies.Last().Id;
                            partItem.Order = 0;
                            partItem.Matrix = normalizedCam3d.ProjectStructure.Parts.FindByName(partName)?.PartItems?.FirstOrDefault()?.Matrix;
                            partItem.Guids = new PartGuids();
                            partItem.Guids.Add(new PartGuid());
                            // partIdByName supplies the output assembly item id for the source
                            // part name; a name missing from it throws KeyNotFoundException.
                            partItem.Guids[0].AssemblyItemId = partIdByName[partName];
                            partItem.Guids[0].ExternalGuid = partName;
                        }
                        else
                        {
                            // A repeat of the same source assembly gets its own PartItem with the
                            // next Order on that link. Example: existing items with Order 0 and 1
                            // give Order 2.
                            if (copy && added)
                            {
                                partItem.PartAssemblyId = partAssembly.Id;
                                var lastPartItem = new PartItem();
                                if (partProf.PartItems.Count > 0)
                                {
                                    lastPartItem =
                                        partProf.PartItems.Where(item =>
                                            item.PartAssemblyId == partItem.PartAssemblyId).OrderByDescending(item => item.Order).FirstOrDefault();
                                    partItem.Order = lastPartItem.Order + 1;
                                }
                                else
                                {
                                    partItem.Order = 0;
                                }

                                partItem.Matrix = normalizedCam3d.ProjectStructure.Parts.FindByName(partName)?.PartItems?.FirstOrDefault()?.Matrix;

                                partItem.Guids = new PartGuids();
                                partItem.Guids.Add(new PartGuid());
                                partItem.Guids[partItem.Guids.Count - 1].AssemblyItemId = partIdByName[partName];
                                partItem.Guids[partItem.Guids.Count - 1].ExternalGuid = partName;
                            }
                            else
                            {
                                // Any other occurrence is merged into the existing item on that
                                // link whose Order equals current, by adding a further guid; First
                                // throws if no item has that Order.
                                partItem = partProf.PartItems.First(p => p.PartAssemblyId == partAssembly.Id && p.Order == current);
                                partItem.Guids.Add(new PartGuid());
                                partItem.Guids[partItem.Guids.Count - 1].AssemblyItemId = partIdByName[partName];
                                partItem.Guids[partItem.Guids.Count - 1].ExternalGuid = partName;
                            }
                        }

                        partProf.PartItems.Add(partItem);
                        //modification of the part for the weld
                        if (weldings.Count > 0)
                        {
                            // Each kept weld receives the item id on the side where the output
                            // part appears, with GetMainPart and GetSecondaryPart compared to
                            // partProf by reference.
                            foreach (var welding in weldings)
                            {
                                if (welding.GetMainPart() == partProf)
                                    welding.MainPartItemId = partItem.Id;
                                if (welding.GetSecondaryPart() == partProf)
                                    welding.SecondaryPartItemId = partItem.Id;
                            }
                        }
                    }

                    //Filling  the partProfileItem and profileItem for a partProfile
                    if (partProf.ProductId == -1)
                    {
                        // The profile item is looked up by part number and then removed from
                        // ProfileItems, so the list shrinks as part numbers are processed; First
                        // throws when the part number has no entry.
                        var partProfileItem = sourceParts.PartProfileItems.First(partProfile => partProfile.Key == partNumber);
                        partProf.ProfileItemId = sourceParts.ProfileItems.First(profile => profile == partProfileItem.Value).Id;
                        sourceParts.ProfileItems.Remove(partProfileItem.Value);
                    }
                }
                catch (Exception e)
                {
                    // Only the inner message is kept, prefixed with the part number; the new
                    // Exception does not wrap the original one.
                    throw new Exception(partNumber + " doesn't have a correct value : " + e.Message);
                }
            }
        }

        /// <summary>
        /// Defines the error field for a partProfile
        /// </summary>
        private void CheckErrorsPartProfile(Part partProf)
        {
            // Checks run in a fixed order and stop at the first hit, so this method sets at most
            // one error value: cambering tooling, a missing or unknown profile, an RU or RO
            // section, a near-zero plate length or width, a near-zero length for other profiles,
            // then a folding error. When none applies, PartErrorTypeValue keeps its earlier value.
            if (partProf == null)
            {
                return;
            }

            foreach (var tooling in partProf.GetToolings())
            {
                if (tooling is PartCambering)
                {
                    partProf.PartErrorTypeValue = PartErrorTypeValue.MissingCampering;
                    return;
                }
            }

            if (partProf.GetProfile() == null)
            {
                partProf.PartErrorTypeValue = PartErrorTypeValue.MissingProfile;
                return;
            }

            if (partProf.GetProfile().Type == SectionType.Unknown)
            {
                partProf.PartErrorTypeValue = PartErrorTypeValue.MissingProfile;
                return;
            }

            if (partProf.GetProfile().Type == SectionType.RU)
            {
                partProf.PartErrorTypeValue = PartErrorTypeValue.ProfileNotFound;
                return;
            }

            if (partProf.GetProfile().Type == SectionType.RO)
            {
                partProf.PartErrorTypeValue = PartErrorTypeValue.ProfileNotFound;
                return;
            }

            // The size checks run only when both the part-profile item and the profile item exist.
            if (partProf.GetPartProfileItem() != null && partProf.GetProfileItem() != null)
            {
                if (partProf.GetPartProfileItem().ProfileType == ProfileType.Plate)
                {
                    // Values below 0.0001 count as missing, so zero and negative sizes are both
                    // flagged.
                    if (partProf.GetProfileItem().Length < 0.0001)
                    {
                        partProf.PartErrorTypeValue = PartErrorTypeValue.LengthLessThanZero;
                        return;
                    }

                    if (partProf.GetProfileItem().Width < 0.0001)
                    {
                        partProf.PartErrorTypeValue = PartErrorTypeValue.WidthLessThanZero;
                        return;
                    }
                }
                else
                {
                    if (partProf.GetProfileItem().Length < 0.0001)
                    {
                        partProf.PartErrorTypeValue = PartErrorTypeValue.LengthLessThanZero;
                        return;
                    }
                }
            }

            // Among the part's errors, only a folding error maps to a value here; any other error
            // type leaves the part's value unchanged.
            var errors = partProf.GetErrors();
            if (errors?.Count > 0)
            {
                foreach (var partError in partProf.GetErrors())
                {
                    if (partError.Error == PartErrorType.Folding)
                    {
                        partProf.PartErrorTypeValue = PartErrorTypeValue.FoldingIllegal;
                        return;
                    }
                }
            }
        }
    }
}
