/*
 * Regroups, prunes and checks the toolings of a DXF part. AddSurface rebuilds the face list so
 * that each plane has one face, and it sends every non-contour tooling to a shared Auto face.
 * DeleteEntities removes entity ids from toolings and can rebuild what is left through
 * GroupEntitiesToTooling. AddToTooling and ExtractLeadCut sort entities by tooling type, sending
 * text to marking. ToolingOperation checks drilling toolings against the shape of their path,
 * merges concentric circles into countersinks and moves unrecognised shapes to the Undefined face.
 * GetDrillingFromOptions picks drilling settings by layer and colour.
 */
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam.Toolings;
using ValvoNia.Cad.Cam.ToolingValue;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Collections.Generic;
using System.Linq;
using devDept.Eyeshot.Entities;
using Point3D = ValvoNia.Cad.Geometry.Geometry3D.Point3D;
using Vector3D = ValvoNia.Cad.Geometry.Geometry3D.Vector3D;
using devDept.Eyeshot;
using ValvoNia.Cad.Autocad;

namespace ValvoNia.Cad.Autocad
{
    public static partial class DxfConverter
    {

        /// <summary>
        /// Builds a new face list in which each plane appears at most once. Contour toolings go to
        /// the face of their own plane, and all other types go to one Auto face. Ids are appended
        /// to whatever tooling GetTooling returns for the type and properties. Faces marked Ignore
        /// are skipped, so they vanish when the list is replaced.
        /// </summary>
        private static void AddSurface(DxfPart part)
        {

            List<DxfFace> faceToUpdate = new List<DxfFace>();


            foreach (DxfFace face in part.Faces)
            {
                if (face.Plane == DxfPlane.Ignore)
                    continue;

                foreach (DxfTooling tooling in face.Toolings)
                {
                    // Leadcut and Undefined are rewritten as Contour first, so from here on only
                    // Contour toolings take the same-plane branch below.
                    if (tooling.ToolingType == DxfToolingType.Leadcut || tooling.ToolingType == DxfToolingType.Undefined)
                        tooling.ToolingType = DxfToolingType.Contour;

                    DxfFace targetFace;

                    if (tooling.ToolingType != DxfToolingType.Contour && tooling.ToolingType != DxfToolingType.Leadcut)
                    {
                        // For example, a Drilling tooling found on a Top face lands in the single
                        // Auto face, which is created the first time it is needed.
                        targetFace = faceToUpdate.Where(f => f.Plane == DxfPlane.Auto).FirstOrDefault();

                        if (targetFace == null)
                        {
                            targetFace = new DxfFace(part, DxfPlane.Auto);
                            faceToUpdate.Add(targetFace);
                        }
                    }
                    else
                    {
                        targetFace = faceToUpdate.Where(f => f.Plane == face.Plane).FirstOrDefault();

                        if (targetFace == null)
                        {
                            targetFace = new DxfFace(part, face.Plane);
                            faceToUpdate.Add(targetFace);
                        }
                    }

                    targetFace.GetTooling(tooling.ToolingType, tooling.ToolingProperties).EntitiesId.AddRange(tooling.EntitiesId);
                }

            }



            // The clear happens only after the loop, because changing part.Faces while the foreach
            // enumerates it would throw.
            part.Faces.Clear();



            part.Faces.AddRange(faceToUpdate);
        }

        /// <summary>
        /// Each face's toolings are copied, the list is cleared, and then it is refilled. A tooling
        /// holding none of the given ids is kept unchanged. One that loses ids but keeps some is
        /// either kept or, when recalculate is set and opt is given, replaced by the first tooling
        /// regrouped from its remaining ids. A tooling left with no ids is dropped. Example: ids
        /// {3,5} with 5 deleted keeps a tooling with {3}.
        /// </summary>
        public static void DeleteEntities(DxfPart part, List<int> entitiesId, bool recalculate = false, AutocadImportOptions opt = null )
        {
            foreach (DxfFace f in part.Faces)
            {
                List<DxfTooling> toolingList = f.Toolings.ToList();
                f.Toolings.Clear();

                foreach (DxfTooling t in toolingList)
                {
                    List<int> returnValue = t.GetEntitiesIndex().Intersect(entitiesId).ToList();
                    if (returnValue != null)
                    {
                        if (returnValue.Count > 0)
                        {
                            foreach (int index in returnValue)
                            {
                                // EntitiesId holds (index, flag) tuples, and every tuple whose
                                // Item1 matches the deleted index is removed.
                                t.EntitiesId.RemoveAll(i => i.Item1 == index);
                            }
                            if (t.EntitiesId.Count > 0)
                            {
                                if (recalculate && opt != null)
                                {
                                    DxfTooling newT = GroupEntitiesToTooling(part, opt, t.GetEntitiesIndex(), opt.Precision, t.ToolingType, f.Plane, t.ToolingProperties).FirstOrDefault();
                                    // If regrouping produces no tooling, the original is dropped
                                    // as well, because the list was already cleared.
                                    if (newT == null)
                                        continue;

                                    f.Toolings.Add(newT);
                                }
                                else
                                {
                                    f.Toolings.Add(t);
                                }

                            }
                        }
                        else
                        {
                            f.Toolings.Add(t);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Looks up each id in part.DxfFile.Entities. Text and MultilineText go to the Marking
        /// tooling of the Auto face unless the type is Ignore. Non-text entities are skipped when
        /// the type is Marking. Everything else is appended to the requested tooling with the flag
        /// false.
        /// </summary>
        private static void AddToTooling(DxfPart part, List<int> entitiesId, DxfToolingType toolingType, DxfPlane plane, DxfToolingProperties properties)
        {
            DxfTooling tooling = part.GetFace(plane).GetTooling(toolingType, properties);
            for (int i = 0; i < entitiesId.Count; i++)
            {
                DxfEntity ent = part.DxfFile.Entities[entitiesId[i]];
                if (ent.EyeShotEntity is not Text && ent.EyeShotEntity is not MultilineText)
                {
                    if (toolingType == DxfToolingType.Marking)
                        continue;
                }

                if (toolingType != DxfToolingType.Ignore && (ent.EyeShotEntity is MultilineText || ent.EyeShotEntity is Text))
                {
                    var tool = part.GetFace(DxfPlane.Auto).GetTooling(DxfToolingType.Marking);
                    tool.EntitiesId.Add(new Tuple<int, bool>(entitiesId[i], false));
                    // The marking tooling's properties are reset to null on every text added,
                    // whatever properties the caller passed.
                    tool.ToolingProperties = null;
                    continue;
                }

                if (toolingType != DxfToolingType.Marking)
                {
                    tooling.EntitiesId.Add(new Tuple<int, bool>(entitiesId[i], false));
                    // Properties are reassigned on each entity added, so the tooling ends with the
                    // caller's properties.
                    tooling.ToolingProperties = properties;
                }
            }
        }

        /// <summary>
        /// Returns the ids that fit the given tooling type, in input order. Non-text entities are
        /// kept unless they are block references or the type is Marking. Text entities are kept
        /// only for Marking or Ignore. Example: a Contour request with a line, a text and a block
        /// reference returns only the line.
        /// </summary>
        private static List<int> ExtractLeadCut(DxfPart part, List<int> entitiesId, DxfToolingType toolingType)
        {
            List<int> temp = new List<int>();

            foreach (int index in entitiesId)
            {
                Entity entity = part.DxfFile.Entities[index].EyeShotEntity;

                if (entity is not Text && entity is not MultilineText)
                {
                    if (entity is not BlockReference && toolingType != DxfToolingType.Marking)
                        temp.Add(index);
                    continue;
                }

                if (toolingType == DxfToolingType.Marking || toolingType == DxfToolingType.Ignore)
                {
                    temp.Add(index);
                }

            }

            return temp; 
        }

        private static void ToolingOperation(DxfPart part)
        {

            // Drilling toolings whose path matches no hole shape are cloned into this
            // Undefined-plane face.
            DxfFace faceInterne = part.GetFace(DxfPlane.Undefined);

            for (int iFace = 0; iFace < part.Faces.Count; iFace++)
            {

                for (int iTooling = 0; iTooling < part.Faces[iFace].Toolings.Count; iTooling++)
                {
                    DxfTooling o1 = part.Faces[iFace].Toolings[iTooling];

                    if (o1.ToolingType == DxfToolingType.Drilling)
                    {
                        bool drilling = true;
                        bool countersink = false;



                        if (o1.Path3D.ContainArcs())
                        {
                            o1.Path3D.GetWithoutMultiArcs();
                        }


                        // Each hole type requires a matching path shape. Types not listed leave
                        // drilling true, so they are never demoted.
                        switch (o1.ToolingProperties.DrillOptions.DrillingType)
                        {
                            case CamHoleType.P_NORMAL:
                            case CamHoleType.P_PERCAGE:
                            case CamHoleType.P_POINCON:
                            case CamHoleType.P_FILETAGE:
                            case CamHoleType.P_FRAISAGE:
                            case CamHoleType.P_LAMAGE:

                                if (!o1.Path3D.IsCircle())
                                    drilling = false;
                                break;
                            case CamHoleType.P_RECT:

                                if (!o1.Path3D.IsRectangle() && !o1.Path3D.IsRoundedRectangle())
                                    drilling = false;
                                break;
                            case CamHoleType.P_OBLONG:
                                if (!o1.Path3D.IsSlot())
                                    drilling = false;
                                break;
                            case CamHoleType.P_EVASE:

                                if (!o1.Path3D.IsCircle())
                                    drilling = false;
                                else
                                    countersink = true;
                                break;
                        }

                        if (countersink)
                        {
                            // The countersink's diameter comes from the circle's radius and
                            // overwrites the stored diameter before any merge.
                            double diameter = o1.Path3D.CircleRadius * 2;



                            // Calculate diameter 
                            o1.ToolingProperties.DrillOptions.Diameter = diameter;

                            // Only a countersink with no V1 yet searches its own face for a second
                            // circle whose bounding-box centre lies within 0.001. External
                            // outlines and toolings with V0 of 0.01 or more are skipped. Because
                            // && binds tighter than ||, the V0 test applies only when DrillOptions
                            // exists.
                            if (o1.ToolingProperties.DrillOptions != null && o1.ToolingProperties.DrillOptions.V1 < 0.01)
                            {
                                for (int i = 0; i < part.Faces[iFace].Toolings.Count; i++)
                                {
                                    if (i == iTooling)
                                        continue;

                                    DxfTooling o2 = part.Faces[iFace].Toolings[i];


                                    if (o2.IsExternalOutline || o2.ToolingProperties?.DrillOptions != null && o2.ToolingProperties.DrillOptions.V0 >= 0.01)
                                        continue;

                                    if (o2.Path3D.BoundingBox.GetCenter().DistanceTo(o1.Path3D.BoundingBox.GetCenter()) < 0.001)
                                    {
                                        if (o2.Path3D.IsCircle())
                                        {
                                            double diameter2 = o2.Path3D.CircleRadius * 2;


                                            // Removing the partner shifts later indexes, so
                                            // iTooling and OutlineId are stepped back when the
                                            // partner came before them. Only the first match is
                                            // merged.
                                            part.Faces[iFace].Toolings.RemoveAt(i);
                                            if (i < iTooling)
                                                iTooling--;
                                            if (i < part.Faces[iFace].OutlineId)
                                                part.Faces[iFace].OutlineId--;

                                            // Example: concentric circles of diameter 10 and 16
                                            // give Diameter 10, V1 3 and V0 16.
                                            o1.ToolingProperties.DrillOptions.Diameter = Math.Min(diameter, diameter2);
                                            o1.ToolingProperties.DrillOptions.V1 = Math.Abs(diameter - diameter2) / 2;
                                            o1.ToolingProperties.DrillOptions.V0 = Math.Max(diameter, diameter2);
                                            break;
                                        }

                                    }
                                }
                            }
                        }


                        // A hole whose path does not fit its type gets a fresh DrillingValue of
                        // the type its shape actually has. CadDrilling and Unit are kept, and the
                        // other values are zeroed.
                        if (drilling == false)
                        {
                            if (o1.Path3D.IsCircle())
                            {
                                o1.ToolingProperties.DrillOptions = new DrillingValue(o1.ToolingProperties.DrillOptions.CadDrilling, o1.ToolingProperties.DrillOptions.Unit, CamHoleType.P_NORMAL, 0, 0, 0, 0, 0, 0, false, 0, 0);
                            }
                            else if (o1.Path3D.IsSlot())
                            {
                                o1.ToolingProperties.DrillOptions = new DrillingValue(o1.ToolingProperties.DrillOptions.CadDrilling, o1.ToolingProperties.DrillOptions.Unit, CamHoleType.P_OBLONG, 0, 0, 0, 0, 0, 0, false, 0, 0);
                            }
                            else if (o1.Path3D.IsRectangle() || o1.Path3D.IsRoundedRectangle())
                            {
                                o1.ToolingProperties.DrillOptions = new DrillingValue(o1.ToolingProperties.DrillOptions.CadDrilling, o1.ToolingProperties.DrillOptions.Unit, CamHoleType.P_RECT, 0, 0, 0, 0, 0, 0, false, 0, 0);
                            }
                            else
                            {
                                // Any other shape becomes an Undefined clone on the Undefined face
                                // and is removed here. iTooling is stepped back so the loop does
                                // not skip the tooling that slides into this slot.
                                o1.ToolingType = DxfToolingType.Undefined;

                                faceInterne.Toolings.Add(o1.Clone() as DxfTooling);
                                part.Faces[iFace].Toolings.Remove(o1);
                                if (iTooling < part.Faces[iFace].OutlineId)
                                    part.Faces[iFace].OutlineId--;

                                iTooling--;
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the Target of the first option that matches, or null. In useAcad2LtMode, the
        /// option's layer, found by name, must have the entity's layer id, and in manual mode the
        /// colours must also match. Outside that mode only manual colour matches count, so
        /// non-manual calls always return null.
        /// </summary>
        private static DrillingValue GetDrillingFromOptions(DxfEntity entity, List<DrillingOptions> opts, List<DxfLayer> layers, bool manual, bool useAcad2LtMode)
        { 
            foreach (DrillingOptions opt in opts)
            {
                if (useAcad2LtMode)
                {
                    DxfLayer dxfLayer =  layers.Where(l => l.Name == opt.LayerName).FirstOrDefault(); 
                
                    if (manual && (dxfLayer != null && dxfLayer.Id == entity.LayerId ) &&  entity.Color.ToArgb() == opt.Color.ToArgb())
                    {
                        return opt.Target;
                    }

                    if (manual == false && dxfLayer != null && dxfLayer.Id == entity.LayerId)
                    {
                        return opt.Target;
                    }
                }
                else
                {
                    if (manual && opt.Color.ToArgb() == entity.Color.ToArgb())
                    {
                        return opt.Target;
                    }
                }
            }

            return null;
        }
    }
}
