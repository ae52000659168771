/*
 * Converts the project structure held by a Cam3D model into the parallel set of
 * underscore-prefixed buffer types, with one writer per collection: contracts, projects, drawings,
 * assemblies and parts. Each writer requires the caller to have already allocated
 * buffer.ProjectStructure, and throws ArgumentNullException otherwise. It then reads the matching
 * list from cam3D.ProjectStructure and builds a fresh buffer list of element objects filled in
 * field by field, including any nested child lists. The writers share no state and each assigns
 * only its own list on the buffer, so they can be called in any order. A null or empty source
 * collection leaves the corresponding buffer property as it was instead of setting an empty list.
 */
using ValvoNia.Cad.Cam3D.ProjectStructure;
using System;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.File.Default.ProjectStructure
{
    /// <summary>
    /// Stateless holder of the writers; nothing is cached between calls, so every call works only
    /// from its two arguments.
    /// </summary>
    internal static class DomainWriter
    {
        /// <summary>
        /// Produces one _Contract per Contract in source order, copying Name, Id and Description;
        /// for example three source contracts yield a buffer list of three elements at the same
        /// positions.
        /// </summary>
        internal static void WriteContracts(Cam3D cam3D, _Cam3D buffer)
        {
            // The guard checks the destination container, not the source, so the caller must
            // create buffer.ProjectStructure before calling any writer here; nameof yields
            // "ProjectStructure" as the reported parameter name.
            if (buffer.ProjectStructure == null)
            {
                throw new ArgumentNullException(nameof(buffer.ProjectStructure));
            }

            // Null and zero-count source lists are treated the same and skip the copy, so the
            // buffer's Contracts property keeps whatever it held before this call rather than
            // being cleared.
            if (cam3D.ProjectStructure.Contracts != null && cam3D.ProjectStructure.Contracts.Count > 0)
            {
                // A new list is assigned on each non-empty call, so calling this twice replaces
                // the earlier buffer list instead of appending to it.
                buffer.ProjectStructure.Contracts = new List<_Contract>();

                foreach (Contract item in cam3D.ProjectStructure.Contracts)
                {
                    _Contract element = new();
                    element.Name = item.Name;
                    element.Id = item.Id;
                    element.Description = item.Description;
                    buffer.ProjectStructure.Contracts.Add(element);
                }
            }
        }

        /// <summary>
        /// Copies each Project's scalar fields and its nested address list into a _Project, keeping
        /// source order; ids such as ContractId and CustomerId are copied as plain values and are
        /// not matched against any other list here.
        /// </summary>
        internal static void WriteProjects(Cam3D cam3D, _Cam3D buffer)
        {
            if (buffer.ProjectStructure == null)
            {
                throw new ArgumentNullException(nameof(buffer.ProjectStructure));
            }

            if (cam3D.ProjectStructure.Projects != null && cam3D.ProjectStructure.Projects.Count > 0)
            {
                buffer.ProjectStructure.Projects = new List<_Project>();

                foreach (Project item in cam3D.ProjectStructure.Projects)
                {
                    _Project element = new();
                    element.Obj = item.Obj;
                    element.StartDate = item.StartDate;
                    element.Name = item.Name;
                    element.Origin = item.Origin;
                    element.Id = item.Id;
                    element.Description = item.Description;
                    // Addresses follow the same rule as the top-level lists: the buffer list is
                    // only created when the source has at least one address, otherwise
                    // element.Addresses stays at the default of a new _Project.
                    if (item.Addresses != null && item.Addresses.Count > 0)
                    {
                        element.Addresses = new List<_ProjectAddress>();

                        foreach (ProjectAddress address in item.Addresses)
                        {
                            _ProjectAddress addressElement = new();
                            addressElement.Id = address.Id;
                            addressElement.AddressId = address.AddressId;
                            addressElement.Name = address.Name;
                            addressElement.Description = address.Description;
                            element.Addresses.Add(addressElement);
                        }
                    }
                    // The remaining scalar fields are copied after the address list, so the order
                    // of assignments has no effect on the result.
                    element.SourceName = item.SourceName;
                    element.Comment3 = item.Comment3;
                    element.Manager = item.Manager;
                    element.EndDate = item.EndDate;
                    element.ContractId = item.ContractId;
                    element.ExecutionClass = item.ExecutionClass;
                    element.Comment1 = item.Comment1;
                    element.CustomerId = item.CustomerId;
                    element.Comment2 = item.Comment2;
                    buffer.ProjectStructure.Projects.Add(element);
                }
            }
        }

        /// <summary>
        /// Flat copy with no nested lists; ProjectId is carried over as a value, so the link to a
        /// project survives only through matching ids in the separately written Projects list.
        /// </summary>
        internal static void WriteDrawings(Cam3D cam3D, _Cam3D buffer)
        {
            if (buffer.ProjectStructure == null)
            {
                throw new ArgumentNullException(nameof(buffer.ProjectStructure));
            }

            if (cam3D.ProjectStructure.Drawings != null && cam3D.ProjectStructure.Drawings.Count > 0)
            {
                buffer.ProjectStructure.Drawings = new List<_Drawing>();

                foreach (Drawing item in cam3D.ProjectStructure.Drawings)
                {
                    _Drawing element = new();
                    element.Description = item.Description;
                    element.Quantity = item.Quantity;
                    element.DeliveryDate = item.DeliveryDate;
                    element.Name = item.Name;
                    element.Comment2 = item.Comment2;
                    element.Comment1 = item.Comment1;
                    element.Id = item.Id;
                    element.ProjectId = item.ProjectId;
                    element.Designer = item.Designer;
                    element.ExecutionClass = item.ExecutionClass;
                    element.Comment3 = item.Comment3;
                    buffer.ProjectStructure.Drawings.Add(element);
                }
            }
        }

        /// <summary>
        /// Copies each Assembly with two nested lists, its drawing references and its placed items,
        /// and appends the finished element only after both lists are built.
        /// </summary>
        internal static void WriteAssemblies(Cam3D cam3D, _Cam3D buffer)
        {
            if (buffer.ProjectStructure == null)
            {
                throw new ArgumentNullException(nameof(buffer.ProjectStructure));
            }

            if (cam3D.ProjectStructure.Assemblies != null && cam3D.ProjectStructure.Assemblies.Count > 0)
            {
                buffer.ProjectStructure.Assemblies = new List<_Assembly>();

                foreach (Assembly item in cam3D.ProjectStructure.Assemblies)
                {
                    _Assembly element = new();
                    element.ExecutionClass = item.ExecutionClass;
                    element.Id = item.Id;
                    element.Depth = item.Depth;
                    element.Number = item.Number;
                    element.Comment3 = item.Comment3;
                    element.Width = item.Width;
                    element.Name = item.Name;
                    element.Comment2 = item.Comment2;
                    element.MainPartId = item.MainPartId;
                    element.Description = item.Description;
                    element.Comment1 = item.Comment1;
                    element.Length = item.Length;
                    // Each AssemblyDrawing becomes an _AssemblyDrawing holding a DrawingId and
                    // Quantity, which refer to entries of the Drawings list by id.
                    if (item.Drawings != null && item.Drawings.Count > 0)
                    {
                        element.Drawings = new List<_AssemblyDrawing>();

                        foreach (AssemblyDrawing drawing in item.Drawings)
                        {
                            _AssemblyDrawing drawingElement = new();
                            drawingElement.Quantity = drawing.Quantity;
                            drawingElement.DrawingId = drawing.DrawingId;
                            drawingElement.Id = drawing.Id;
                            element.Drawings.Add(drawingElement);
                        }
                    }

                    // The source list is named AssemblyItems but is written to the buffer property
                    // Items; an empty source leaves Items unset, just as with the other nested
                    // lists.
                    if (item.AssemblyItems != null && item.AssemblyItems.Count > 0)
                    {
                        element.Items = new List<_AssemblyItem>();

                        foreach (AssemblyItem assemblyItem in item.AssemblyItems) 
                        {
                            _AssemblyItem itemElement = new();
                            itemElement.Matrix = assemblyItem.Matrix;
                            itemElement.Order = assemblyItem.Order;
                            itemElement.Id = assemblyItem.Id;
                            itemElement.AssemblyDrawingId = assemblyItem.AssemblyDrawingId;
                            // The buffer item holds a single Guid record, so only the first source
                            // entry is written; an item with three guids writes the ExternalGuid,
                            // ExternalId and InternalGuid of Guids[0], and the other two are not
                            // carried over.
                            if (assemblyItem.Guids != null && assemblyItem.Guids.Count > 0)
                            {
                                itemElement.Guid = new()
                                {
                                    ExternalGuid = assemblyItem.Guids[0].ExternalGuid,
                                    ExternalId = assemblyItem.Guids[0].ExternalId,
                                    InternalGuid = assemblyItem.Guids[0].InternalGuid
                                };
                            }
                            else
                            {
                                // With no source guids, the buffer item's Guid is set to null
                                // explicitly, so it never keeps a non-null value from a previous
                                // state.
                                itemElement.Guid = null;
                            }
                            element.Items.Add(itemElement);
                        }
                    }

                    buffer.ProjectStructure.Assemblies.Add(element);
                }
            }
        }

        /// <summary>
        /// Copies each Part's scalar fields plus two nested lists, its assembly memberships and its
        /// placed items, and appends the element after both are built.
        /// </summary>
        internal static void WriteParts(Cam3D cam3D, _Cam3D buffer)
        {
            if (buffer.ProjectStructure == null)
            {
                throw new ArgumentNullException(nameof(buffer.ProjectStructure));
            }

            if (cam3D.ProjectStructure.Parts != null && cam3D.ProjectStructure.Parts.Count > 0)
            {
                buffer.ProjectStructure.Parts = new List<_Part>();

                foreach (Part item in cam3D.ProjectStructure.Parts)
                {
                    _Part element = new();
                    element.Code = item.Code;
                    element.Comment3 = item.Comment3;
                    element.Name = item.Name;
                    element.DefaultCadGeometry = item.DefaultCadGeometry;
                    element.Description = item.Description;
                    element.Comment4 = item.Comment4;
                    element.ClassNumber = item.ClassNumber;
                    element.MaterialId = item.MaterialId;
                    element.TreatmentId = item.TreatmentId;
                    element.ProfileItemId = item.ProfileItemId;
                    element.ExecutionClass = item.ExecutionClass;
                    element.Comment2 = item.Comment2;
                    element.PaintingId = item.PaintingId;
                    element.ProductSurcharge = item.ProductSurcharge;
                    element.NetWeight = item.NetWeight;
                    element.Id = item.Id;
                    element.Comment1 = item.Comment1;
                    element.ProductId = item.ProductId;
                    element.Number = item.Number;
                    element.GrossWeight = item.GrossWeight;
                    element.Unit = item.Unit;
                    // Each PartAssembly records which assembly the part belongs to, through
                    // AssemblyId, and how many times, through Quantity; the buffer list is created
                    // only when at least one membership exists.
                    if (item.Assemblies != null && item.Assemblies.Count > 0)
                    {
                        element.Assemblies = new List<_PartAssembly>();
                        foreach (PartAssembly assembly in item.Assemblies) 
                        {
                            _PartAssembly assemblyElement = new();
                            assemblyElement.Id = assembly.Id;
                            assemblyElement.AssemblyId = assembly.AssemblyId;
                            assemblyElement.Quantity = assembly.Quantity;
                            element.Assemblies.Add(assemblyElement);
                        }
                    }

                    // PartItems map to the buffer property Items, and each item keeps its
                    // PartAssemblyId, which refers to an entry written just above in
                    // element.Assemblies.
                    if (item.PartItems != null && item.PartItems.Count > 0)
                    {
                        element.Items = new List<_PartItem>();

                        foreach (PartItem partItem in item.PartItems) 
                        {
                            _PartItem itemelement = new();
                            itemelement.BoundingBox = partItem.BoundingBox;
                            itemelement.Id = partItem.Id;
                            itemelement.Order = partItem.Order;
                            itemelement.Matrix = partItem.Matrix;
                            itemelement.PartAssemblyId = partItem.PartAssemblyId;
                            // Unlike assembly items, which keep only their first guid, every
                            // source guid of a part item is written, in order, and each one keeps
                            // its AssemblyItemId link to an assembly item.
                            if (partItem.Guids != null && partItem.Guids.Count > 0)
                            {
                                itemelement.Guids = new();

                                foreach (PartGuid partGuid in partItem.Guids)
                                {
                                    _PartGuid guidelement = new();
                                    guidelement.InternalGuid = partGuid.InternalGuid;
                                    guidelement.Id = partGuid.Id;
                                    guidelement.AssemblyItemId = partGuid.AssemblyItemId;
                                    guidelement.ExternalGuid = partGuid.ExternalGuid;
                                    guidelement.ExternalId = partGuid.ExternalId;
                                    itemelement.Guids.Add(guidelement);
                                }
                            }
                            element.Items.Add(itemelement);
                        }
                    }

                    // The part is added only after its nested lists are complete, so the buffer
                    // never holds a partially built part.
                    buffer.ProjectStructure.Parts.Add(element);
                }
            }
        }
    }
}
