/*
 * Builds the 3D preview of one profile part by choosing the solid that matches the representation
 * level, colouring it and storing it in partSolids. AddPartSolids reports progress and returns
 * false when a refresh of the progress bar returns true, when PartManager is null, or when the
 * chosen entity is missing or in error. Otherwise it counts the part in the progress total,
 * colours its faces from their metadata and adds it to the profile block when blocks holds one.
 * PartSolid picks the beam or plate manager by profile type and returns null when nothing applies.
 */
using System;
using System.Drawing;
using devDept.Eyeshot.Entities;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Graphics;
using ValvoNia.Cad.Graphics.Model;
using ValvoNia.UI.Cad.Viewports.Eyeshot;

namespace ValvoNia.UI.Cad.WorkUnits
{
    // ValvoNia.UI (052) holds a Traduction of its own that would hide the one this file calls.
    using Traduction = ValvoNia.Base.Traduction;

    public class Cam3DPartProfilePreviewWorkUnit3D : Cam3DPartPreviewWorkUnit3D
    {
        public Cam3DPartProfilePreviewWorkUnit3D(ViewportEyeshot3D viewport)
            : base(viewport)
        {
            processName = "Cam3DPartProfilePreviewWorkUnit3D";
        }

        protected override bool AddPartSolids()
        {
            SetProgressBarText(Traduction.TradWord("RepresentationOfParts"));

            if (RefreshProgressBar())
                return false;

            if (PartManager == null)
            {
                UpdateProgressBar();
                return false;
            }

            var partSolidItem = PartSolid();
            // The part is rejected if any one of these holds: no entity returned, HasError set, an
            // ErrorType other than None, or HasEntity false.
            if (partSolidItem == null || partSolidItem.HasError || partSolidItem.ErrorType != ObjectErrorType.None || !partSolidItem.HasEntity)
            {
                UpdateProgressBar();
                return false;
            }

            // The progress total grows and the bar is reinitialised only once a usable part has
            // been found, so rejected parts never add to it.
            pgbTotal++;
            InitializeProgressBar(pgbTotal);

            Entity part = partSolidItem.Entity;
            // Making the part non-selectable keeps it from being picked in the viewport.
            part.Selectable = false;
            partSolids.Add(part);
            // With byEntity the entity's own Color is drawn, so the colour set just below takes
            // effect; in transparent mode alpha 127 out of 255 draws it about half opaque.
            part.ColorMethod = colorMethodType.byEntity;
            if (!Options.ShowTransparency)
                part.Color = Options.ProfileColor;
            else
                part.Color = Color.FromArgb(127, Options.ProfileColor);

            //Add the legend to the part for each face to change the color.
            if (Options.RepresentationLevel >= RepresentationLevel.Brep)
            {
                // Only a Brep exposes faces to recolour, so a mesh returned for the same level
                // passes through with its single part colour.
                if (part != null && part is Brep)
                {
                    Brep solid = part as Brep;
                    if (solid != null)
                    {
                        Brep.Face[] faces = solid.Faces;
                        for (int i = 0; i < faces.Length; i++)
                        {
                            Brep.Face face = faces[i];
                            if (face.FaceData != null && face.FaceData is GraphicsMetadata)
                            {
                                var metadata = face.FaceData as GraphicsMetadata;
                                if (!string.IsNullOrEmpty(metadata.Type))
                                {
                                    if (metadata.Type == "HoleEntity")
                                    {
                                        // The hole id is read from the metadata Id with -1 passed
                                        // to ToInt32; a face whose id has no entry in
                                        // holeLegendsColors keeps the part colour.
                                        var holeId = metadata.Id.ToInt32(-1);
                                        if (holeLegendsColors.ContainsKey(holeId))
                                            face.Color = holeLegendsColors[holeId];
                                    }
                                    else if (metadata.Type == GraphicsMetadata.ScribingType)
                                        face.Color = Options.ScribingColor;
                                    else if (metadata.Type == GraphicsMetadata.MarkingType)
                                        face.Color = Options.MarkingColor;
                                    else if (metadata.Type == GraphicsMetadata.CutType)
                                        face.Color = Options.CutColor;
                                }
                            }
                        }
                    }
                }
            }

            //Add inserts item.
            if (blocks != null && blocks.Count > 0)
            {
                // The add to the profile block goes through multiThreading.InvokeMethod instead of
                // being made directly.
                if (blocks.ContainsKey(BlockItemType.ProfileItem))
                    multiThreading.InvokeMethod(() => { blocks[BlockItemType.ProfileItem].Entities.Add(part); });
            }

            // True is returned even when there is no profile block; the part is still held in
            // partSolids.
            return true;
        }

        /// <summary>
        /// Maps the profile type and Options.RepresentationLevel to one manager property. The
        /// result is null for a profile type other than Beam or Plate, for a null manager, or for a
        /// level with no case.
        /// </summary>
        private GraphicsEntity PartSolid()
        {
            GraphicsEntity entity = null;
            if (profileItem.ProfileType == ProfileType.Beam)
            {
                if (PartBeamManager == null)
                    return entity;

                var representationLevel = Options.RepresentationLevel;
                switch (representationLevel)
                {
                    case RepresentationLevel.SolidMesh:
                        entity = PartBeamManager.PartSolidProfileWithCutsMesh;
                        break;

                    case RepresentationLevel.Brep:
                        entity = PartBeamManager.PartSolidProfileWithCutsBrep;
                        break;

                    case RepresentationLevel.SolidBrep:
                        entity = PartBeamManager.PartSolidProfileWithCutsAndHolesBrep;
                        break;

                    case RepresentationLevel.Real:
                        // Only beams have a distinct Real solid; for plates Real returns the same
                        // holed Brep as SolidBrep.
                        entity = PartBeamManager.PartSolidRealProfileWithCutsAndHolesBrep;
                        break;

                    case RepresentationLevel.All:
                        entity = PartBeamManager.PartSolidRealProfileWithAllToolingsBrep;
                        break;

                    default:
                        break;
                }
            }
            else if (profileItem.ProfileType == ProfileType.Plate)
            {
                // PartManager was checked by the caller, but each profile type checks its own
                // manager again here and yields null when it is missing.
                if (PartPlateManager == null)
                    return entity;
                
                var representationLevel = Options.RepresentationLevel;
                switch (representationLevel)
                {
                    case RepresentationLevel.SolidMesh:
                        entity = PartPlateManager.PartSolidPlateMesh;
                        break;

                    case RepresentationLevel.Brep:
                        entity = PartPlateManager.PartSolidPlateBrep;
                        break;

                    case RepresentationLevel.SolidBrep:
                        entity = PartPlateManager.PartSolidPlateHolesBrep;
                        break;

                    case RepresentationLevel.Real:
                        entity = PartPlateManager.PartSolidPlateHolesBrep;
                        break;

                    case RepresentationLevel.All:
                        entity = PartPlateManager.PartSolidPlateWithAllToolingsBrep;
                        break;
                }
            }

            return entity;
        }
    }
}
