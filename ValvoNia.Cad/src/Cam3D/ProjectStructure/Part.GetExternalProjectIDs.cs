namespace ValvoNia.Cad.Cam3D.ProjectStructure
{
    using System.Linq;
    using ValvoNia.Cad.Cam3D.BaseData;
    using ValvoNia.Cad.Cam3D.ProfileItems;
    using ValvoNia.Cad.Cam3D.Toolings;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    /// <summary>
    /// Class to represents a project part.
    /// </summary>
    public sealed partial class Part : Cam3DList<ICam3DItem>, IEquatable<Part>, ICam3DItemView<PartView>, ICam3DItem, ICloneable, IDisposable, ICam3DListView<PartStructuresView, PartStructureView>, ICam3DListView<PartToolingsView, PartToolingView>
    {
        /// <summary>
        /// Get the External Project IDs (Assembly GUIDs + Part GUIDs) associated to the Part
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, List<string>> GetExternalProjectIDs()
        {
            // The keys are external assembly IDs, and each value holds the external part IDs under
            // that assembly. Assemblies without an external ID are skipped with all their parts.
            Dictionary<string, List<string>> externalProjectIDs = new Dictionary<string, List<string>>();
            Dictionary<AssemblyGuid, List<PartGuid>> projectGuids = this.GetProjectGUIDs();
            if (projectGuids != null)
            {
                foreach (AssemblyGuid assemblyGuid in projectGuids.Keys.ToList())
                {
                    if (!string.IsNullOrEmpty(assemblyGuid.ExternalId))
                    {
                        // Separate assembly GUIDs can share one external ID, so their part IDs are
                        // merged into a single list.
                        if (!externalProjectIDs.ContainsKey(assemblyGuid.ExternalId))
                        {
                            // An assembly with an external ID gets an entry even when none of its
                            // parts has one, so a value can be an empty list.
                            externalProjectIDs.Add(assemblyGuid.ExternalId, new List<string>());
                        }
                        foreach (PartGuid partGuid in projectGuids[assemblyGuid])
                        {
                            if (!string.IsNullOrEmpty(partGuid.ExternalId))
                            {
                                externalProjectIDs[assemblyGuid.ExternalId].Add(partGuid.ExternalId);
                            }
                        }
                    }
                }
            }           
            // An empty result is reported as null rather than as an empty dictionary, and callers
            // must test for null.
            if (externalProjectIDs.Count > 0)
            {
                return externalProjectIDs;
            }
            return null;
        }
        /// <summary>
        /// Get list of external part guids
        /// </summary>
        /// <param name="assemblyItemId"></param>
        /// <returns></returns>
        public List<string> GetExternalIDs(int assemblyItemId)
        {
            List<string> externalPartGuids = new List<string>();
            // GetGUIDs is evaluated twice, once for the null test and once for the loop.
            if (this.GetGUIDs(assemblyItemId) != null)
            {
                foreach (PartGuid item in this.GetGUIDs(assemblyItemId))
                {
                    if (!string.IsNullOrEmpty(item.ExternalId))
                    {
                        externalPartGuids.Add(item.ExternalId);
                    }
                }
            }
            // Like GetExternalProjectIDs, no external IDs yields null rather than an empty list.
            if (externalPartGuids.Count > 0)
            {
                return externalPartGuids;
            }
            return null;
        }
        /// <summary>
        /// Get an external GUID of a Part.
        /// </summary>
        /// <param name="guid">The external Guid to find.</param>
        /// <returns>The Part external GUID or NULL if not found.</returns>
        public PartGuid GetExternalGUID(string guid)
        {
            if (this.PartItems != null)
            {
                if (this.PartItems.Count > 0)
                {
                    foreach (PartItem item in this.PartItems)
                    {
                        // The first matching GUID across all part items wins. The comparison is
                        // ordinal and case-sensitive. GetGUIDs is assumed never to return null
                        // here.
                        foreach (PartGuid itemGuid in item.GetGUIDs())
                        {
                            if (itemGuid != null)
                            {
                                if (itemGuid.ExternalGuid == guid)
                                {
                                    return itemGuid;
                                }
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the Material of a Part.
        /// </summary>
        /// <returns>The Material of a Part.</returns>
        public Material GetMaterial()
        {
            // An id of -1 or lower means the part has no material assigned. The same convention
            // applies to the other base-data ids below.
            if (materialId > (-1))
            {
                if (ItemCam3D != null)
                {
                    return ItemCam3D.BaseData.Materials.GetItemById(materialId);
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the Treatment of a Part.
        /// </summary>
        /// <returns>The Treatment of a Part.</returns>
        public Treatment GetTreatment()
        {
            if (treatmentId > (-1))
            {
                if (ItemCam3D != null)
                {
                    return ItemCam3D.BaseData.Treatments.GetItemById(treatmentId);
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the Painting of a Part.
        /// </summary>
        /// <returns>The Painting of a Part.</returns>
        public Painting GetPainting()
        {
            if (paintingId > (-1))
            {
                if (ItemCam3D != null)
                {
                    return ItemCam3D.BaseData.Paintings.GetItemById(paintingId);
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the ProfileGroup of a Part.
        /// </summary>
        /// <returns>The ProfileGroup of a Part.</returns>
        public ProfileGroup GetProfileGroup()
        {
            if (profileGroupId > (-1))
            {
                if (ItemCam3D != null)
                {
                    return ItemCam3D.BaseData.ProfileGroups.GetItemById(profileGroupId);
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the Profile of a Part.
        /// </summary>
        /// <returns>The Profile of a Part.</returns>
        public Profile GetProfile()
        {
            ProfileItem item = this.GetProfileItem();
            if (item != null)
            {
                return item.GetProfile();
            }
            return null;
        }

        /// <summary>
        /// Returns the Product of a Part.
        /// </summary>
        /// <returns>The Product of a Part.</returns>
        public Product GetProduct()
        {
            if (productId > (-1))
            {
                if (ItemCam3D != null)
                {
                    return ItemCam3D.BaseData.Products.GetItemById(productId);
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the ProfileItem of a Part.
        /// </summary>
        /// <returns>A ProfileItem.</returns>
        public ProfileItem GetProfileItem()
        {
            if (profileItemId > (-1))
            {
                if (ItemCam3D != null)
                {
                    // GetProfileItem and GetPartProfileItem read the same collection by the same
                    // id. This one returns it typed as the base ProfileItem.
                    return ItemCam3D.ProfileItems.PartProfileItems.GetItemById(profileItemId);
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the PartProfileItem of a Part.
        /// </summary>
        /// <returns>A PartProfileItem.</returns>
        public PartProfileItem GetPartProfileItem()
        {
            if (profileItemId > (-1))
            {
                if (ItemCam3D != null)
                {
                    return ItemCam3D.ProfileItems.PartProfileItems.GetItemById(profileItemId);
                }
            }
            return null;
        }

        /// <summary>
        /// Update the part profile dimensions (length and lateral width).
        /// </summary>
        public void UpdatePartProfileDimensions()
        {
            // Only toolings whose type is Contour are cast to the contour type, so the cast
            // assumes every Contour tooling is a PartContour. The list is never null after ToList;
            // the null test never fires.
            List<ValvoNia.Cad.Cam3D.Toolings.PartContour> partContours = this.GetToolings().Toolings.Where(t => t.ToolingType == ToolingType.Contour).Cast<ValvoNia.Cad.Cam3D.Toolings.PartContour>().ToList();
            if (partContours != null)
            {
                if (partContours.Count > 0)
                {
                    // Without a part profile item there is nothing to update, and the contours are
                    // ignored.
                    PartProfileItem partProfileItem = this.GetPartProfileItem();
                    if (partProfileItem != null)
                    {
                        //Update length
                        double minXSize = partContours.Min(c => c.Contour.BoundingBox.Xmin);
                        double maxXSize = partContours.Max(c => c.Contour.BoundingBox.Xmax);
                        partProfileItem.Length = Math.Abs(maxXSize - minXSize);
                        //Update Width if needed
                        if (partProfileItem.ProfileType == ProfileType.Plate)
                        {
                            // The Y extent of the union of contour boxes works the same way as
                            // length. For example, boxes spanning Y -20..180 and 0..200 give a
                            // width of 220.
                            double minYSize = partContours.Min(c => c.Contour.BoundingBox.Ymin);
                            double maxYSize = partContours.Max(c => c.Contour.BoundingBox.Ymax);
                            partProfileItem.Width = Math.Abs(maxYSize - minYSize);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns a list of all assemblies associated to a Part.
        /// </summary>
        /// <returns>A list of Assemblies.</returns>
        public List<Assembly> GetAssemblies()
        {
            // Assembly ids that no longer resolve are dropped silently, so the list can be shorter
            // than Assemblies or empty.
            if (this.Assemblies != null)
            {
                if (ItemCam3D != null)
                {
                    List<Assembly> assemblies = new List<Assembly>();
                    foreach (PartAssembly partAssembly in this.Assemblies)
                    {
                        Assembly assembly = ItemCam3D.ProjectStructure.Assemblies.GetItemById(partAssembly.AssemblyId);
                        if (assembly != null)
                        {
                            assemblies.Add(assembly);
                        }
                    }
                    return assemblies;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the list of Assemblies of a Part by drawing
        /// </summary>
        /// <param name="drawingName">Drawing name.</param>
        /// <returns>A list of Assemblies of a Part.</returns>
        public List<Assembly> GetAssembliesByDrawing(string drawingName)
        {
            if (this.Assemblies != null)
            {
                if (ItemCam3D != null)
                {
                    List<Assembly> assemblies = new List<Assembly>();
                    foreach (PartAssembly partAssembly in this.Assemblies)
                    {
                        Assembly assembly = ItemCam3D.ProjectStructure.Assemblies.GetItemById(partAssembly.AssemblyId);
                        if (assembly != null)
                        {
                            List<Drawing> drawings = assembly.GetDrawings();
                            if (drawings != null)
                            {
                                foreach (Drawing drawing in drawings)
                                {
                                    if (drawing != null)
                                    {
                                        if (drawing.Name == drawingName)
                                        {
                                            // An assembly is added once for every drawing with
                                            // that name, so duplicate drawing names add it more
                                            // than once.
                                            assemblies.Add(assembly);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    return assemblies;
                }
            }
            return null;
        }

        /// <summary>
        /// Get an assembly of a Part.
        /// </summary>
        /// <param name="assemblyName">The assemblyName to find.</param>
        /// <returns>The Part Assembly or NULL if not found.</returns>
        public Assembly GetAssembly(string assemblyName)
        {
            if (this.Assemblies != null)
            {
                if (ItemCam3D != null)
                {
                    foreach (PartAssembly partAssembly in this.Assemblies)
                    {
                        Assembly assembly = ItemCam3D.ProjectStructure.Assemblies.GetItemById(partAssembly.AssemblyId);
                        if (assembly != null)
                        {
                            // The first assembly matching the name by exact, case-sensitive
                            // comparison is returned.
                            if (assembly.Name == assemblyName)
                            {
                                return assembly;
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Get a Drawing of a Part.
        /// </summary>
        /// <param name="drawingName">Drawing name to get.</param>
        /// <returns>The Drawing of a part.</returns>
        public Drawing GetDrawing(string drawingName)
        {
            // GetDrawings builds and sorts the whole list on each call, and here it is called
            // twice.
            if (this.GetDrawings() != null)
            {
                if (ItemCam3D != null)
                {
                    foreach (Drawing drawing in this.GetDrawings())
                    {
                        if (drawing != null)
                        {
                            if (drawing.Name == drawingName)
                            {
                                return drawing;
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first Assembly of a part.
        /// </summary>
        /// <returns>The first Assembly of a part.</returns>
        public Assembly GetFirstAssembly()
        {
            if (this.Assemblies != null)
            {
                if (this.Assemblies.Count > 0)
                {
                    if (ItemCam3D != null)
                    {
                        // Only the first entry is resolved. If its id is stale, null is returned
                        // even when later assemblies exist.
                        PartAssembly partAssembly = this.Assemblies[0];
                        return ItemCam3D.ProjectStructure.Assemblies.GetItemById(partAssembly.AssemblyId);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// To know if a part is a main part
        /// </summary>
        /// <param name="assemblyName">Name of the assembly part</param>
        /// <returns>True if the part is a main part</returns>
        public bool IsMainPart(string assemblyName = "")
        {
            bool isMainPart = true;
            // GetAssemblies returns null when there are no assemblies or no ItemCam3D, and this
            // loop then treats it as an empty list.
            foreach (Assembly assembly in this.GetAssemblies() ?? new List<Assembly>())
            {
                // Assembly Name : if empty then it will take all the assemblies
                if (string.IsNullOrEmpty(assemblyName) || (!string.IsNullOrEmpty(assemblyName) && assembly.Name == assemblyName))
                {
                    // If any considered assembly has no main part, or a different one, the result
                    // is false. If the part has no matching assembly, the result stays true, so a
                    // part with no assemblies reports true.
                    if (assembly.GetMainPart() == null || assembly.GetMainPart().Id != this.Id)
                    {
                        isMainPart = false;
                    }
                }
            }
            return isMainPart;
        }

        /// <summary>
        /// Determines if the <see cref="ValvoNia.Cad.Cam3D.ProjectStructure.Part.IsMainPart"/> is ambiguous in the specified <see cref="ValvoNia.Cad.Cam3D.ProjectStructure.Part"/> .
        /// </summary>
        /// <returns>True if the <see cref="ValvoNia.Cad.Cam3D.ProjectStructure.Part.IsMainPart"/> is ambiguous in the specified <see cref="ValvoNia.Cad.Cam3D.ProjectStructure.Part"/> ; otherwise, false.</returns>
        public bool IsAmbiguousMainPart()
        {
            bool isMainPart = false;
            bool IsOtherMainPart = false;
            foreach (Assembly assembly in this.GetAssemblies() ?? new List<Assembly>())
            {
                // An assembly without a main part counts as having another main part. This
                // compares against the field id, while IsMainPart compares against Id.
                if (assembly.GetMainPart() != null && assembly.GetMainPart().Id == this.id)
                {
                    isMainPart = true;
                }
                else
                {
                    IsOtherMainPart = true;
                }
            }
            // The result is true when exactly one of the two flags is set. That means every
            // assembly has this part as its main part, or none does. A mix of both returns false,
            // and so does having no assemblies.
            if (isMainPart != IsOtherMainPart) 
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gets a list of Drawings associated to a Part.
        /// </summary>
        /// <returns>The list of Drawings associated to a Part.</returns>
        public List<Drawing> GetDrawings()
        {
            List<Drawing> drawings = default;
            if (ItemCam3D != null)
            {
                List<Assembly> assemblies = this.GetAssemblies();
                if (assemblies != null)
                {
                    drawings = new List<Drawing>();
                    // If the assembly list is empty, control falls through to the final return, so
                    // the method gives null rather than an empty list.
                    if (assemblies.Count > 0)
                    {
                        foreach (Assembly assembly in assemblies)
                        {
                            List<Drawing> assemblyDrawings = assembly.GetDrawings();
                            if (assemblyDrawings != null)
                            {
                                foreach (Drawing assemblyDrawing in assemblyDrawings)
                                {
                                    if (!drawings.Contains(assemblyDrawing))
                                    {
                                        drawings.Add(assemblyDrawing);
                                    }
                                }
                            }
                        }
                        // Drawings shared by several assemblies are added once, using Contains and
                        // the type's equality. The result is sorted by Id so the order does not
                        // depend on which assembly came first.
                        return drawings.OrderBy(d => d.Id).ToList();
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first Drawing associated to a Part.
        /// </summary>
        /// <returns>The first Drawing associated to a Part.</returns>
        public Drawing GetFirstDrawing()
        {
            if (ItemCam3D != null)
            {
                Assembly assembly = this.GetFirstAssembly();
                if (assembly != null)
                {
                    return assembly.GetFirstDrawing();
                }
            }
            return null;
        }
        public Project GetProject()
        {
            if (ItemCam3D != null)
            {
                // The project is taken from the first drawing of the first assembly only. Other
                // assemblies and drawings are not consulted.
                Drawing drawing = this.GetFirstDrawing();
                if (drawing != null)
                {
                    return drawing.GetProject();
                }
                // A part with no drawing through its first assembly falls back to the first
                // project of the structure.
                if (ItemCam3D.ProjectStructure.Projects != null)
                {
                    if (ItemCam3D.ProjectStructure.Projects.Count > 0)
                    {
                        return ItemCam3D.ProjectStructure.Projects.GetFirst();
                    }
                }
            }
            return null;
        }
        public Contract GetContract()
        {
            if (ItemCam3D != null)
            {
                Project project = this.GetProject();
                if (project != null)
                {
                    return project.GetContract();
                }
            }
            return null;
        }
    }
}
