namespace ValvoNia.Cad.Cam3D.ProjectStructure
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using BaseData;
    using Cad.Geometry.Geometry3D;
    using Base.Enums;
    using Base.Extensions;
    using Macro;
    using ProfileItems;
    using Toolings;
    using Cam;
    using System.Linq;
    using Cad.Macro.MacroManager;
    using ToolingType = ValvoNia.Cad.Cam3D.ToolingType;

    public sealed partial class Part : Cam3DList<ICam3DItem>, IEquatable<Part>, ICam3DItemView<PartView>,
        ICam3DListView<PartStructuresView, PartStructureView>, ICam3DListView<ValvoNia.Cad.Cam3D.Toolings.PartToolingsView, ValvoNia.Cad.Cam3D.Toolings.PartToolingView>
    {
        /// <summary>
        /// Works only for parts whose Cam3D is of type Part, Import, PNIImport or IfcModelExport.
        /// Beams go through CCam.AnalyzeCam3DContours, plates are marked Plate and other profile
        /// kinds UnmanagedProfile, but neither of these overwrites an existing ComplexPart result.
        /// Any other Cam3D type, or a null ItemCam3D, leaves the part unchanged.
        /// </summary>
        public Cam3D AnalyzeContours()
        {
            if(ItemCam3D != null)
            {
                if(ItemCam3D.Type == Cam3DType.Part
                    || ItemCam3D.Type == Cam3DType.Import
                    || ItemCam3D.Type == Cam3DType.PNIImport
                    || ItemCam3D.Type == Cam3DType.IfcModelExport)
                {
                    // The new container holds this part, and its first part (cam3DPart) is what
                    // gets filtered and analysed, while the edits further down act on this part
                    // through its own GetToolings.
                    Cam3D cam3D = new Cam3D(Cam3DType.Part);

                    cam3D.AddCam3D(this);

                    Part cam3DPart = cam3D.ProjectStructure.Parts.GetFirst();

                    Profile profile = cam3DPart.GetProfile();

                    // The beam branch runs only when the working part has at least one tooling and
                    // at least one contour, otherwise nothing is done and analysis keeps its
                    // value.
                    if (GetPartProfileItem()?.ProfileType == ProfileType.Beam)
                    {
                        if (cam3DPart.GetToolings()?.Count > 0)
                        {
                            if (cam3DPart.GetToolings().Contours?.Count > 0)
                            {
                                // These hold the analysis result: rkaPart is the analysed part,
                                // cCam the converted result, hp the old profile height, hs the
                                // replacement T profile and rot/transform the matrix change
                                // applied to the part items.
                                Part rkaPart = null; CCam cCam = null; double hp = 0.0; Profile hs = null; Rotation3D rot = null; Transformation3D transform = null;

                                var toolings = cam3DPart.GetToolings().Toolings;

                                // Keeps only contour, hole, scribing, chamfer and marking toolings
                                // on the working part before analysis. The loop walks from the end
                                // so that removing an entry does not shift the entries still to be
                                // visited.
                                for (int i = toolings.Count - 1; i >= 0; i--)
                                {
                                    PartTooling tooling = toolings[i];

                                    if (tooling.ToolingType != ToolingType.Contour
                                        && tooling.ToolingType != ToolingType.Hole
                                        && tooling.ToolingType != ToolingType.Scribing
                                        && tooling.ToolingType != ToolingType.Chamfer
                                        && tooling.ToolingType != ToolingType.Marking)
                                    {
                                        cam3DPart.RemoveTooling(tooling);
                                    }
                                }

                                // The number of outer and inner contours already lying on the
                                // front web decides, separately for each kind, whether back-web
                                // contours are copied across below.
                                var topcontours = cam3DPart.GetToolings().Contours.Where(c => c.Type == PartContourType.Outline && c.Plane == PartPlane.FrontWeb).Count();

                                var topinline = cam3DPart.GetToolings().Contours.Where(c => c.Type == PartContourType.Inline && c.Plane == PartPlane.FrontWeb).Count();

                                // For I, U, L, T and B sections, each back-web contour of a kind
                                // with no front-web counterpart is duplicated onto the front web.
                                // For example, with 0 front-web outlines and 2 back-web outlines,
                                // two front-web outline copies are added, while back-web inlines
                                // are copied only if the front web has 0 inlines.
                                if (profile.Type == SectionType.I || profile.Type == SectionType.U || profile.Type == SectionType.L || profile.Type == SectionType.T || profile.Type == SectionType.B)
                                {
                                    // The copies are collected first and added after the loop, so
                                    // the contour collection being enumerated is not changed
                                    // during the enumeration.
                                    List<PartTooling> toolingsToAdd = new List<PartTooling>();

                                    foreach (var tooling in cam3DPart.GetToolings().Contours)
                                    {
                                        if (tooling.Plane == PartPlane.BackWeb)
                                        {
                                            if (((tooling.Type == PartContourType.Outline) && (topcontours == 0)) ||
                                                (tooling.Type == PartContourType.Inline && (topinline == 0)))
                                            {

                                                PartContour copiedContour = new PartContour(tooling)
                                                {
                                                    Plane = PartPlane.FrontWeb
                                                };

                                                toolingsToAdd.Add(copiedContour);
                                            }
                                        }
                                    }

                                    cam3DPart.AddToolings(toolingsToAdd);
                                }

                                var t = profile.Type;

                                // The result is typed as object and is used only when it is a
                                // Cam3D. A null or non-Cam3D result leaves rkaPart null, so the
                                // merge below is skipped.
                                object result = new CCam().AnalyzeCam3DContours(cam3DPart);

                                if (result != null)
                                {
                                    if (result is Cam3D rka)
                                    {
                                        rkaPart = rka.ProjectStructure.Parts.GetFirst();

                                        // The analysed section type is read from the first profile
                                        // in the result's base data, so the result is expected to
                                        // hold at least one profile.
                                        var rkaType = rka.BaseData.Profiles[0].Type;

                                        cCam = CamConverter.ToCam(rka);

                                        if (rkaType == SectionType.T && t == SectionType.I)
                                        {
                                            // hp is the height of this part's current (I) profile,
                                            // read before ProfileId is switched to the new T
                                            // profile.
                                            hp = GetProfile().GetHeight();

                                            // The T1 dimensions H, B, A, E and R come from the
                                            // converted CCam shape, and its name comes from the
                                            // CCam head.
                                            hs = new T1_Profile()
                                            {
                                                Name = cCam.ReadHead(jm.fwd(51480)).ToString(),
                                                H = cCam.Shape.H,
                                                B = cCam.Shape.B,
                                                A = cCam.Shape.A,
                                                E = cCam.Shape.E,
                                                R = cCam.Shape.R,
                                                SubType = SectionSubType.T1,
                                                Type = SectionType.T
                                            };

                                            // The new profile is registered in the owning Cam3D's
                                            // base data before the profile item points at its Id.
                                            ItemCam3D.BaseData.Profiles.Add(hs);

                                            // Rotating by π about the X axis turns the section
                                            // upside down.
                                            rot = new Rotation3D(Vector3D.AxisX, Math.PI);

                                            // The translation moves by half the height difference
                                            // in negative Y, for example hp = 300 and a T height
                                            // of 150 give a shift of -75.
                                            transform = new Translation3D(Vector3D.AxisY * -Math.Abs(hs.GetHeight() - hp) / 2) * rot;

                                            GetProfileItem().ProfileId = hs.Id;

                                            // Each part item's stored matrix is composed with the
                                            // same transform, so all items of the part move
                                            // together.
                                            foreach (PartItem partItem in PartItems)
                                            {
                                                var matrix = new Transformation3D(partItem.Matrix) * transform;
                                                ((PartItem)partItem).Matrix = matrix.Matrix;
                                            }
                                        }
                                    }
                                }

                                if (rkaPart != null)
                                {
                                    if(rkaPart.GetToolings()?.Count > 0)
                                    {
                                        // The part takes over the analysis classification from the
                                        // analysed part, but only when the analysed part has
                                        // toolings.
                                        analysis = rkaPart.Analysis;

                                        bool hasScrapLengthChanged = false;

                                        var oldLength = GetPartProfileItem()?.Length;

                                        var newLength = rkaPart.GetPartProfileItem()?.Length;

                                        // The length is updated only when both lengths exist and
                                        // differ by more than 0.0001. For example, an old length
                                        // of 6000 and a new one of 5999.5 differ by 0.5, so the
                                        // new length is stored and hasScrapLengthChanged is set.
                                        if(oldLength != null && newLength != null)
                                        {
                                            if(Math.Abs((double)newLength - (double)oldLength) > 0.0001)
                                            {
                                                GetPartProfileItem().Length = (double)newLength;

                                                hasScrapLengthChanged = true; 
                                            }
                                        }

                                        // Removes from this part every tooling kind that the
                                        // analysis regenerates: contours, breaks, macros,
                                        // chamfers, leadcuts and scribings. Holes and markings are
                                        // removed too, but only after a length change, and any
                                        // other tooling kind stays.
                                        toolings = GetToolings().Toolings;

                                        for (int i = toolings.Count - 1; i >= 0; i--)
                                        {
                                            PartTooling tooling = toolings[i];

                                            if (tooling.ToolingType == ToolingType.Contour)
                                            {
                                                RemoveTooling(tooling);
                                            }
                                            else if (tooling.ToolingType == ToolingType.Break)
                                            {
                                                RemoveTooling(tooling);
                                            }
                                            else if (tooling.ToolingType == ToolingType.Macro)
                                            {
                                                RemoveTooling(tooling);
                                            }
                                            else if (tooling.ToolingType == ToolingType.Chamfer)
                                            {
                                                RemoveTooling(tooling);
                                            }
                                            else if (tooling.ToolingType == ToolingType.Leadcut)
                                            {
                                                RemoveTooling(tooling);
                                            }
                                            else if (tooling.ToolingType == ToolingType.Scribing)
                                            {
                                                RemoveTooling(tooling);
                                            }
                                            else if (hasScrapLengthChanged)
                                            {
                                                if (tooling.ToolingType == ToolingType.Hole)
                                                {
                                                    RemoveTooling(tooling);
                                                }
                                                else if (tooling.ToolingType == ToolingType.Marking)
                                                {
                                                    RemoveTooling(tooling);
                                                }
                                            }
                                        }

                                        // Copies the analysed toolings onto this part as clones,
                                        // so the analysed part's own tooling objects are not added
                                        // here.
                                        toolings = rkaPart.GetToolings().Toolings;

                                        List<PartChamfer> chamfers = null; PartContour partContour = null; PartTooling newTooling = null;

                                        for (int i = 0; i < toolings.Count; i++)
                                        {
                                            PartTooling tooling = toolings[i];

                                            newTooling = tooling.Clone() as PartTooling;

                                            // Chamfers of the analysed part are not copied as
                                            // standalone toolings. They come in only through the
                                            // contour or leadcut that owns them.
                                            if (tooling.ToolingType == ToolingType.Contour
                                                || tooling.ToolingType == ToolingType.Break
                                                || tooling.ToolingType == ToolingType.Macro
                                                || tooling.ToolingType == ToolingType.Leadcut
                                                || tooling.ToolingType == ToolingType.Scribing)
                                            {
                                                // chamfers is reset on every pass so that a break,
                                                // macro or scribing never reuses the chamfers of an
                                                // earlier contour.
                                                chamfers = null;

                                                if (tooling.ToolingType == ToolingType.Contour)
                                                {
                                                    partContour = tooling as PartContour;

                                                    if (partContour.HasChamfers())
                                                    {
                                                        chamfers = partContour.GetChamfers();
                                                    }
                                                }
                                                else if (tooling.ToolingType == ToolingType.Leadcut)
                                                {
                                                    var partLeadcut = tooling as PartLeadcut;

                                                    if (partLeadcut.HasChamfers())
                                                    {
                                                        chamfers = partLeadcut.GetChamfers();
                                                    }
                                                }

                                                // The owner is added before its chamfers, so
                                                // newTooling.Id is read after AddTooling when each
                                                // chamfer is linked to it.
                                                AddTooling(newTooling);

                                                if (chamfers != null)
                                                {
                                                    if (chamfers.Count > 0)
                                                    {
                                                        foreach (PartChamfer chamfer in chamfers)
                                                        {
                                                            var createdChamfer = chamfer.Clone() as PartChamfer;

                                                            // Each chamfer clone links to exactly one owner:
                                                            // ContourId for a contour and LeadcutId for a
                                                            // leadcut, with the other link set to -1.
                                                            createdChamfer.ContourId = tooling.ToolingType == ToolingType.Contour ? newTooling.Id : -1;
                                                            createdChamfer.LeadcutId = tooling.ToolingType == ToolingType.Leadcut ? newTooling.Id : -1;

                                                            AddTooling(createdChamfer);
                                                        }
                                                    }
                                                }
                                            }

                                            // After a length change, every analysed hole and
                                            // marking replaces the ones removed above. Without a
                                            // length change, only lead-in holes are added, and
                                            // this part's existing holes and markings stay.
                                            if (hasScrapLengthChanged)
                                            {
                                                if (tooling.ToolingType == ToolingType.Hole)
                                                {
                                                    AddTooling(newTooling);
                                                }
                                                else if (tooling.ToolingType == ToolingType.Marking)
                                                {
                                                    AddTooling(newTooling);
                                                }
                                            }
                                            else if (tooling.ToolingType == ToolingType.Hole)
                                            {
                                                if (((PartHole)tooling)?.Type == PartHoleType.LeadIn)
                                                {
                                                    AddTooling(newTooling);
                                                }
                                            }
                                                
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (GetPartProfileItem()?.ProfileType == ProfileType.Plate)
                    {
                        // A plate keeps ComplexPart if it already has it, otherwise it is
                        // classified as Plate.
                        if (analysis != PartAnalysis.ComplexPart)
                        {
                            analysis = PartAnalysis.Plate;
                        }
                    }
                    else if (analysis != PartAnalysis.ComplexPart)
                    {
                        // Profiles that are neither beam nor plate get UnmanagedProfile unless
                        // they are already ComplexPart.
                        analysis = PartAnalysis.UnmanagedProfile;
                    }
                }
            }

            // The Cam3D result is not returned. Callers see only the changes made to this part.
            return null;
        }

        /// <summary>
        /// Regenerates the contours, breaks and macros of a beam part through
        /// CCam.CreateCam3DContours, and keeps the part's other toolings. It accepts CuttingNesting
        /// parts as well, which AnalyzeContours does not.
        /// </summary>
        public Cam3D CreateContours()
        {
            if(ItemCam3D != null)
            {
                if(ItemCam3D.Type == Cam3DType.Part
                   || ItemCam3D.Type == Cam3DType.Import
                   || ItemCam3D.Type == Cam3DType.IfcModelExport
                   || ItemCam3D.Type == Cam3DType.PNIImport
                   || ItemCam3D.Type == Cam3DType.CuttingNesting)
                {
                    // Only beams are handled, and only when the working part has toolings and at
                    // least one contour.
                    if(GetPartProfileItem()?.ProfileType == ProfileType.Beam)
                    {
                        Cam3D cam3D = new Cam3D(Cam3DType.Part);

                        cam3D.AddCam3D(this);

                        Part cam3DPart = cam3D.ProjectStructure.Parts.GetFirst();

                        if (cam3DPart.GetToolings()?.Count > 0)
                        {
                            if (cam3DPart.GetToolings().Contours?.Count > 0)
                            {

                                var toolings = cam3DPart.GetToolings().Toolings;

                                // Contours, macros and breaks are stripped from the working part
                                // so that the CCam call builds them anew. The loop runs from the
                                // end so removals do not skip entries.
                                for (int i = toolings.Count - 1; i >= 0; i--)
                                {
                                    var tooling = toolings[i];

                                    switch (tooling.ToolingType)
                                    {
                                        case ToolingType.Contour:
                                        case ToolingType.Macro:
                                        case ToolingType.Break:
                                            {
                                                cam3DPart.RemoveTooling(tooling);
                                            }
                                            break;
                                    }
                                }

                                object result = new CCam().CreateCam3DContours(cam3DPart);

                                // The result is cast to Cam3D directly, and its first part
                                // supplies the new toolings.
                                Part rkaPart = ((Cam3D)result).ProjectStructure.Parts.GetFirst();

                                if (rkaPart != null)
                                {
                                    if(rkaPart.GetToolings()?.Count > 0)
                                    {
                                        // Nothing on this part changes unless the created part has
                                        // at least one tooling.
                                        analysis = rkaPart.Analysis;

                                        toolings = GetToolings().Toolings;

                                        // On this part, contours, macros and breaks are removed,
                                        // along with chamfers whose ContourId is above -1, meaning
                                        // they belong to a contour. Chamfers tied to leadcuts have
                                        // ContourId -1 and survive this pass.
                                        for (int i = toolings.Count - 1; i >= 0; i--)
                                        {
                                            var tooling = toolings[i];

                                            switch (tooling.ToolingType)
                                            {
                                                case ToolingType.Contour:
                                                case ToolingType.Macro:
                                                case ToolingType.Break:
                                                    RemoveTooling(tooling);
                                                    break;
                                                case ToolingType.Chamfer:
                                                    if(((PartChamfer)tooling).ContourId > -1)
                                                    {
                                                        RemoveTooling(tooling);
                                                    }
                                                    break;
                                            }

                                        }

                                        toolings = rkaPart.GetToolings().Toolings;

                                        PartTooling tooling2 = null;

                                        // The remaining toolings are cloned before the clear, so
                                        // that they can be re-added after the created toolings and
                                        // keep the created ones first in order.
                                        PartToolings copyToolings = this.GetToolings().Clone() as PartToolings;

                                        ClearToolings();

                                        for (int i = 0; i < toolings.Count; i++)
                                        {
                                            tooling2 = toolings[i];

                                            // The created part's tooling objects are added as they
                                            // are, not cloned.
                                            AddTooling(tooling2);
                                        }

                                        PartChamfer partChamfer = null;

                                        for (int i = 0; i < copyToolings.Count; i++)
                                        {
                                            var tooling = copyToolings[i];

                                            // Chamfers are skipped here and re-added only through
                                            // the leadcut they belong to, so a chamfer whose
                                            // LeadcutId matches no kept leadcut is dropped.
                                            if (tooling.ToolingType == ToolingType.Chamfer)
                                            {
                                                continue;
                                            }

                                            // The old id is saved before Id is reset to -1,
                                            // because the chamfers still refer to the old id and
                                            // are matched against it below.
                                            var id = tooling.Id;

                                            tooling.Id = -1;

                                            AddTooling(tooling);

                                            // Only leadcuts own chamfers after the contour
                                            // chamfers were removed, so other toolings need no
                                            // relinking.
                                            if (tooling.ToolingType != ToolingType.Leadcut)
                                            {
                                                continue;
                                            }

                                            // For example, a leadcut with old id 7 is re-added,
                                            // and each chamfer with LeadcutId 7 is given the id
                                            // the leadcut carries after AddTooling, and is added
                                            // with its own Id reset to -1.
                                            for (int j = 0; j < copyToolings.Chamfers?.Count; j++)
                                            {
                                                partChamfer = copyToolings.Chamfers[j];

                                                if (partChamfer.LeadcutId == id)
                                                {
                                                    partChamfer.LeadcutId = tooling.Id;
                                                    partChamfer.Id = -1;

                                                    AddTooling(partChamfer);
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

            // As in AnalyzeContours, the result is not returned, and the effect is only on this
            // part's toolings and analysis field.
            return null;
        }
    }
}
