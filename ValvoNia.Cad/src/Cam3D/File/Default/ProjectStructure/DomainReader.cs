/*
 * Copies the project-structure section of a loaded CAM3D buffer into the domain model of a Cam3D
 * object, with one method each for contracts, projects, drawings, assemblies and parts. Each
 * method checks that the buffer has a project-structure section, then walks the matching source
 * list and builds a new domain collection of fresh objects whose fields are assigned one by one
 * from the source records. Nested lists are rebuilt the same way inside the outer loop: project
 * addresses, assembly drawings, assembly items and part items with their guids. The methods share
 * no state and link records only through copied Id values, never by resolving them, so they can be
 * called in any order.
 */
namespace ValvoNia.Cad.Cam3D.File.Default.ProjectStructure
{
    using ValvoNia.Cad.Cam3D.ProjectStructure;

    /// <summary>
    /// Stateless helper whose static members write only into the Cam3D passed in.
    /// </summary>
    internal static class DomainReader
    {
        #region Internal Methods

        /// <summary>
        /// Builds cam3D.ProjectStructure.Contracts from the buffer's contract records, copying
        /// Description, Name and Id. For example, three source contracts give a new Contracts
        /// collection holding three Contract objects in the same order as the source list.
        /// </summary>
        internal static void ReadContracts( _Cam3D buffer, ValvoNia.Cad.Cam3D.Cam3D cam3D)
        {
            // Every reader here treats a missing section as an error and raises
            // ArgumentNullException with "CAM3D file content" as its parameter name. A null buffer
            // itself fails earlier, with a NullReferenceException on this access.
            if( buffer.ProjectStructure == null)
            {
                throw new System.ArgumentNullException( "CAM3D file content");
            }

            // The target collection is replaced only when the source list exists and has at least
            // one entry. With a null or empty source, the existing cam3D collection is left
            // untouched rather than cleared, and cam3D.ProjectStructure is not read at all, so it
            // may be null in that case.
            if(( buffer.ProjectStructure.Contracts != null) && (( buffer.ProjectStructure.Contracts.Count > 0)))
            {                
                cam3D.ProjectStructure.Contracts = new Contracts();
                
                Contract c;
                foreach( _Contract item in buffer.ProjectStructure.Contracts)
                {
                    // A new Contract per iteration keeps the added entries distinct, even though
                    // the variable is declared outside the loop.
                    c               = new Contract();
                    c.Description   = item.Description;
                    c.Name          = item.Name;
                    c.Id            = item.Id;
                    cam3D.ProjectStructure.Contracts.Add( c);
                }                
            }
        }


        #endregion
        #region Internal Methods

        /// <summary>
        /// Builds cam3D.ProjectStructure.Projects, copying each project's scalar fields and then
        /// its address list. ContractId and CustomerId are copied as plain values and are not
        /// checked against any contract or customer.
        /// </summary>
        internal static void ReadProjects( _Cam3D buffer, ValvoNia.Cad.Cam3D.Cam3D cam3D)
        {
            if( buffer.ProjectStructure == null)
            {
                throw new System.ArgumentNullException( "CAM3D file content");
            }

            if(( buffer.ProjectStructure.Projects != null) && (( buffer.ProjectStructure.Projects.Count > 0)))
            {                
                cam3D.ProjectStructure.Projects = new Projects();
                
                Project         c;
                foreach( _Project item in buffer.ProjectStructure.Projects)
                {
                    c                 = new Project();
                    c.SourceName      = item.SourceName;
                    c.EndDate         = item.EndDate;
                    c.Comment1        = item.Comment1;
                    c.ExecutionClass  = item.ExecutionClass;
                    c.Comment2        = item.Comment2;
                    c.StartDate       = item.StartDate;
                    c.Obj             = item.Obj;
                    c.Id              = item.Id;
                    c.Manager         = item.Manager;
                    c.CustomerId      = item.CustomerId;
                    c.Description     = item.Description;
                    c.ContractId      = item.ContractId;
                    c.Origin          = item.Origin;
                    c.Name            = item.Name;
                    c.Comment3        = item.Comment3;
                    
                    // Addresses is assigned only for a project with at least one source address,
                    // so a project without addresses keeps whatever value a new Project gives
                    // Addresses by default.
                    if(( item.Addresses != null) && (( item.Addresses.Count > 0)))
                    {
                        c.Addresses = new ProjectAddresses();

                        ProjectAddress  pa;
                        foreach( _ProjectAddress pai in item.Addresses)
                        {
                            pa              = new ProjectAddress();
                            pa.Description  = pai.Description;
                            pa.AddressId    = pai.AddressId;
                            pa.Name         = pai.Name;
                            pa.Id           = pai.Id;
                            c.Addresses.Add( pa);
                        }
                    }                    

                    // The project is added only after its addresses are attached, so each entry is
                    // complete by the time it joins the collection.
                    cam3D.ProjectStructure.Projects.Add( c);
                }                
            }
        }

        /// <summary>
        /// Builds cam3D.ProjectStructure.Drawings. Unlike projects, assemblies and parts, drawings
        /// have no nested list, so each source drawing maps to exactly one Drawing with eleven
        /// fields copied.
        /// </summary>
        internal static void ReadDrawings( _Cam3D buffer, ValvoNia.Cad.Cam3D.Cam3D cam3D)
        {
            if( buffer.ProjectStructure == null)
            {
                throw new System.ArgumentNullException( "CAM3D file content");
            }

            if(( buffer.ProjectStructure.Drawings != null) && (( buffer.ProjectStructure.Drawings.Count > 0)))
            {                
                cam3D.ProjectStructure.Drawings = new Drawings();
                
                Drawing         c;
                foreach( _Drawing item in buffer.ProjectStructure.Drawings)
                {
                    c                   = new Drawing();
                    c.Description       = item.Description;
                    c.Designer          = item.Designer;
                    c.Quantity          = item.Quantity;
                    c.Comment3          = item.Comment3;
                    c.ExecutionClass    = item.ExecutionClass;
                    c.Name              = item.Name;
                    c.Comment1          = item.Comment1;
                    c.Comment2          = item.Comment2;
                    c.Id                = item.Id;
                    c.ProjectId         = item.ProjectId;
                    c.DeliveryDate      = item.DeliveryDate;

                    cam3D.ProjectStructure.Drawings.Add( c);
                }                
            }
        }

        /// <summary>
        /// Builds cam3D.ProjectStructure.Assemblies with each assembly's dimensions, texts and
        /// MainPartId, followed by two optional nested lists: its drawing references and its items.
        /// </summary>
        internal static void ReadAssemblies( _Cam3D buffer, ValvoNia.Cad.Cam3D.Cam3D cam3D)
        {
            if( buffer.ProjectStructure == null)
            {
                throw new System.ArgumentNullException( "CAM3D file content");
            }

            if(( buffer.ProjectStructure.Assemblies != null) && (( buffer.ProjectStructure.Assemblies.Count > 0)))
            {                
                cam3D.ProjectStructure.Assemblies = new Assemblies();
                
                Assembly        c;
                foreach( _Assembly item in buffer.ProjectStructure.Assemblies)
                {
                    c               = new Assembly();
                    c.Number        = item.Number;
                    c.Comment2      = item.Comment2;
                    c.Name          = item.Name;
                    c.Length        = item.Length;
                    c.ExecutionClass= item.ExecutionClass;
                    c.Width         = item.Width;
                    c.Description   = item.Description;
                    c.Comment1      = item.Comment1;
                    c.Comment3      = item.Comment3;
                    c.Depth         = item.Depth;
                    c.Id            = item.Id;
                    c.MainPartId    = item.MainPartId;

                    // Each AssemblyDrawing holds a DrawingId and a Quantity, which point at
                    // entries produced by ReadDrawings by id only.
                    if(( item.Drawings != null) && (( item.Drawings.Count > 0)))
                    {
                        c.Drawings = new AssemblyDrawings();

                        AssemblyDrawing  ad;
                        foreach( _AssemblyDrawing adi in item.Drawings)
                        {
                            ad             = new AssemblyDrawing();
                            ad.Id          = adi.Id;
                            ad.DrawingId   = adi.DrawingId;
                            ad.Quantity    = adi.Quantity;
                            c.Drawings.Add( ad);
                        }
                    }

                    // The source Items list becomes AssemblyItems in the model. Each item keeps
                    // its Order and AssemblyDrawingId exactly as read, with no sorting or lookup.
                    if(( item.Items != null) && (( item.Items.Count > 0)))
                    {
                        c.AssemblyItems = new AssemblyItems();

                        AssemblyItem    ai;
                        foreach( _AssemblyItem aiI in item.Items)
                        {
                            ai                      = new AssemblyItem();
                            ai.Matrix               = aiI.Matrix;
                            // Guids is always created, even when the source item has no guid, so
                            // every assembly item ends with a collection holding zero or one
                            // AssemblyGuid.
                            ai.Guids                = new AssemblyGuids();
                            ai.Order                = aiI.Order;
                            ai.AssemblyDrawingId    = aiI.AssemblyDrawingId;
                            ai.Id                   = aiI.Id;
                            // The source item carries a single Guid object rather than a list.
                            // When present, it becomes the one entry, with ExternalGuid,
                            // InternalGuid and ExternalId copied.
                            if( aiI.Guid != null)
                            {
                                AssemblyGuid g;
                                g               = new AssemblyGuid();
                                g.ExternalGuid  = aiI.Guid.ExternalGuid;
                                g.InternalGuid  = aiI.Guid.InternalGuid;
                                g.ExternalId    = aiI.Guid.ExternalId;
                                ai.Guids.Add( g);
                            }
                            c.AssemblyItems.Add( ai);
                        }
                    }
                    cam3D.ProjectStructure.Assemblies.Add( c);
                }                
            }
        }

        /// <summary>
        /// Builds cam3D.ProjectStructure.Parts with each part's codes, weights and ids for
        /// material, treatment, painting, product and profile item, then its assembly links and its
        /// items.
        /// </summary>
        internal static void ReadParts( _Cam3D buffer, ValvoNia.Cad.Cam3D.Cam3D cam3D)
        {
            if( buffer.ProjectStructure == null)
            {
                throw new System.ArgumentNullException( "CAM3D file content");
            }

            if(( buffer.ProjectStructure.Parts != null) && (( buffer.ProjectStructure.Parts.Count > 0)))
            {                
                cam3D.ProjectStructure.Parts = new Parts();
                
                Part            c;
                foreach( _Part item in buffer.ProjectStructure.Parts)
                {
                    c                   = new Part();
                    c.ProductSurcharge  = item.ProductSurcharge;
                    c.Code              = item.Code;
                    c.Number            = item.Number;
                    c.MaterialId        = item.MaterialId;
                    c.Unit              = item.Unit;
                    c.Name              = item.Name;
                    c.NetWeight         = item.NetWeight;
                    c.Id                = item.Id;
                    c.TreatmentId       = item.TreatmentId;
                    c.ExecutionClass    = item.ExecutionClass;
                    c.DefaultCadGeometry= item.DefaultCadGeometry;
                    c.Comment3          = item.Comment3;
                    c.Comment2          = item.Comment2;
                    c.ProductId         = item.ProductId;
                    c.GrossWeight       = item.GrossWeight;
                    c.Comment1          = item.Comment1;
                    c.PaintingId        = item.PaintingId;
                    c.ProfileItemId     = item.ProfileItemId;
                    c.Comment4          = item.Comment4;
                    c.Description       = item.Description;
                    c.ClassNumber       = item.ClassNumber;

                    // Each PartAssembly records an AssemblyId together with a Quantity.
                    if(( item.Assemblies != null) && (( item.Assemblies.Count > 0)))
                    {
                        c.Assemblies = new PartAssemblies();

                        PartAssembly  ad;
                        foreach( _PartAssembly adi in item.Assemblies)
                        {
                            ad             = new PartAssembly();
                            ad.Id          = adi.Id;
                            ad.Quantity    = adi.Quantity;
                            ad.AssemblyId  = adi.AssemblyId;
                            c.Assemblies.Add( ad);
                        }
                    }

                    // As with assemblies, the source Items list becomes PartItems, and each part
                    // item also keeps a BoundingBox and a PartAssemblyId.
                    if(( item.Items != null) && (( item.Items.Count > 0)))
                    {
                        c.PartItems = new PartItems();

                        PartItem    ai;
                        foreach( _PartItem aiI in item.Items)
                        {
                            ai               = new PartItem();
                            ai.BoundingBox   = aiI.BoundingBox;
                            ai.PartAssemblyId= aiI.PartAssemblyId;
                            ai.Order         = aiI.Order;
                            ai.Matrix        = aiI.Matrix;
                            ai.Id            = aiI.Id;
                            // Unlike assembly items, a part item gets a Guids collection only when
                            // its source has at least one guid, and that collection may hold
                            // several. Each PartGuid also keeps an AssemblyItemId.
                            if(( aiI.Guids != null) && (( aiI.Guids.Count > 0)))
                            {
                                ai.Guids = new PartGuids();

                                PartGuid    g;
                                foreach( _PartGuid gI in aiI.Guids)
                                {
                                    g               = new PartGuid();
                                    g.ExternalGuid  = gI.ExternalGuid;
                                    g.AssemblyItemId= gI.AssemblyItemId;
                                    g.ExternalId    = gI.ExternalId;
                                    g.Id            = gI.Id;
                                    g.InternalGuid  = gI.InternalGuid;
                                    ai.Guids.Add( g);
                                }
                            }
                            c.PartItems.Add( ai);
                        }
                    }

                    // Parts are added in source order, after their nested lists are attached.
                    cam3D.ProjectStructure.Parts.Add( c);
                }                
            }
        }
        #endregion
    }
}
