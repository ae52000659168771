/*
 * Prepares Eyeshot entities and labels for a 2D part preview, sorts them into per-tooling
 * collections held by the class, and builds hole legend items. AddEntity and AddLabel use the same
 * gate: nothing is stored unless the item's plane is marked visible in aom.FaceVisibility. Each
 * item is moved by the plane's entry in planeTransformations when one exists. Dashed items get a
 * gray color chosen by the 2D graphic style, lighter for the white-and-black style. GetHoles sorts
 * the part's hole properties, keeps that list in partHoleProperties and turns each entry into a
 * legend item, so legend colors follow sorted position.
 */
using System;
using GraphicsType = Jalvavel.Graphics.GraphicsType;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Graphics;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using Jalvavel.Fnc;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using devDept.Eyeshot.Control.Labels;
using ElnoRa.Graphics.Drafter;
using devDept.Eyeshot;
using devDept.Geometry;
using devDept.Eyeshot.Control;
using ElnoRa.Graphics.Properties;
using System.Drawing;
using devDept.Graphics;

namespace ElnoRa.Graphics.WorkUnits
{
    public partial class PartPreviewEyeshotCam2DWorkUnit2D: PreviewWorkUnit2D
    {
        /// <summary>
        /// Styles, positions and files one entity; a null entity or an invisible plane leaves it
        /// untouched and unstored. The plane is read with the indexer, so here it must be a key of
        /// VisibleFaces, whereas AddLabel checks ContainsKey first.
        /// </summary>
        protected void AddEntity(devDept.Eyeshot.Entities.Entity entity, int id, ToolingType tooling = ToolingType.None, string layerName = "", PartPlane plane = PartPlane.Undefined, bool dashed = false)
        {
            if (entity != null)
            {
                if(aom.FaceVisibility.VisibleFaces[plane])
                {
                    if (dashed)
                    {
                        // Dashing happens only when the viewport has the stitch line type
                        // registered; otherwise the entity keeps its own line type and is still
                        // styled and stored below.
                        if (viewport.LineTypes.Contains(LineTypeHelper.LTD_Stitch))
                        {
                            entity.LineTypeMethod = devDept.Eyeshot.Entities.colorMethodType.byEntity;

                            entity.LineTypeName = LineTypeHelper.LTD_Stitch;

                            // Only these tooling kinds get the gray color and a regeneration;
                            // Outlines, Basket and the rest keep their color but still get the
                            // stitch line type.
                            switch (tooling)
                            {
                                case ToolingType.Hole:
                                case ToolingType.Others:
                                case ToolingType.Scribing:
                                case ToolingType.Leadcut:
                                case ToolingType.Layer:
                                case ToolingType.Machining:

                                    entity.ColorMethod = devDept.Eyeshot.Entities.colorMethodType.byEntity;

                                    switch(LocalSettings.GraphicOptions.Style2D) 
                                    {
                                        case ValvoNia.Cad.Graphics.GraphicStyle.WhiteAndBlack : entity.Color = System.Drawing.Color.LightGray; break;
                                        default : entity.Color = System.Drawing.Color.DarkGray; break;
                                    }

                                    // Regeneration with a 0.1 tolerance runs only on this gray
                                    // branch; no other entity is regenerated in this method.
                                    RegenParams regenParams = new RegenParams(0.1, viewport);

                                    entity.Regen(regenParams);
                                    break;
                            }
                        }
                    }

                    // These settings apply to every visible entity, dashed or not: not selectable,
                    // the given layer, and an entity-level line weight of 1.
                    entity.Selectable = false;

                    entity.LayerName = layerName;

                    entity.LineWeight = 1;

                    entity.LineWeightMethod = devDept.Eyeshot.Entities.colorMethodType.byEntity;

                    // Planes without a transformation entry leave the entity in its own
                    // coordinates.
                    if (planeTransformations.ContainsKey(plane))
                    {
                        entity.TransformBy(planeTransformations[plane]);
                    }

                    // Everything except outlines is shifted one unit along Z, so toolings sit one
                    // unit off the outline plane.
                    if (tooling != ToolingType.Outlines)
                    {
                        entity.Translate(0, 0, 1);
                    }

                    // Each tooling kind goes into its own collection, and the Contains check keeps
                    // one copy when the same entity is added twice. Kinds without a case, such as
                    // None, are styled and transformed but stored nowhere.
                    switch (tooling)
                    {

                        case ToolingType.Outlines:

                            PartContourType contourType = PartContourType.Outlines;

                            // An id of -1 or lower skips the contour lookup, so the entity counts
                            // as an outer outline; otherwise id indexes
                            // part.GetToolings().Contours and must be in range.
                            if (id > -1)
                            {
                                contourType = part.GetToolings().Contours[id].Type;
                            }

                            // Only the Outlines and Cuts contour types are stored, with cuts going
                            // to inlines; a contour of any other type is dropped.
                            if (contourType == PartContourType.Outlines)
                            {
                                if (!outlines.Contains(entity))
                                {
                                    outlines.Add(entity);
                                }
                            }
                            else if (contourType == PartContourType.Cuts)
                            {
                                if (!inlines.Contains(entity))
                                {
                                    inlines.Add(entity);
                                }
                            }
                            break;
                        case ToolingType.Hole:
                            if (!holes.Contains(entity))
                            {
                                holes.Add(entity);
                            }
                            break;
                        case ToolingType.Leadcut:
                            if (!leadcuts.Contains(entity))
                            {
                                leadcuts.Add(entity);
                            }
                            break;
                        case ToolingType.Others:
                            if (!markings.Contains(entity))
                            {
                                markings.Add(entity);
                            }
                            break;
                        case ToolingType.Scribing:
                            if (!scribings.Contains(entity))
                            {
                                scribings.Add(entity);
                            }
                            break;
                        case ToolingType.Machining:
                            // Collection names differ from tooling names: Machining goes to folds,
                            // Basket to toolpaths and Layer to millings.
                            if (!folds.Contains(entity))
                            {
                                folds.Add(entity);
                            }
                            break;
                        case ToolingType.Basket:
                            if (!toolpaths.Contains(entity))
                            {
                                toolpaths.Add(entity);
                            }
                            break;
                        case ToolingType.Layer:
                            if (!millings.Contains(entity))
                            {
                                millings.Add(entity);
                            }
                            break;

                    }

                }
            }

        }


        /// <summary>
        /// Tags, colors, positions and files one label. A plane missing from VisibleFaces is
        /// skipped here instead of being read directly.
        /// </summary>
        protected void AddLabel(Label entity, int id, ToolingType tooling = ToolingType.None, string layerName = "", PartPlane plane = PartPlane.Undefined, bool dashed = false)
        {
            if (entity != null)
            {
                if(aom.FaceVisibility.VisibleFaces.ContainsKey(plane)) 
                {
                    if (aom.FaceVisibility.VisibleFaces[plane])
                    {

                        // The label carries id, tooling, plane and layer name as metadata; the
                        // layer name is kept only in this metadata and is not set as a layer on
                        // the label.
                        Jalvavel.Graphics.Metadata.PartPreviewEntityData partPreviewEntityData = new Jalvavel.Graphics.Metadata.PartPreviewEntityData(id, tooling, plane, layerName);

                        entity.LabelData = partPreviewEntityData;

                        // If the stored metadata reads back as null, a tuple of the id and -1 is
                        // stored instead.
                        if(entity.LabelData == null) 
                        {

                            entity.LabelData = new Tuple<int, int>(id, -1);
                        }

                        entity.Selectable = false;

                        entity.AutoHide = true;

                        // Dashed labels only get the gray color, since no line type is set on
                        // labels. Level is in this list although AddEntity's list does not include
                        // it.
                        if (dashed)
                        {
                            switch (tooling)
                            {
                                case ToolingType.Hole:
                                case ToolingType.Others:
                                case ToolingType.Scribing:
                                case ToolingType.Leadcut:
                                case ToolingType.Layer:
                                case ToolingType.Machining:
                                case ToolingType.Level:
                                    switch (LocalSettings.GraphicOptions.Style2D)
                                    {
                                        case GraphicStyle.WhiteAndBlack: entity.Color = System.Drawing.Color.LightGray; break;
                                        default: entity.Color = System.Drawing.Color.DarkGray; break;
                                    }
                                    break;
                            }
                        }


                        // Only the anchor point is transformed, and labels get no Z shift, unlike
                        // non-outline entities.
                        if (planeTransformations.ContainsKey(plane))
                        {
                            entity.AnchorPoint.TransformBy(planeTransformations[plane]);
                        }

                        switch (tooling)
                        {

                            // Serie labels are appended without the duplicate check the other
                            // cases use, so adding one twice stores it twice. The other cases cast
                            // with as to TextOnly or LeaderAndText for their typed collections,
                            // while Lock labels go to chamfers uncast. Kinds without a case are
                            // tagged but stored nowhere.
                            case ToolingType.Serie:
                                scribingsLabels.Add(entity as TextOnly); break;
                            case ToolingType.Level:
                                if (!macros.Contains(entity))
                                {
                                    macros.Add(entity as TextOnly);
                                }

                                break;
                            case ToolingType.Lock:
                                if (!chamfers.Contains(entity))
                                {
                                    chamfers.Add(entity);
                                }

                                break;
                            case ToolingType.None:
                                if (!cotations.Contains(entity))
                                {
                                    cotations.Add(entity as LeaderAndText);
                                }

                                break;
                            case ToolingType.Machining:
                                if (!foldsAngle.Contains(entity))
                                {
                                    foldsAngle.Add(entity as TextOnly);
                                }

                                break;
                            case ToolingType.Leadcut:
                                if (!sequenceLeadcut.Contains(entity))
                                {
                                    sequenceLeadcut.Add(entity as TextOnly);
                                }
                                break;
                        }
                    }
                }

            }


        }


        /// <summary>
        /// Get
        /// </summary>
        /// <param name="plane"></param>

        private double GetOffset(PartPlane plane)
        {
            // Returns the minimum Y of the plane's bounding box from bboxByPlane, or 0 when that
            // map is null or has no entry for the plane.
            double offset = 0;

            if(bboxByPlane != null) 
            {
                if(bboxByPlane.ContainsKey(plane)) 
                {

                    offset = bboxByPlane[plane].Ymin;

                }
            }



            return offset;
        }

        /// <summary>
        /// Ge_tHoles
        /// </summary>

        private List<GraphicsItem> GetHoles()
        {
            // Returns null when there is no part or its hole list is null or empty; returns an
            // empty list when holes exist but none yields properties.
            if (part != null)
            {
                if (part.GetToolings().Holes != null)
                {
                    if (part.GetToolings().Holes.Count > 0)
                    {
                        List<GraphicsItem> graphics = new List<GraphicsItem>();

                        GraphicsItem graphic;
                        LegendData data;

                        List<PartHoleProperties> properties = null, sortProperties = null;

                        properties = new List<PartHoleProperties>();

                        sortProperties = null;

                        // Holes whose GetProperties returns null are left out of the legend.
                        foreach(var hole in part.GetToolings().Holes) 
                        {
                            var prop = hole.GetProperties();

                            if(prop != null) 
                            {
                                properties.Add(prop);
                            }
                        }

                        if (properties.Count > 0)
                        {
                            sortProperties = new List<PartHoleProperties>();

                            int index, lastindex;

                            // Insertion sort on the properties' < operator: scan back from the end
                            // while the new item is smaller, then insert just after the first item
                            // it is not smaller than, so equal items keep arrival order. Example:
                            // sorted 1,3 and new 2 gives lastindex 1, 2<3 moves it to 0, 2<1
                            // fails, insert at 1, giving 1,2,3.
                            foreach (var pr in properties)
                            {
                                index = 0;

                                if (sortProperties.Count > 0)
                                {
                                    lastindex = sortProperties.Count - 1;

                                    while (lastindex >= 0 && pr < sortProperties[lastindex])
                                    {
                                        lastindex--;
                                    }

                                    index = lastindex + 1;
                                }

                                // A property already present by Contains equality is not inserted
                                // again, so each distinct property becomes one legend row.
                                if (!sortProperties.Contains(pr))
                                {
                                    sortProperties.Insert(index, pr);
                                }


                            }
                        }

                        // When no properties were found, partHoleProperties keeps its previous
                        // value.
                        if (sortProperties != null && sortProperties.Count > 0)
                        {
                            // partHoleProperties keeps the same sorted list the legend rows come from, so its
                            // order matches the legend order.
                            partHoleProperties = sortProperties;
                            // index counts sorted rows and is passed to GetHoleColor, so a hole's
                            // legend color depends on its sorted position.
                            int index = 0;

                            foreach (var prop in sortProperties)
                            {
                                data = new LegendData();
                                data.Label = prop.GetLabel();
                                data.Process = prop.GetProcess();
                                data.Option = prop.GetOption();
                                data.Color = prop.GetHoleColor(index);
                                data.Symbol = prop.GetSymbol();

                                // Each row is wrapped as a HolesPreview graphics item with the
                                // legend data as its payload.
                                graphic = new GraphicsItem(GraphicsType.HolesPreview);
                                graphic.GraphicsData = data;

                                graphics.Add(graphic);

                                index++;
                            }




                        }

                        return graphics;
                    }
                }
            }


            return null;
        }

        /// <summary>
        /// Vie_wport
        /// </summary>
        private void ClearViewport()
        {

            // Delegates to the viewport's own ClearViewport, passing false.
            viewport.ClearViewport(false);

        }
    }
}
