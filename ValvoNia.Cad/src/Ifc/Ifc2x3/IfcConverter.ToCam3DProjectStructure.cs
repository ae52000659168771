using Xbim.Ifc2x3.UtilityResource;
using System;
using System.Collections.Generic;
using System.IO;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D.ProjectStructure;

namespace ValvoNia.Cad.Ifc.Ifc2x3
{
    public static partial class IfcConverter
    {
        /// <summary>
        /// Builds the project structure that the later steps fill by name: the project, one
        /// drawing per drawing name, one assembly per assembly name with an assembly item per IFC
        /// instance, and one part per part name with a part item per IFC instance. Each item keeps
        /// the IFC id as its external GUID, in the form SetupAssemblyAttributes looks it up.
        /// </summary>
        private static void ToCam3DProjectStructure(ref Cam3D.Cam3D cam3D, IfcFile ifcFile, IfcData ifcData, IfcConverterOptions options)
        {
            if (cam3D == null) throw new ArgumentNullException(nameof(cam3D));
            if (ifcData == null) throw new ArgumentNullException(nameof(ifcData));
            try
            {
                Project project = new Project();
                project.Name = !string.IsNullOrEmpty(ifcData.ProjectName) ? ifcData.ProjectName : Path.GetFileNameWithoutExtension(ifcFile.FilePath);
                project.Origin = ValvoNia.Base.Enums.ProjectOrigin.Ifc;
                cam3D.ProjectStructure.Projects.Add(project);

                Dictionary<string, Drawing> drawings = new Dictionary<string, Drawing>();
                Dictionary<IfcGloballyUniqueId, AssemblyItem> assemblyItems = new Dictionary<IfcGloballyUniqueId, AssemblyItem>();
                foreach (IfcGloballyUniqueId guid in ifcData.Assemblies.Keys)
                {
                    if (!ifcData.AssemblyNames.ContainsKey(guid) || string.IsNullOrEmpty(ifcData.AssemblyNames[guid]))
                        continue;

                    string drawingName = ifcData.AssemblyDrawingNames.ContainsKey(guid) && !string.IsNullOrEmpty(ifcData.AssemblyDrawingNames[guid])
                        ? ifcData.AssemblyDrawingNames[guid] : project.Name;
                    if (!drawings.ContainsKey(drawingName))
                    {
                        Drawing newDrawing = new Drawing();
                        newDrawing.Name = drawingName;
                        newDrawing.ProjectId = project.Id;
                        cam3D.ProjectStructure.Drawings.Add(newDrawing);
                        drawings.Add(drawingName, newDrawing);
                    }
                    Drawing drawing = drawings[drawingName];

                    Assembly assembly = cam3D.ProjectStructure.Assemblies.FindByName(ifcData.AssemblyNames[guid]);
                    if (assembly == null)
                    {
                        assembly = new Assembly();
                        assembly.Name = ifcData.AssemblyNames[guid];
                        cam3D.ProjectStructure.Assemblies.Add(assembly);
                    }

                    AssemblyDrawing assemblyDrawing = null;
                    foreach (AssemblyDrawing item in assembly.Drawings)
                    {
                        if (item.DrawingId == drawing.Id)
                            assemblyDrawing = item;
                    }
                    if (assemblyDrawing == null)
                    {
                        assemblyDrawing = new AssemblyDrawing();
                        assemblyDrawing.DrawingId = drawing.Id;
                        assembly.Drawings.Add(assemblyDrawing);
                    }
                    assemblyDrawing.Quantity++;

                    AssemblyItem assemblyItem = new AssemblyItem(assembly.AssemblyItems.Count, assemblyDrawing.Id);
                    assembly.AssemblyItems.Add(assemblyItem);
                    AssemblyGuid assemblyGuid = new AssemblyGuid();
                    assemblyGuid.ExternalGuid = ToExternalGuid(guid);
                    assemblyGuid.ExternalId = guid.ToString();
                    assemblyItem.Guids.Add(assemblyGuid);
                    assemblyItems.Add(guid, assemblyItem);
                }

                foreach (IfcGloballyUniqueId guid in ifcData.Parts.Keys)
                {
                    if (!ifcData.PartNames.ContainsKey(guid) || string.IsNullOrEmpty(ifcData.PartNames[guid]))
                        continue;
                    // A part is placed through the assembly instance that aggregates it.
                    if (!ifcData.PartsRelAggregates.ContainsKey(guid) || !assemblyItems.ContainsKey(ifcData.PartsRelAggregates[guid]))
                        continue;

                    AssemblyItem assemblyItem = assemblyItems[ifcData.PartsRelAggregates[guid]];
                    Assembly assembly = assemblyItem.GetAssembly();

                    Part part = cam3D.ProjectStructure.Parts.FindByName(ifcData.PartNames[guid]);
                    if (part == null)
                    {
                        part = new Part();
                        part.Name = ifcData.PartNames[guid];
                        cam3D.ProjectStructure.Parts.Add(part);
                    }

                    PartAssembly partAssembly = null;
                    foreach (PartAssembly item in part.Assemblies)
                    {
                        if (item.AssemblyId == assembly.Id)
                            partAssembly = item;
                    }
                    if (partAssembly == null)
                    {
                        partAssembly = new PartAssembly(assembly.Id, 0);
                        part.Assemblies.Add(partAssembly);
                    }

                    PartItem partItem = new PartItem(part.PartItems.Count, partAssembly.Id);
                    part.PartItems.Add(partItem);
                    PartGuid partGuid = new PartGuid();
                    partGuid.ExternalGuid = ToExternalGuid(guid);
                    partGuid.ExternalId = guid.ToString();
                    partGuid.AssemblyItemId = assemblyItem.Id;
                    partItem.Guids.Add(partGuid);

                    // The quantity is per assembly: the part items under it spread over its
                    // instances.
                    int instances = Math.Max(1, assembly.AssemblyItems.Count);
                    int items = 0;
                    foreach (PartItem item in part.PartItems)
                    {
                        if (item.PartAssemblyId == partAssembly.Id)
                            items++;
                    }
                    partAssembly.Quantity = (items + instances - 1) / instances;
                }
            }
            catch (Exception ex)
            {
                ifcFile.AppendLog(ex.GetType() + " > ERROR: " + ex.Message);
                Log.WriteLog(ex, "IfcFile.ToCam3DProjectStructure", "UTT | Error", false);
            }
        }

        /// <summary>
        /// The external GUID of an IFC id: a GUID that parses in its lowercase hyphenated form,
        /// any other id (such as a compressed IFC id) as its raw text.
        /// </summary>
        private static string ToExternalGuid(IfcGloballyUniqueId guid)
        {
            Guid id;
            return Guid.TryParse((string)guid, out id) ? id.ToString() : guid.ToString();
        }
    }
}
