/*
 * Builds rows for a set of part tables, keyed by table name, from the first part of the loaded
 * Cam3D project and appends each one through Cam3DPartManager.AddRow. UpdatePartTables reads the
 * partial class's shared fields cam3D, PartBaseRow, Context and model; every row is made by a
 * per-table factory that receives the target table, PartBaseRow and one source object. When the
 * toolings source is the part, each tooling yields a block-tooling row, then a type-specific row,
 * then hole-option rows for holes, and afterwards deformations and their items are written.
 * Graphics rows come from the part's own graphics items or from B-rep entities of the model's
 * first object, depending on a global display parameter. A table absent from the dictionary means
 * that kind of row is skipped.
 */
using NormeLin.Plm.Part;
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Cam3D.PartData;
using Jalvavel.Graphics;
using ValvoNia.Cad.Graphics;
using ValvoNia.Cad.Graphics.Model;
using ValvoNia.Base.Collections;

namespace NormeLin.Plm.Cam3D
{
    using EntityType = ValvoNia.Cad.Graphics.EntityType;
    public sealed partial class Cam3DPartRowManager : Cam3DRowManager
    {
        /// <summary>
        /// Only appends rows; nothing in this method clears or replaces rows already in the tables.
        /// It returns silently, without throwing, when its inputs are missing.
        /// </summary>
        internal void UpdatePartTables(Dictionary<string, SOLVEVAN_Table> partTables)
        {
            // A missing project, a missing base row, or a null or empty dictionary ends the method
            // with no rows added. Every row below is linked to PartBaseRow, so it must exist
            // first.
            if (cam3D != null && PartBaseRow != null && partTables != null && partTables.Count > 0)
            {
                // Only the first part of the project structure is used; any further parts are
                // ignored, and a null result skips both the tooling and the graphics sections.
                var part = cam3D.ProjectStructure.Parts.GetFirst();
                if (part != null)
                {
                    // Toolings
                    if (Context.ToolingsSource == Cam3DUpdateToolingsSource.Part)
                    {
                        // This block runs only when Context.ToolingsSource is Part; the
                        // deformation region below is inside the same condition, so neither
                        // toolings nor deformations are written for any other source.
                        var toolings = part.GetToolings();
                        if (toolings != null)
                        {
                            foreach (PartTooling tooling in toolings)
                            {
                                // The generic block-tooling row is written for every tooling,
                                // whatever its type, and before the type-specific row. The
                                // per-tooling ContainsKey check repeats on each pass but has the
                                // same outcome each time.
                                if (partTables.ContainsKey(PartBlockTooling.PartBlockTooling_Table.Name))
                                {
                                    // A factory may return null, in which case nothing is added
                                    // for this tooling in that table.
                                    var r = PartBlockTooling.PartBlockTooling_Factory.GetDataRow(partTables[PartBlockTooling.PartBlockTooling_Table.Name], PartBaseRow, tooling);
                                    if (r != null)
                                    {
                                        Cam3DPartManager.AddRow(partTables, r);
                                    }
                                }

                                // Reset for each tooling so that a type without a case, or a type
                                // whose table is absent, adds no specific row and leaves no row
                                // from the previous tooling behind.
                                Row row = null;
                                // Each case casts the tooling to the concrete class matching its
                                // ToolingType, so the type tag must agree with the runtime class
                                // or the cast throws InvalidCastException. The tooling class is
                                // written with its full namespace to keep it apart from the
                                // same-named type that supplies the table and factory.
                                switch (tooling.ToolingType)
                                {
                                    case ToolingType.Contour:
                                        {
                                            if (partTables.ContainsKey(PartContour.PartContour_Table.Name))
                                            {
                                                row = PartContour.PartContour_Factory.GetDataRow(partTables[PartContour.PartContour_Table.Name], PartBaseRow, (ValvoNia.Cad.Cam3D.Toolings.PartContour)tooling);
                                            }
                                        }
                                        break;
                                    case ToolingType.Break:
                                        {
                                            if (partTables.ContainsKey(PartBreak.PartBreak_Table.Name))
                                            {
                                                // Same pattern as the contour case: look up the
                                                // table by its name, then let the factory map the
                                                // cast tooling onto a row under PartBaseRow.
                                                row = PartBreak.PartBreak_Factory.GetDataRow(partTables[PartBreak.PartBreak_Table.Name], PartBaseRow, (ValvoNia.Cad.Cam3D.Toolings.PartBreak)tooling);
                                            }
                                        }
                                        break;
                                    case ToolingType.Hole:
                                        {
                                            if (partTables.ContainsKey(PartHole.PartHole_Table.Name))
                                            {
                                                row = PartHole.PartHole_Factory.GetDataRow(partTables[PartHole.PartHole_Table.Name], PartBaseRow, (ValvoNia.Cad.Cam3D.Toolings.PartHole)tooling);
                                            }
                                        }
                                        break;
                                    case ToolingType.Marking:
                                        {
                                            if (partTables.ContainsKey(PartMarking.PartMarking_Table.Name))
                                            {
                                                row = PartMarking.PartMarking_Factory.GetDataRow(partTables[PartMarking.PartMarking_Table.Name], PartBaseRow, (ValvoNia.Cad.Cam3D.Toolings.PartMarking)tooling);
                                            }
                                        }
                                        break;
                                    case ToolingType.Scribing:
                                        {
                                            if (partTables.ContainsKey(PartScribing.PartScribing_Table.Name))
                                            {
                                                row = PartScribing.PartScribing_Factory.GetDataRow(partTables[PartScribing.PartScribing_Table.Name], PartBaseRow, (ValvoNia.Cad.Cam3D.Toolings.PartScribing)tooling);
                                            }
                                        }
                                        break;
                                    case ToolingType.Leadcut:
                                        {
                                            if (partTables.ContainsKey(PartLeadcut.PartLeadcut_Table.Name))
                                            {
                                                row = PartLeadcut.PartLeadcut_Factory.GetDataRow(partTables[PartLeadcut.PartLeadcut_Table.Name], PartBaseRow, (ValvoNia.Cad.Cam3D.Toolings.PartLeadcut)tooling);
                                            }
                                        }
                                        break;
                                    case ToolingType.Milling:
                                        {
                                            if (partTables.ContainsKey(PartMilling.PartMilling_Table.Name))
                                            {
                                                row = PartMilling.PartMilling_Factory.GetDataRow(partTables[PartMilling.PartMilling_Table.Name], PartBaseRow, (ValvoNia.Cad.Cam3D.Toolings.PartMilling)tooling);
                                            }
                                        }
                                        break;
                                    case ToolingType.Macro:
                                        {
                                            if (partTables.ContainsKey(PartMacro.PartMacro_Table.Name))
                                            {
                                                row = PartMacro.PartMacro_Factory.GetDataRow(partTables[PartMacro.PartMacro_Table.Name], PartBaseRow, (ValvoNia.Cad.Cam3D.Toolings.PartMacro)tooling);
                                            }
                                        }
                                        break;
                                    case ToolingType.Chamfer:
                                        {
                                            if (partTables.ContainsKey(PartChamfer.PartChamfer_Table.Name))
                                            {
                                                row = PartChamfer.PartChamfer_Factory.GetDataRow(partTables[PartChamfer.PartChamfer_Table.Name], PartBaseRow, (ValvoNia.Cad.Cam3D.Toolings.PartChamfer)tooling);
                                            }
                                        }
                                        break;
                                    case ToolingType.Fold:
                                        {
                                            if (partTables.ContainsKey(PartFold.PartFold_Table.Name))
                                            {
                                                row = PartFold.PartFold_Factory.GetDataRow(partTables[PartFold.PartFold_Table.Name], PartBaseRow, (ValvoNia.Cad.Cam3D.Toolings.PartFold)tooling);
                                            }
                                        }
                                        break;
                                    case ToolingType.ToolPath:
                                        {
                                            if (partTables.ContainsKey(PartToolPath.PartToolPath_Table.Name))
                                            {
                                                row = PartToolPath.PartToolPath_Factory.GetDataRow(partTables[PartToolPath.PartToolPath_Table.Name], PartBaseRow, (ValvoNia.Cad.Cam3D.Toolings.PartToolPath)tooling);
                                            }
                                        }
                                        break;
                                    case ToolingType.Draft:
                                        // Unlike the other cases this one has no inner braces,
                                        // which makes no difference because it declares no local
                                        // variables.
                                        if (partTables.ContainsKey(PartDraft.PartDraft_Table.Name))
                                        {
                                            row = PartDraft.PartDraft_Factory.GetDataRow(partTables[PartDraft.PartDraft_Table.Name], PartBaseRow, (ValvoNia.Cad.Cam3D.Toolings.PartDraft)tooling);
                                        }
                                        break;
                                    // Tooling types not listed above get only the block-tooling
                                    // row written earlier in the loop.
                                    default:
                                        break;
                                }
                                if (row != null)
                                {
                                    // Per tooling, rows are appended in this order: block-tooling
                                    // row, type-specific row, then any hole-option rows.
                                    Cam3DPartManager.AddRow(partTables, row);
                                    // Hole options are written only after a hole row was produced,
                                    // so if the hole table is missing or its factory returns null,
                                    // the options are skipped even when the options table exists.
                                    if (tooling.ToolingType == ToolingType.Hole)
                                    {
                                        if (partTables.ContainsKey(PartHoleOptions.PartHoleOptions_Table.Name))
                                        {
                                            Row r = null;
                                            // A null Options list writes no option rows, and an
                                            // empty list writes none either.
                                            if (((ValvoNia.Cad.Cam3D.Toolings.PartHole)tooling).Options != null)
                                            {
                                                for (int i = 0; i < ((ValvoNia.Cad.Cam3D.Toolings.PartHole)tooling).Options.Count; i++)
                                                {
                                                    PartHoleOption holeOption = ((ValvoNia.Cad.Cam3D.Toolings.PartHole)tooling).Options[i];
                                                    // Option rows are attached to PartBaseRow, not to
                                                    // the hole row just added. For example, a hole with
                                                    // three options gives one block row, one hole row
                                                    // and three option rows.
                                                    r = PartHoleOptions.PartHoleOptions_Factory.GetDataRow(partTables[PartHoleOptions.PartHoleOptions_Table.Name], PartBaseRow, holeOption);
                                                    if (r != null)
                                                    {
                                                        Cam3DPartManager.AddRow(partTables, r);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        #region Part Deformations
                        // Deformations are collected only on this Part-source path; a null
                        // collection skips the whole region.
                        var partDeformations = part.GetDeformations();
                        if (partDeformations != null)
                        {
                            foreach (ValvoNia.Cad.Cam3D.PartData.PartDeformation partDeformation in partDeformations)
                            {
                                // The deformation row is optional: its items below are still
                                // processed when the deformation table is missing or its factory
                                // returns null.
                                if (partTables.ContainsKey(PartDeformation.PartDeformation_Table.Name))
                                {
                                    var r = PartDeformation.PartDeformation_Factory.GetDataRow(partTables[PartDeformation.PartDeformation_Table.Name], PartBaseRow, partDeformation);
                                    if (r != null)
                                    {
                                        Cam3DPartManager.AddRow(partTables, r);
                                    }
                                }

                                // Items are read from each deformation in turn, so all rows of one
                                // deformation's items follow that deformation's own row.
                                var deformationItems = partDeformation.DeformationItems;
                                if (deformationItems != null)
                                {
                                    // Each item row is also built against PartBaseRow rather than
                                    // the deformation row added above it.
                                    foreach (ValvoNia.Cad.Cam3D.PartData.PartDeformationItem partDeformationItem in deformationItems)
                                    {
                                        if (partTables.ContainsKey(PartDeformationItem.PartDeformationItem_Table.Name))
                                        {
                                            var r = PartDeformationItem.PartDeformationItem_Factory.GetDataRow(partTables[PartDeformationItem.PartDeformationItem_Table.Name], PartBaseRow, partDeformationItem);
                                            if (r != null)
                                            {
                                                Cam3DPartManager.AddRow(partTables, r);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        #endregion
                    }

                    #region Part Graphics
                    // The global parameter picks the graphics source. When it is false, rows come
                    // from the part's graphics items; otherwise they come from the entities of the
                    // first object in the model.
                    if (ValvoNia.Base.Param.Display3DUseBReps == false)
                    {
                        // A null graphics object, a null Part on it, or an empty item collection
                        // writes no graphics rows.
                        var partObject = part.GetGraphics(false);
                        if (partObject != null)
                        {
                            if (partObject.Part != null)
                            {
                                if (partObject.Part.GraphicsItems.Count > 0)
                                {
                                    // Items are enumerated from the dictionary's Values, so row
                                    // order follows that collection's enumeration order, and no
                                    // running index is passed here, unlike the B-rep path below.
                                    foreach (var graphicsItem in partObject.Part.GraphicsItems.Values)
                                    {
                                        if (partTables.ContainsKey(PartGraphics.PartGraphics_Table.Name))
                                        {
                                            var r = PartGraphics.PartGraphics_Factory.GetDataRow(partTables[PartGraphics.PartGraphics_Table.Name], PartBaseRow, graphicsItem);
                                            if (r != null)
                                            {
                                                Cam3DPartManager.AddRow(partTables, r);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (model.Objects != null && model.Objects.Count > 0)
                    {
                        // Only the first model object is examined, and only when it is an
                        // assembly, part or group; other objects in the list contribute nothing.
                        if (model.Objects[0].Type == ValvoNia.Cad.Graphics.ObjectType.Assembly
                            || model.Objects[0].Type == ValvoNia.Cad.Graphics.ObjectType.Part
                            || model.Objects[0].Type == ValvoNia.Cad.Graphics.ObjectType.Group)
                        {
                            if (model.Objects[0].Entities != null && model.Objects[0].Entities.Count > 0)
                            {
                                // Keys are kept only when they describe part entities modelled as
                                // Brep, PolyBrep or Txpolybrep. The orderby clauses are not
                                // combined like ThenBy: each one re-sorts the result with a stable
                                // sort. The last key, DisplayType, therefore decides the order
                                // first, with ties broken by Level, then Deformation, then
                                // ObjectType. Sorting on Type changes nothing, because the filter
                                // leaves only Part.
                                var partGraphicsEntities = from k in model.Objects[0].Entities.Keys
                                                           where 
                                                           (k.Type == EntityType.Part &&
                                                                    (k.Modelling == ModellingType.Brep ||
                                                                        k.Modelling == ModellingType.PolyBrep ||
                                                                        k.Modelling == ModellingType.Txpolybrep))
                                                           orderby k.Type
                                                           orderby k.ObjectType
                                                           orderby k.Deformation
                                                           orderby k.Level
                                                           orderby k.DisplayType
                                                           select k;
                                // The query is materialised once so the sorted keys can be walked
                                // while the entity dictionary is indexed by each key.
                                var entities = partGraphicsEntities.ToList();
                                if (entities != null)
                                {
                                    if (entities.Count > 0)
                                    {
                                        // Starts at -1 so the first entity gets index 0. The index
                                        // runs across all keys. For example, keys holding 2 and 3
                                        // entities give indices 0 to 4.
                                        var counter = -1;
                                        foreach (var partGraphicsEntity in entities)
                                        {
                                            // A key whose entity list is null or empty is skipped
                                            // and consumes no index.
                                            if (model.Objects[0].Entities[partGraphicsEntity] != null && model.Objects[0].Entities[partGraphicsEntity].Count > 0)
                                            {
                                                // Each element is cast to GraphicsEntity by the
                                                // foreach, so the list is expected to hold only that
                                                // type.
                                                foreach (GraphicsEntity graphicsEntity in model.Objects[0].Entities[partGraphicsEntity])
                                                {
                                                    if (partTables.ContainsKey(PartGraphics.PartGraphics_Table.Name))
                                                    {
                                                        // The index is advanced before the factory call, so
                                                        // an entity whose row comes back null still uses up
                                                        // its number, and later rows keep their positions.
                                                        counter++;
                                                        // The running index is passed with the entity, so
                                                        // each graphics row gets a distinct position within
                                                        // this update.
                                                        var r = PartGraphics.PartGraphics_Factory.GetDataRow(partTables[PartGraphics.PartGraphics_Table.Name], PartBaseRow, graphicsEntity, counter);
                                                        if (r != null)
                                                        {
                                                            Cam3DPartManager.AddRow(partTables, r);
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
                    #endregion
                }

            }
        }
    }
}
