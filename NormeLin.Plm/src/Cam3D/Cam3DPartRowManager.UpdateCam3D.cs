/*
 * Builds and caches three derived forms of one part row: the machining model cam3D, its graphics,
 * and a graphics model. UpdateCam3D loads the row's machining data and creates a model holding a
 * new part. It then adds features step by step according to the context's update level and tooling
 * source, and falls back to contours taken from the part's profile when nothing produced toolings
 * or deformations. UpdateGraphics and UpdateGraphicsModel first try stored graphics when the row's
 * PCE_GRAPHICS value is 0 or 1, building cam3D only as needed; otherwise they compute their result
 * from the first part of cam3D. All three write to the shared context (tooling source or level),
 * and the graphics methods may call themselves again with forceUpdate set, so those context
 * changes carry over into the calls that follow.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using NormeLin.Plm.Part;

using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Base.Extensions;

using ValvoNia.Cad.Graphics;
using ValvoNia.Cad.Graphics.Model;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Cam3D;

namespace NormeLin.Plm.Cam3D
{
    using PartContour = ValvoNia.Cad.Cam3D.Toolings.PartContour;
    public sealed partial class Cam3DPartRowManager : Cam3DRowManager
    {
        /// <summary>
        /// Rebuilds cam3D only when none exists or forceUpdate is set; a row whose PRD_ID holds a
        /// value gets no build, and cam3D is left as it was.
        /// </summary>
        public override void UpdateCam3D(bool forceUpdate = false)
        {
            // The lock keeps two callers from both seeing a missing cam3D and each building one;
            // the graphics methods below take no lock of their own and reach this one only through
            // their UpdateCam3D calls.
            lock (lockUpdate3D)
            {
                // The non-short-circuit | evaluates both operands; the method goes on when cam3D
                // is null or a rebuild is forced.
                if(!(cam3D is null | forceUpdate))
                {
                    return;
                }
                if (!(PartBaseRow is null))
                {
                    if (ValvoNia.Base.Tools.CompareFunctions.NullOrDbNull(PartBaseRow.PRD_ID))
                    {
                        if(Context.ToolingsSource == Cam3DUpdateToolingsSource.GetToolingsFromDatabase)
                        {
                            // Decides whether database toolings can be kept: the source switches
                            // to CAM when the PCE_GRAPHICS value is above 1, equal to 0, or equal
                            // to 1 on a forced update. For example 2 switches to CAM, while 1
                            // without force keeps the database source. The switch is written to
                            // the context and stays there after this call.
                            if(PartBaseRow.PCE_GRAPHICS.ToInt32(3) > 1 || (PartBaseRow.PCE_GRAPHICS.ToInt32(3) == 0) || ((PartBaseRow.PCE_GRAPHICS.ToInt32(3) == 1)&forceUpdate))
                            {
                                Context.ToolingsSource = Cam3DUpdateToolingsSource.GetToolingsFromCAM;
                            }
                        }                       
                        // Load must run before the new Cam3D is created, since the steps below
                        // read the loaded machining data such as partCam and CamString.
                        Load();
                        // A fresh model replaces any previous one, so a forced update discards
                        // every feature added by an earlier build.
                        cam3D = new ValvoNia.Cad.Cam3D.Cam3D(ValvoNia.Cad.Cam3D.Cam3DType.Cam);
                        ValvoNia.Cad.Cam3D.ProjectStructure.Part part;
                        // The new part is added to the new model's parts; the graphics methods
                        // below read the first part back through GetFirst.
                        part = new ValvoNia.Cad.Cam3D.ProjectStructure.Part();
                        ((System.Collections.ObjectModel.Collection<ValvoNia.Cad.Cam3D.ProjectStructure.Part>)cam3D.ProjectStructure.Parts).Add(part);

                        if (Context.IsMinimumLevel(Cam3DUpdateLevel.AddInformations))
                        {
                            // The machining string is applied only when partCam was loaded and its
                            // type is PLAN; other entity types get no cam string.
                            if(!(partCam is null))
                            {
                                if(partCam.type == CamEntitee.PLAN)                    
                                {
                                    part.SetCam(CamString);                                    
                                }
                            }
                        }
                        if (Context.IsMinimumLevel(Cam3DUpdateLevel.AddReferenceLinear))
                        {
                            AddReferenceLinear();
                        }
                        if (Context.IsMinimumLevel(Cam3DUpdateLevel.Material))
                        {
                            AddMaterial();
                        }
                        // Stop holes, blind holes, AddChanfrein and the profile are skipped at the
                        // End level even when the minimum-level check passes; the graphics methods
                        // set End for forced JustGraphics requests and for JustGraphics rows with
                        // a PCE_GRAPHICS value above 1.
                        if (Context.IsMinimumLevel(Cam3DUpdateLevel.CreateAssembly) && Context.Level != Cam3DUpdateLevel.End)
                        {
                            AddStopHoles();
                            AddBlindHoles();
                            AddChanfrein();
                            AddProfil();
                        }
                        // Item length is likewise skipped at End, while the toolings below are
                        // still added.
                        if (Context.IsMinimumLevel(Cam3DUpdateLevel.Begin) && Context.Level != Cam3DUpdateLevel.End)
                        {
                            AddItemLength();
                        }
                        if (Context.IsMinimumLevel(Cam3DUpdateLevel.Begin))
                        {
                            AddToolings();
                            // With the CAM source, additional items come from the machining data;
                            // with the database source, contours are tried first.
                            if(Context.ToolingsSource == Cam3DUpdateToolingsSource.GetToolingsFromCAM)
                            {
                                AddAdditionnals(true);
                            }
                            else
                            {
                                // When TryAddContours fails, the source is switched to CAM on the
                                // context and the CAM additions are used instead; because the
                                // check above only switches away from the database source, later
                                // updates with this context also take the CAM path.
                                if (TryAddContours())
                                {
                                    AddContours();
                                    // Contour holes are added only when the Minuscule level check
                                    // passes.
                                    if (Context.IsMinimumLevel(Cam3DUpdateLevel.Minuscule))
                                    {
                                        AddContourHoles();
                                    }
                                }
                                else
                                {
                                    Context.ToolingsSource = Cam3DUpdateToolingsSource.GetToolingsFromCAM;
                                    AddAdditionnals(true);
                                }
                            }
                            // Applies only to a part that gained neither deformations nor
                            // toolings: outlines are derived from the profile item, then
                            // deformations are created. A part that already has either is left as
                            // built.
                            if(part.GetDeformations().Count == 0)
                            {
                                if(part.GetToolings().Count == 0)
                                {
                                    if(!(part.GetProfileItem() is null))                            
                                    {
                                        // A Cam profile yields a single outline on the bottom
                                        // plane from its default contour.
                                        if (part.GetProfileItem().ProfileType == ValvoNia.Cad.Cam3D.ProfileType.Cam)
                                        {
                                            ValvoNia.Cad.Cam3D.Toolings.PartContour tooling = new PartContour(PartContourType.Outline, PartPlane.Bottom, part.GetProfileItem().GetDefaultContour());
                                            part.AddTooling(tooling);
                                        }
                                        else if (part.GetProfileItem().ProfileType == ValvoNia.Cad.Cam3D.ProfileType.ConstantProfile)
                                        {
                                            // A constant profile yields one outline per face
                                            // plane; null faces and faces whose outline or curve
                                            // list is null or empty are skipped, since the
                                            // null-conditional chain defaults the count to 0.
                                            Dictionary<PartPlane, Face3D> faces = part.GetProfileItem().GetFaces();

                                            if (!(faces is null) && faces.Count > 0)
                                            {
                                                foreach (PartPlane plane in faces.Keys)
                                                {
                                                    Face3D face = faces[plane];
                                                    if (!(face is null))
                                                    {
                                                        if ((face.Outline?.Curves?.Count).GetValueOrDefault() > 0)
                                                        {
                                                            PartContour tooling = new PartContour(PartContourType.Outline, plane, face.Outline);
                                                            part.AddTooling(tooling);
                                                        }
                                                    }
                                                }
                                            }

                                        }
                                        // Runs for any non-null profile item, including profile
                                        // types other than Cam and ConstantProfile, which add no
                                        // tooling first.
                                        part.CreateDeformations();
                                    }                                   
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Prefers stored graphics for rows whose PCE_GRAPHICS value is 0 or 1 and otherwise
        /// computes them from cam3D; complex rows only load stored data and never build cam3D here.
        /// </summary>
        public override void UpdateGraphics(bool forceUpdate = false)
        {
            if (!(graphics is null | forceUpdate))
            {
                return;
            }
            if (PartBaseRow is null)
            {
                return;
            }
            // For a JustGraphics request that is forced, or on a row with a value above 1, the
            // level becomes End, so the UpdateCam3D run below skips the assembly and item-length
            // steps; the change stays on the context.
            if (Context.Level == Cam3DUpdateLevel.JustGraphics)
            {
                if(forceUpdate || PartBaseRow.PCE_GRAPHICS.ToInt32(3) > 1)
                {
                    Context.Level = Cam3DUpdateLevel.End;
                }
            }            
            // Complex rows return right after loading, with graphics left as LoadGraphics set it.
            if (PartBaseRow.IsComplex)
            {
                Load();
                LoadGraphics();
                return;
            }
            // Stored-graphics path, taken only without force at the JustGraphics,
            // OutlinesAndOpenings or Outlines level.
            if (PartBaseRow.PCE_GRAPHICS.ToInt32(3) == 1 || PartBaseRow.PCE_GRAPHICS.ToInt32(3) == 0)
            {
                if (!forceUpdate)
                {
                    if (Context.Level == Cam3DUpdateLevel.JustGraphics || Context.Level == Cam3DUpdateLevel.OutlinesAndOpenings || Context.Level == Cam3DUpdateLevel.Outlines)
                    {
                        Load();
                        LoadGraphics();
                        if (cam3D is null)
                        {
                            UpdateCam3D(forceUpdate);
                        }
                        // If nothing was stored, a forced call takes over: it rebuilds cam3D and
                        // computes the graphics from the part. A JustGraphics request traced
                        // through that call first has its level turned into End.
                        if (graphics is null)
                        {
                            UpdateGraphics(true);
                            return;
                        }
                        if (cam3D is null)
                        {
                            return;
                        }
                        ValvoNia.Cad.Cam3D.ProjectStructure.Part part;
                        part = ((Cam3DList<ValvoNia.Cad.Cam3D.ProjectStructure.Part>)cam3D.ProjectStructure.Parts).GetFirst();
                        if (part is null)
                        {
                            return;
                        }
                        // The first part receives the result of cloning the loaded graphics rather
                        // than the instance held in graphics.
                        part.SetGraphics((Jalvavel.Graphics.PartObject)graphics.Clone());
                        return;
                    }
                }
            }
            // Computed path: cam3D is rebuilt on force or created when missing.
            if (forceUpdate || cam3D is null)
            {
                UpdateCam3D(forceUpdate);
            }
            if (!(cam3D is null))
            {
                // Without force, a row with value 0 or 1 at the remaining levels still prefers
                // stored graphics and computes them from the first part only when none were
                // loaded.
                if (PartBaseRow.PCE_GRAPHICS.ToInt32(3) == 1 || PartBaseRow.PCE_GRAPHICS.ToInt32(3) == 0)
                {
                    if (!forceUpdate)
                    {
                        LoadGraphics();
                        if (!(graphics is null))
                        {
                            return;
                        }
                        try
                        {
                            ValvoNia.Cad.Cam3D.ProjectStructure.Part part;
                            part = ((Cam3DList<ValvoNia.Cad.Cam3D.ProjectStructure.Part>)cam3D.ProjectStructure.Parts).GetFirst();

                            // Any exception here, including one from a missing first part, is
                            // swallowed and leaves graphics null.
                            graphics = part.GetGraphics(false);
                            // Binaries are computed for every mode except Display.
                            if (Context.Mode != Cam3DUpdateMode.Display)
                            {
                                if (!(graphics is null))
                                {
                                    graphics.ComputeBinaries();
                                }
                            }
                        }
                        catch
                        {
                            graphics = null;
                        }
                        return;
                    }
                }
                // Forced calls and rows with other values always compute graphics from the first
                // part, and do nothing when the model has no parts.
                if (!(PartBaseRow is null))
                {
                    if (!(cam3D.ProjectStructure.Parts is null))
                    {
                        if (cam3D.ProjectStructure.Parts.Count > 0)
                        {
                            try
                            {
                                ValvoNia.Cad.Cam3D.ProjectStructure.Part part;

                                part = ((Cam3DList<ValvoNia.Cad.Cam3D.ProjectStructure.Part>)cam3D.ProjectStructure.Parts).GetFirst();
                                graphics = part.GetGraphics(false);
                                if (Context.Mode != Cam3DUpdateMode.Display)
                                {
                                    if (!(graphics is null))
                                    {
                                        graphics.ComputeBinaries();
                                    }
                                }
                            }
                            catch
                            {
                                graphics = null;
                            }
                            return;
                        }
                    }

                }
            }
        }
        /// <summary>
        /// Follows the same layout as UpdateGraphics: stored-path models are built FromModel and
        /// receive the loaded entities, while forced calls and other rows are built FromCam.
        /// </summary>
        public override void UpdateGraphicsModel(bool forceUpdate = false)
        {
            if (!(model is null | forceUpdate))
            {
                return;
            }
            if (PartBaseRow is null)
            {
                return;
            }
            if (Context.Level == Cam3DUpdateLevel.JustGraphics)
            {
                // Same level change as in UpdateGraphics, written with the non-short-circuit |.
                if (forceUpdate | PartBaseRow.PCE_GRAPHICS.ToInt32(3) > 1)
                {
                    Context.Level = Cam3DUpdateLevel.End;
                }
            }
            if (PartBaseRow.PCE_GRAPHICS.ToInt32(3) == 1 || PartBaseRow.PCE_GRAPHICS.ToInt32(3) == 0)
            {
                if (!forceUpdate)
                {
                    // Unlike UpdateGraphics, the Outlines level does not take this path.
                    if (Context.Level == Cam3DUpdateLevel.JustGraphics || Context.Level == Cam3DUpdateLevel.OutlinesAndOpenings)
                    {
                        Load();
                        LoadGraphics();
                        // A non-null but empty entity list counts as nothing stored and triggers a
                        // forced rebuild; a null list continues on this path.
                        if(!(entities is null))
                        {
                            if(entities.Count == 0)
                            {
                                UpdateGraphicsModel(true);
                                return;
                            }
                        }
                        // When cam3D must be built here, a JustGraphics level is first changed to
                        // End and the build is forced.
                        if (cam3D is null)
                        {
                            if(Context.Level == Cam3DUpdateLevel.JustGraphics)
                            {
                                Context.Level = Cam3DUpdateLevel.End;
                            }
                            UpdateCam3D(true);
                        }
                        if(cam3D is null)
                        {
                            return;
                        }
                        ValvoNia.Cad.Cam3D.ProjectStructure.Part part;
                        part = ((Cam3DList<ValvoNia.Cad.Cam3D.ProjectStructure.Part>)cam3D.ProjectStructure.Parts).GetFirst();

                        if (part is null)
                        {
                            return;
                        }

                        // The model is built from the part's stored model; a null result hands
                        // over to a forced call, which builds FromCam.
                        model = part.GetGraphicsModel(UpdateMode.FromModel, RepresentationLevel.LongVersion, true);
                        if(model is null)
                        {
                            UpdateGraphicsModel(true);
                            return;
                        }

                        if (!(model.Objects is null))
                        {
                            if (model.Objects.Count > 0)
                            {
                                // Loaded entities are attached and moved into the datasource only
                                // when the first object is a geometry, binary or solid object.
                                if (model.Objects[0].Type == ObjectType.GeometryObject || model.Objects[0].Type == ObjectType.Binary || model.Objects[0].Type == ObjectType.Solid)
                                {
                                    model.Objects[0].AddEntities(entities);
                                    model.Objects[0].MoveToDatasource();
                                }
                            }
                        }
                        // The datasource is linked to the row's Cam and to the cam3D the model
                        // came from.
                        model.Datasource.Cam = Cam;
                        model.Datasource.Cam3D = cam3D;

                        return;
                    }
                }
            }
            if (forceUpdate || cam3D is null)
            {
                UpdateCam3D(forceUpdate);
            }
            if (!(cam3D is null))
            {
                // Repeats the stored path for rows with value 0 or 1 at the remaining levels, with
                // cam3D taken from the unforced build above and its absence already checked.
                if (PartBaseRow.PCE_GRAPHICS.ToInt32(3) == 1 || PartBaseRow.PCE_GRAPHICS.ToInt32(3) == 0)
                {
                    if (!forceUpdate)
                    {
                        LoadGraphics();
                        if (!(entities is null))
                        {
                            if (entities.Count == 0)
                            {
                                UpdateGraphicsModel(true);
                                return;
                            }
                        }
                        ValvoNia.Cad.Cam3D.ProjectStructure.Part part;
                        part = ((Cam3DList<ValvoNia.Cad.Cam3D.ProjectStructure.Part>)cam3D.ProjectStructure.Parts).GetFirst();
                        if (part is null)
                        {
                            return;
                        }
                        model = part.GetGraphicsModel(UpdateMode.FromModel, RepresentationLevel.LongVersion, true);
                        if (model is null)
                        {
                            UpdateGraphicsModel(true);
                            return;
                        }
                        if (!(model.Objects is null))
                        {
                            if (model.Objects.Count > 0)
                            {
                                if(model.Objects[0].Type == ObjectType.GeometryObject || model.Objects[0].Type == ObjectType.Solid || model.Objects[0].Type == ObjectType.Binary)
                                {
                                    model.Objects[0].AddEntities(entities);
                                    model.Objects[0].MoveToDatasource();
                                }                                
                            }
                        }
                        model.Datasource.Cam = Cam;
                        model.Datasource.Cam3D = cam3D;
                        return;
                    }
                }
                if (!(PartBaseRow is null))
                {
                    if (!(cam3D.ProjectStructure.Parts is null))
                    {
                        if (cam3D.ProjectStructure.Parts.Count > 0)
                        {
                            try
                            {
                                ValvoNia.Cad.Cam3D.ProjectStructure.Part part;
                                part = ((Cam3DList<ValvoNia.Cad.Cam3D.ProjectStructure.Part>)cam3D.ProjectStructure.Parts).GetFirst();

                                // Forced calls and other rows build FromCam; an exception,
                                // including one from a missing first part, leaves model null.
                                model = part.GetGraphicsModel(UpdateMode.FromCam, RepresentationLevel.LongVersion, true);
                                model.Datasource.Cam = Cam;
                                model.Datasource.Cam3D = cam3D;
                            }
                            catch
                            {
                                model = null;
                            }                            
                            return;
                        }
                    }
                }
            }
        }
    }
}
