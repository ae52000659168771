/*
 * Builds one XML file for the first assembly in a CAD row's project structure. It first collects
 * each exportable part's graphics into the shared `parts` and `solids` maps, then builds a
 * `TAssemblyItem` node for the assembly item, placement and quantity included. Each exportable
 * part's items become accessory nodes with hole features attached. The node is serialized into a
 * numbered folder under the target directory, and the folder is recorded in `folderGroups` under
 * the project name. Errors come back as a message string, and success as null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ValvoNia.Base;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Geometry.Geometry3D;
using NormeLin.Plm;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Cam3D;
using Jalvavel.Forms.Plm;
using Jalvavel.Graphics;
using Jalvavel.Interfaces.Plm.Tallalor.Xml;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Base.Link;
using ProjectStructure = ValvoNia.Cad.Cam3D.ProjectStructure;
using Data = NormeLin;
using Directory = System.IO.Directory;

namespace Jalvavel.Interfaces.Plm.Tallalor
{
  public partial class Export : IProjectExport
  {
    #region Private

    /// <summary>
    /// Returns null after an XML file is written, an `I18n` message otherwise, or the text of any
    /// exception thrown inside, including the argument checks below.
    /// </summary>
    private string ExportAssemblyToXml(Data.Plm.Assembly.Assembly_Row row, string dirPath)
    {
      try
      {
        // These exceptions are caught by the outer handler, so a caller with an empty path or null
        // row gets the message string back, not an exception.
        if (string.IsNullOrEmpty(dirPath))
        {
          throw new ArgumentNullException(I18n.Get(4753));
        }
        if (row == null)
        {
          throw new ArgumentNullException(I18n.Get(4781));
        }
        Cam3DAssemblyRowManager assemblyRowManager = row.GetManager();
        ValvoNia.Cad.Cam3D.Cam3D assembly = assemblyRowManager.Cam3D;
        // `Graphics` is checked only after this refresh, so the refresh must stay ahead of that
        // test.
        assemblyRowManager.UpdateGraphics(false);
        if (assembly != null && assembly.Type == Cam3DType.Assembly)
        {
          if (assemblyRowManager.Graphics != null)
          {
            // Only the first assembly of the project structure is considered; it needs a project,
            // and both it and the project need non-empty names.
            ProjectStructure.Assembly currentAssembly = assembly.ProjectStructure.Assemblies.GetFirst();
            if (currentAssembly != null && currentAssembly.GetProject() != null && !string.IsNullOrEmpty(currentAssembly.Name) &&
              !string.IsNullOrEmpty(currentAssembly.GetProject().Name))
            {
              Part mainPart = currentAssembly.GetMainPart();
              if (mainPart != null)
              {
                PartItems items = mainPart.PartItems;
                if (items != null && items.Count > 0)
                {
                  // Initialize graphics
                  projectPreview = currentAssembly.GetGraphics(false);
                  // The part graphics, solid, face and part maps are replaced on each call, so
                  // nothing from an earlier row carries over.
                  this.partGraphics = projectPreview.GetPartItems(-1);
                  solids = new Dictionary<int, devDept.Eyeshot.Entities.Solid>();
                  this.faces = new Dictionary<int, List<Face3D>>();
                  parts = new Dictionary<int, Part>();
                  foreach (int partItemKey in this.partGraphics.Keys)
                  {
                    PartGraphics partGraphics = this.partGraphics[partItemKey];
                    // Only part entries with an id above -1 are kept. `parts` is keyed by the item
                    // key and `solids` by the part id, so several items of one part share the
                    // first non-null mesh.
                    if (partGraphics != null && partGraphics.Type == EntityType.Part && partGraphics.Id > -1)
                    {
                      if (!parts.ContainsKey(partItemKey))
                      {
                        parts.Add(partItemKey,
                          currentAssembly.ItemCam3D.ProjectStructure.Parts.GetItemById(partGraphics.Id));
                      }
                      if (!solids.ContainsKey(partGraphics.Id))
                      {
                        devDept.Eyeshot.Entities.Solid solid = GetGraphicsMesh(partGraphics, exportOptions.UseRealProfiles);
                        if (solid != null)
                        {
                          solids.Add(partGraphics.Id, solid);
                        }
                      }
                    }
                  }

                  // When the main part is not exportable, nothing is written and the `4781`
                  // message is returned.
                  if (IsPartExportable(mainPart))
                  {
                    // Create node assembly
                    AssemblyItems assemblyItems = currentAssembly.AssemblyItems;
                    if (assemblyItems != null && assemblyItems.Count > 0)
                    {
                      // `i` is the item's position in this assembly, while `partCounter` keeps
                      // running across calls.
                      int i = -1;
                      foreach (AssemblyItem assemblyItem in currentAssembly.AssemblyItems)
                      {
                        // partCounter is incremented before the export check, so it also
                        // counts items that are skipped or have no name, and the numbers in folder
                        // and file names can have gaps.
                        partCounter++;
                        i++;
                        // Same as `ExplodeQuantity || i == 0`. Without exploding, only the first
                        // item is handled, and its quantity comes from the drawing sum in
                        // `CreateItemNode`.
                        if (exportOptions.ExplodeQuantity || (!exportOptions.ExplodeQuantity && i == 0))
                        {
                          TAssemblyItem xStructureNode = new TAssemblyItem();
                          CreateItemNode(xStructureNode, currentAssembly, assemblyItem);
                          // An item whose node has no name is skipped, and the loop moves on to
                          // the next item.
                          if (!string.IsNullOrEmpty(xStructureNode.Name))
                          {
                            InitializeTechnicalSheetGeometry(xStructureNode, currentAssembly, assemblyItem);
                            // Create secondary parts
                            List<Part> secondaries = new List<Part>();
                            // The main part goes first, so its items come before those of the
                            // secondary parts in `Accessories`.
                            secondaries.Add(mainPart);
                            List<Part> parts = currentAssembly.GetSecondaries();
                            if (parts != null && parts.Count > 0)
                            {
                              secondaries.AddRange(currentAssembly.GetSecondaries());
                            }
                            // Export part graphics
                            solidCounter = 0;
                            // `solidCounter` restarts at zero for each node and counts every part
                            // item visited, including items whose accessory node has no name and
                            // is dropped.
                            foreach (Part secondary in secondaries)
                            {
                              if (IsPartExportable(secondary))
                              {
                                // Needs the entry for this part id that the graphics loop above
                                // may have added to `solids`.
                                InitializeGraphicsMesh(secondary);
                                PartItems secondaryItems = secondary.PartItems;
                                if (secondaryItems!= null && secondaryItems.Count > 0)
                                {
                                  foreach (PartItem accessoryItem in secondary.PartItems)
                                  {
                                    solidCounter++;
                                    TAccessoryItem xAccessoryItem = new TAccessoryItem();
                                    CreateAccessoryNode(xAccessoryItem, xStructureNode, currentAssembly, assemblyItem, secondary, accessoryItem);

                                    // HOLES
                                    if (!string.IsNullOrEmpty(xAccessoryItem.Name))
                                    {
                                      // Hole features are added only to named accessories, and
                                      // each accessory joins the node only after all five feature
                                      // kinds have been applied.
                                      CreateFeatureHoleRound(xAccessoryItem, xStructureNode, currentAssembly, assemblyItem, secondary, accessoryItem);
                                      CreateFeatureHoleRectangular(xAccessoryItem, xStructureNode, currentAssembly, assemblyItem, secondary, accessoryItem);
                                      CreateFeatureHoleUShaped(xAccessoryItem, xStructureNode, currentAssembly, assemblyItem, secondary, accessoryItem);
                                      CreateFeatureHoleThreaded(xAccessoryItem, xStructureNode, currentAssembly, assemblyItem, secondary, accessoryItem);
                                      CreateFeatureHoleSlotted(xAccessoryItem, xStructureNode, currentAssembly, assemblyItem, secondary, accessoryItem);
                                      xStructureNode.Accessories.Add(xAccessoryItem);
                                    }
                                  }
                                }
                              }
                            }

                            // Write XML file
                            string assemblyDir = StringFunctions.ReplaceInvalidFileChars(currentAssembly.Name);
                            // For example, a sanitized assembly name `Frame` with `partCounter` at
                            // 4 gives folder `dirPath/Frame_4` and file `Frame_4.xml` inside it.
                            string assemblyName = assemblyDir + "_" + partCounter;
                            // `folderGroups` maps each project name to its written folder names,
                            // and a folder name is not added twice.
                            if (!folderGroups.ContainsKey(currentAssembly.GetProject().Name))
                            {
                              folderGroups.Add(currentAssembly.GetProject().Name, new List<string>());
                            }
                            if (!folderGroups[currentAssembly.GetProject().Name].Contains(assemblyName))
                            {
                              folderGroups[currentAssembly.GetProject().Name].Add(assemblyName);
                            }
                            string currentSaveFolder = Path.Combine(dirPath, assemblyName);
                            if (!Directory.Exists(currentSaveFolder))
                            {
                              Directory.CreateDirectory(currentSaveFolder);
                            }
                            string xmlFullFilePath = Path.Combine(currentSaveFolder, assemblyDir + "_" + partCounter + ".xml");
                            Serializer.Serialize(xStructureNode, xmlFullFilePath);
                            // Returns as soon as one file is written, so later assembly items in
                            // the loop are not handled in this call.
                            return null;
                          }
                        }
                        else
                        {
                          // Reached only when not exploding quantities and `i` is past zero, which
                          // ends the loop after the first item.
                          break;
                        }
                      }
                    }
                    // Reached when the assembly has no items or no item produced a named node.
                    return I18n.Get(5788);
                  }
                  return I18n.Get(4781);
                }
              }
              // Reached when the main part is null or has no part items.
              return I18n.Get(4781);
            }
          }
        }
      }
      catch (Exception e)
      {
        // Any exception thrown here, including a missing key in the graphics maps, ends the export
        // with its message and no file.
        return e.Message;
      }
      // Reached when the row is not an assembly, its graphics are null or its first assembly fails
      // the name checks.
      return I18n.Get(5788);
    }

    /// <summary>
    /// Caches the face list of a part's solid in `faces`, once per part id. Calls after the first
    /// leave the cache unchanged.
    /// </summary>
    private void InitializeGraphicsMesh(Part part)
    {
      if (part == null)
      {
        throw new ArgumentNullException(I18n.Get(4344));
      }
      // The part id must be a key in `solids`; the indexer throws `KeyNotFoundException` if the
      // mesh was never stored.
      devDept.Eyeshot.Entities.Solid solid = solids[part.Id];
      if (solid != null)
      {
        if (!this.faces.ContainsKey(part.Id))
        {
          List<Face3D> faces = ValvoNia.Cad.Graphics.EyeshotHelper.GetFaces(solid);
          // The empty list is stored before copying, so a solid that yields no faces still gets an
          // entry and is not queried again.
          this.faces.Add(part.Id, new List<Face3D>());
          if (faces != null && faces.Count > 0)
          {
            if (this.faces.ContainsKey(part.Id))
            {
              foreach (Face3D face3D in faces)
              {
                this.faces[part.Id].Add(face3D);
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Fills the node's name, description, project id, quantity, counter id and source fields from
    /// the assembly and its item.
    /// </summary>
    private void CreateItemNode(TAssemblyItem itemNode, ProjectStructure.Assembly assembly, AssemblyItem assemblyItem)
    {
      if (itemNode == null) throw new ArgumentNullException(I18n.Get(8189));
      if (assembly == null) throw new ArgumentNullException(I18n.Get(8216));
      if (assemblyItem == null) throw new ArgumentNullException(I18n.Get(8225));
      // The key combines the assembly key and the item key, so the same item key in another
      // assembly counts as a separate entry.
      string itemKey = assembly.Key + "_" + assemblyItem.Key;
      itemNode.Name = assembly.Name;
      itemNode.Description = assembly.Description;
      itemNode.AssemblyId = assembly.GetProject() != null ? assembly.GetProject().Name : string.Empty;
      if (exportOptions.ExplodeQuantity)
      {
        itemNode.NumberOfSameAssemblyInExport = 1;
      }
      else
      {
        // Without exploding, the quantity is the sum of all drawing quantities. For example,
        // drawings of 2 and 3 give 5, and no drawings or a zero sum gives 1.
        itemNode.NumberOfSameAssemblyInExport = 0;
        AssemblyDrawings drawings = assembly.Drawings;
        if (drawings != null && drawings.Count > 0)
        {
          foreach (var drawing in assembly.Drawings)
          {
            itemNode.NumberOfSameAssemblyInExport += drawing.Quantity;
          }
        }
        if (itemNode.NumberOfSameAssemblyInExport == 0)
        {
          itemNode.NumberOfSameAssemblyInExport = 1;
        }
      }

      // The first time a key is seen, it takes the next `faceCounter` value, so with the counter
      // at 7 it gets 8 and `IDstr` becomes "8". A key seen before leaves `IDstr` as the new node
      // had it.
      if (!nameCounters.ContainsKey(itemKey))
      {
        nameCounters.Add(itemKey, ++faceCounter);
        itemNode.IDstr = nameCounters[itemKey].ToString();
      }
      // `ToString(4)` adds four components of the application version to the plugin name.
      itemNode.CadSource = m_PluginName + Variables.VersionApplication.ToString(4);
      itemNode.PluginVersionNumber = 0d;
    }

    /// <summary>
    /// Sets the node's X and Z direction vectors and its position from the item matrix combined
    /// with the assembly's global coordinate system. A null matrix leaves all three unset.
    /// </summary>
    private void InitializeTechnicalSheetGeometry(TAssemblyItem structureNode, ProjectStructure.Assembly assembly, AssemblyItem assemblyItem)
    {
      if (structureNode == null) throw new ArgumentNullException(I18n.Get(8233));
      if (assembly == null) throw new ArgumentNullException(I18n.Get(8246));
      if (assemblyItem == null) throw new ArgumentNullException(I18n.Get(8255));
      CoordinateSystem3D globalCoordinateSys = GetGlobalCoordinateSystem(structureNode, assembly, assemblyItem);
      if (assemblyItem.Matrix != null)
      {
        // `Multiply` is called on the clone, so any change it makes lands on the copy and not on
        // `assemblyItem.Matrix`.
        Matrix globalCoord = assemblyItem.Matrix.Clone() as Matrix;
        globalCoord.Multiply(globalCoordinateSys.FromLocalToGlobal().Matrix);
        // Column 0 gives the X direction, column 3 the position and column 2 the Z direction, each
        // rounded to six decimals.
        structureNode.Directionvectorx = new TCoordinateVector()
        {
          I = ValvoNia.Base.Tools.Math.Round(globalCoord[0, 0], 6, false),
          J = ValvoNia.Base.Tools.Math.Round(globalCoord[1, 0], 6, false),
          K = ValvoNia.Base.Tools.Math.Round(globalCoord[2, 0], 6, false)
        };
        structureNode.PositionInModel = new TPositionXYZ()
        {
          X = ValvoNia.Base.Tools.Math.Round(globalCoord[0, 3], 6, false),
          Y = ValvoNia.Base.Tools.Math.Round(globalCoord[1, 3], 6, false),
          Z = ValvoNia.Base.Tools.Math.Round(globalCoord[2, 3], 6, false)
        };
        structureNode.Directionvectorz = new TCoordinateVector()
        {
          I = ValvoNia.Base.Tools.Math.Round(globalCoord[0, 2], 6, false),
          J = ValvoNia.Base.Tools.Math.Round(globalCoord[1, 2], 6, false),
          K = ValvoNia.Base.Tools.Math.Round(globalCoord[2, 2], 6, false)
        };
      }
    }

    #endregion
  }
}
