/*
 * Joins two copies of the same profile part into one part of double length, with a shared cut in
 * the middle. Build checks that the two list items are the same piece in opposite retention
 * states, then BuildPart clones the part twice, turning one copy 180 degrees about Z and moving
 * the second copy along X by the part length plus kerf. The recognized macros at the left front of
 * the first copy and the right front of the second are removed. The second copy's toolings are
 * copied into the first, and replacement macros and lead cuts for the joint are generated at the
 * middle. Macros are recognized against a fixed set of eight names, and PartHaveGroupMacro tells
 * whether a short part carries one of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Cam3D.Cam3DItemData;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cn.Extensions;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam.Interfaces;
using ValvoNia.Base.Extensions;
using ZalneBex.Enums;
using NormeLin.Plm.OptimizeCuttingView.GroupMacro;
using Core = ValvoNia;

namespace NormeLin.Plm.OptimizeCuttingView.GroupMacroPart
{
    using Part = ValvoNia.Cad.Cam3D.ProjectStructure.Part;
    using PartLeadcut = ValvoNia.Cad.Cam3D.Toolings.PartLeadcut;
    using PartMacro = ValvoNia.Cad.Cam3D.Toolings.PartMacro;
    public class GroupMacroPartManager
    {
        #region Properties

        private GroupMacroList currentList;

        /// <summary>
        /// Length threshold for PartHaveGroupMacro: only items strictly shorter than this can be
        /// grouped, so an item of exactly 2500 is rejected.
        /// </summary>
        public const double MinLength = 2500;
        #endregion
        #region Enums
        /// <summary>
        /// Parameter layout of a source macro, chosen by GetMacroFamily from the full macro name;
        /// it decides how BuildMidMacro remaps parameters and which parameter BuildLeadcuts adds to
        /// J.
        /// </summary>
        enum MacroFamily
        {
            G2F21 = 0,
            G2F18 = 1
        }
        enum MacroSide
        {
            Top = 0,
            Bottom = 1
        }
        /// <summary>
        /// Order of retention states in the two list items: NormalSymY is OriginalMacro then
        /// XAxisSymetryMatrix, and SymYNormal is the reverse.
        /// </summary>
        enum SymmetryType
        {
            NormalSymY = 1,
            SymYNormal = 2
        }
        #endregion
        //=====================
        #region Methods public
        public Core.Cad.Cam.CCam Build(GroupMacroList list, double kerf = 0)
        {
            this.currentList = list;

            // Exactly two items are required, one for each copy in the pair.
            if (list.Count != 2) throw new ArgumentException();
            // Both items must be the same piece, compared as integers through ToInt32(0), because
            // only one part is read and duplicated below.
            if (list[0].NestdetRow.PCE_ID.ToInt32(0) != list[1].NestdetRow.PCE_ID.ToInt32(0)) throw new ArgumentException();

            SymmetryType symType = GetSymmetryType(list);

            // Only the first item's manager and its first part are used; the second item only
            // supplies its retention state.
            return BuildPart(list[0].NestdetRow.GetManager().Cam3D.ProjectStructure.Parts.GetFirst(), symType, kerf).ToCam();
        }
        /// <summary>
        /// Returns the first copy, now carrying both halves. Example: a 1000 long part with kerf 4
        /// gives shift 1004, so each profile grows to 2004 and the second copy starts at X 1004.
        /// </summary>
        static Part BuildPart(Part part, SymmetryType symType, double kerf = 0)
        {
            double delta = part.GetProfileItem().Length;
            double shift = delta + kerf;

            Part topPart = null;
            Part bottomPart = null;

            switch (symType)
            {
                //------------
                case SymmetryType.NormalSymY:
                    // NormalSymY keeps the first copy as is and turns the second copy; SymYNormal
                    // below swaps which copy is turned.
                    topPart = AdaptPart(part);
                    bottomPart = AdaptPart(part, true, shift);
                    break;
                //------------
                case SymmetryType.SymYNormal:
                    topPart = AdaptPart(part, true);
                    bottomPart = AdaptPart(part, false, shift);
                    break;
            }

            // Only the first copy's removed macros are kept for rebuilding the joint; the second
            // copy's right front macros are removed and dropped.
            List<PartMacro> macros = ExtractMacros(topPart, PartMacroPosition.LeftFront);
            ExtractMacros(bottomPart, PartMacroPosition.RightFront);

            // Both profiles are lengthened by shift so that either one covers the whole pair.
            bottomPart.GetProfileItem().Length += shift;
            topPart.GetProfileItem().Length += shift;

            Cam3DItemOffset offset = new Cam3DItemOffset(new Vector3D(shift, 0, 0));
            // Clearing before adding the offset makes the second copy sit exactly shift along X,
            // whatever transformations it held before.
            bottomPart.ClearAllTransformations();
            bottomPart.AddOffset(offset);
            bottomPart.ApplyAllTransformations();

            // The second copy's toolings are cloned into the first, so the returned part does not
            // share tooling objects with the second copy.
            foreach (PartTooling tooling in bottomPart.GetToolings())
            {
                topPart.AddTooling(tooling.Clone() as PartTooling);
            }

            List<PartMacro> clonedMacros = new List<PartMacro>();
            foreach (PartMacro macro in macros)
            {
                PartMacro clonedMacro = BuildMidMacro(macro, delta, kerf);
                clonedMacros.Add(clonedMacro);
            }

            topPart.AddToolings(clonedMacros);

            // BuildLeadcuts throws when no macro was removed, so a part without a matching left
            // front macro cannot be combined.
            List<PartLeadcut> leadcuts = BuildLeadcuts(macros, delta, kerf);
            topPart.AddToolings(leadcuts);

            return topPart;
        }
        /// <summary>
        /// Builds the joint macro from an end macro. Side and family come from the name, so only
        /// TFCU18, TFCD18, BFCU18 and BFCD18 are accepted here. GetMacroSide throws for the TAC
        /// names.
        /// </summary>
        static PartMacro BuildMidMacro(PartMacro macro, double midLength, double kerf)
        {
            if (macro == null) throw new ArgumentNullException("macro");

            MacroSide rootMacroType = GetMacroSide(macro.Name);
            MacroFamily subMacroType = GetMacroFamily(macro.Name);

            PartMacro resultMacro = new PartMacro();
            // The result is always the U variant of the source side, including when the source is
            // a D macro.
            resultMacro.Name = GetMacroName(rootMacroType);

            // C is measured back from the middle and B spans both halves plus the kerf. Example:
            // midLength 1000, C 40, kerf 4 gives C 960 and B 84.
            resultMacro.Parameters["C"] = midLength - macro.Parameters["C"];
            resultMacro.Parameters["D"] = macro.Parameters["D"];
            resultMacro.Parameters["B"] = 2 * macro.Parameters["C"] + kerf;

            switch (subMacroType)
            {
                //------------
                case MacroFamily.G2F18:
                    resultMacro.Parameters["A"] = macro.Parameters["B"];
                    resultMacro.Parameters["G"] = macro.Parameters["A"];
                    resultMacro.Parameters["L"] = macro.Parameters["G"];
                    resultMacro.Parameters["I"] = 0;
                    resultMacro.Parameters["H"] = 0;
                    resultMacro.Parameters["E"] = 0;
                    resultMacro.Parameters["K"] = 0;
                    resultMacro.Parameters["F"] = 0;
                    resultMacro.Parameters["J"] = macro.Parameters["F"];
                    break;
                //------------
                case MacroFamily.G2F21:
                    resultMacro.Parameters["A"] = macro.Parameters["G"];
                    resultMacro.Parameters["G"] = macro.Parameters["L"];
                    resultMacro.Parameters["L"] = macro.Parameters["O"];
                    resultMacro.Parameters["I"] = macro.Parameters["A"];
                    resultMacro.Parameters["H"] = macro.Parameters["B"];
                    resultMacro.Parameters["E"] = macro.Parameters["E"];
                    resultMacro.Parameters["K"] = macro.Parameters["K"];
                    resultMacro.Parameters["F"] = macro.Parameters["F"];
                    resultMacro.Parameters["J"] = 0;
                    break;
                //------------
                default:
                    throw new InvalidOperationException();
            }

            // M and N are copied unchanged for either family.
            resultMacro.Parameters["M"] = macro.Parameters["M"];
            resultMacro.Parameters["N"] = macro.Parameters["N"];

            return resultMacro;
        }
        /// <summary>
        /// Builds cutting paths across the joint plane at X midLength plus half the kerf. Edge lead
        /// cuts are added for any side without a macro, and vertical web cuts run from near the
        /// centre to the edge of each macro's area. Empty or null input throws.
        /// </summary>
        static List<PartLeadcut> BuildLeadcuts(List<PartMacro> lMacros, double midLength, double kerf)
        {
            if (lMacros == null || lMacros.Count == 0) throw new ArgumentNullException("lMacros");

            List<PartLeadcut> finalLeadcuts = new List<PartLeadcut>();

            // Gap in Y around the centre that the two vertical cuts leave between them, and the
            // minimum length a vertical cut must exceed to be kept.
            double offset = 10;
            // Starts at full profile height, from Y plus half height to minus half height at half
            // web thickness; each macro below pulls one end towards the centre.
            Segment3D centerLine = new Segment3D(midLength + kerf / 2, lMacros[0].GetPart().GetProfile().GetHeight() / 2, lMacros[0].GetPart().GetProfile().GetWebThickness() / 2, midLength + kerf / 2, -lMacros[0].GetPart().GetProfile().GetHeight() / 2, lMacros[0].GetPart().GetProfile().GetWebThickness() / 2);

            bool startAssigned = false;
            bool endAssigned = false;

            foreach (PartMacro macro in lMacros)
            {
                MacroSide rootMacroType = GetMacroSide(macro.Name);
                MacroFamily subMacroType = GetMacroFamily(macro.Name);

                double deltaY = 0;
                
                if (subMacroType == MacroFamily.G2F18)
                {
                    // Depth of the macro area at its edge: J plus E for G2F18 and J plus G for
                    // G2F21. More than one macro on the same side adds up their depths.
                    deltaY = macro.Parameters["J"] + macro.Parameters["E"];
                }
                else if (subMacroType == MacroFamily.G2F21)
                {
                    deltaY = macro.Parameters["J"] + macro.Parameters["G"];
                }

                if (rootMacroType == MacroSide.Top)
                {
                    // A top macro lowers the start point. Example: height 200 and deltaY 30 move
                    // the start from Y 100 to Y 70.
                    centerLine.StartPoint.Y -= deltaY; 
                    startAssigned = true;

                    // A top macro moves on to the next macro without reaching the bottom check.
                    if (startAssigned) continue;
                }

                if (rootMacroType == MacroSide.Bottom)
                {
                    centerLine.EndPoint.Y += deltaY;
                    endAssigned = true;
                }
            }

            // Création des trajectoires :
            if (!startAssigned) 
            {
                PartLeadcut topLead = new PartLeadcut();
                topLead.Compensation = PartLeadcutCompensationType.None;
                topLead.Plane = PartPlane.TopFacePlane;
                topLead.Position = PartLeadcutPosition.LeadCutMiddle;
                topLead.Path = new Path3D(new Segment3D(midLength + kerf / 2, lMacros[0].GetPart().GetProfile().GetHeight() / 2, -lMacros[0].GetPart().GetProfile().GetWidth() / 2,
                    midLength + kerf / 2, lMacros[0].GetPart().GetProfile().GetHeight() / 2, lMacros[0].GetPart().GetProfile().GetWidth() / 2));
                topLead.Process = PartLeadcutProcess.Cutting;
                finalLeadcuts.Add(topLead);
            }

            // With no bottom macro, the bottom edge is cut across the full width on the left face
            // plane at Y minus half height.
            if (!endAssigned)
            {
                PartLeadcut bottomLead = new PartLeadcut();
                bottomLead.Compensation = PartLeadcutCompensationType.None;
                bottomLead.Plane = PartPlane.LeftFacePlane;
                bottomLead.Position = PartLeadcutPosition.LeadCutMiddle;
                bottomLead.Path = new Path3D(new Segment3D(midLength + kerf / 2, -lMacros[0].GetPart().GetProfile().GetHeight() / 2, -lMacros[0].GetPart().GetProfile().GetWidth() / 2,
                    midLength + kerf / 2, -lMacros[0].GetPart().GetProfile().GetHeight() / 2, lMacros[0].GetPart().GetProfile().GetWidth() / 2));
                bottomLead.Process = PartLeadcutProcess.Cutting;
                finalLeadcuts.Add(bottomLead);
            }

            PartLeadcut partLeadCutVertical = new PartLeadcut();
            partLeadCutVertical.Compensation = PartLeadcutCompensationType.None;
            partLeadCutVertical.Plane = PartPlane.RightFacePlane;
            partLeadCutVertical.Position = PartLeadcutPosition.LeadCutMiddle;
            partLeadCutVertical.Process = PartLeadcutProcess.Cutting;
            // Upper web cut from Y 5 up to the centre line start. With height 200 and a top depth
            // of 30 it runs from 5 to 70, length 65.
            partLeadCutVertical.Path = new Path3D(new Segment3D(midLength + kerf / 2, offset / 2, lMacros[0].GetPart().GetProfile().GetWebThickness() / 2,
                midLength + kerf / 2, centerLine.StartPoint.Y, lMacros[0].GetPart().GetProfile().GetWebThickness() / 2));


            // Cuts of 10 or less are dropped, so a macro area reaching close to the centre leaves
            // no upper web cut.
            if (partLeadCutVertical.Path.Length > offset)
            {
                finalLeadcuts.Add(partLeadCutVertical);
            }

            PartLeadcut partLeadCutVertical2 = new PartLeadcut();
            partLeadCutVertical2.Compensation = PartLeadcutCompensationType.None;
            partLeadCutVertical2.Plane = PartPlane.RightFacePlane;
            partLeadCutVertical2.Position = PartLeadcutPosition.LeadCutMiddle;
            partLeadCutVertical2.Process = PartLeadcutProcess.Cutting;
            // Lower web cut, mirroring the upper one from Y minus 5 down to the centre line end.
            partLeadCutVertical2.Path = new Path3D(new Segment3D(midLength + kerf / 2, -offset / 2, lMacros[0].GetPart().GetProfile().GetWebThickness() / 2,
                midLength + kerf / 2, centerLine.EndPoint.Y, lMacros[0].GetPart().GetProfile().GetWebThickness() / 2));


            if (partLeadCutVertical2.Path.Length > offset)
            {
                finalLeadcuts.Add(partLeadCutVertical2);
            }

            return finalLeadcuts;
        }
        /// <summary>
        /// Removes from the part every recognized macro at the given position and returns them. The
        /// removal runs in a second loop so the tooling collection is not changed while it is being
        /// enumerated.
        /// </summary>
        static List<PartMacro> ExtractMacros(Part part, PartMacroPosition macroPosition)
        {
            HashSet<string> familyMacroNames = GetMacroNames();

            List<PartMacro> modifiedMacros = new List<PartMacro>();

            foreach (PartMacro macro in part.GetToolings().Macros)
            {
                if (familyMacroNames.Contains(macro.Name) && macro.GetPosition() == macroPosition)
                {
                    modifiedMacros.Add(macro);
                }
            }

            foreach (PartMacro macro in modifiedMacros)
            {
                part.RemoveTooling(macro);
            }

            return modifiedMacros;
        }
        /// <summary>
        /// Works on a clone, so the caller's part is never changed. With neither rotation nor shift
        /// the clone is returned untouched.
        /// </summary>
        public static Part AdaptPart(Part part, bool rotate = false, double deltaX = 0)
        {
            if (part == null) throw new ArgumentNullException("part");

            part = part.ClonePart();

            if (rotate || deltaX != 0)
            {
                if (rotate)
                {
                    RotationType rotType = RotationType.Z180D;
                    Transformation3D finalTransform = null;

                    // Turns the copy 180 degrees about Z before the macros are adapted to the
                    // mirrored state.
                    part.Rotate(rotType, out finalTransform, true);
                }

                // A turned copy is adapted as XAxisSymetryMatrix and a plain one as OriginalMacro.
                // OriginalMacro needs a positive deltaX, so a call with neither option set never
                // reaches here.
                ApplyRetState(part, rotate ? PartRetState.XAxisSymetryMatrix : PartRetState.OriginalMacro, deltaX);

                return part;
            }

            return part;
        }
        /// <summary>
        /// Re-places every macro of the part for the given retention state against the CamShape of
        /// its profile. The method returns early when the part has no toolings or no macro
        /// collection.
        /// </summary>
        static void ApplyRetState(Part part, PartRetState retState = PartRetState.OriginalMacro, double length = 0)
        {
            PartProfileItem lPartProfileItem = part.GetPartProfileItem();

            if (part.GetToolings() == null || part.GetToolings().Macros == null) return;

            CamShape camShape = CamConverter.GetCamShape(lPartProfileItem);

            if (retState == PartRetState.OriginalMacro)
            {
                // For OriginalMacro the length must be positive and the shape length is replaced
                // by its negative. Other states add a non-negative length to the shape.
                if (length <= 0) throw new ArgumentOutOfRangeException("length");
                camShape.Length = -length;
            }
            else
            {
                if (length < 0) throw new ArgumentOutOfRangeException("length");
                camShape.Length += length;
            }

            foreach (PartMacro lMacro in part.GetToolings().Macros)
            {
                if (retState == PartRetState.OriginalMacro)
                {
                    lMacro.RotateMacro(camShape, false, false);
                }
                else
                {
                    // The two flags are derived from the state. XAxisSymetryMatrix, the only other
                    // state used in this class, gives false and true.
                    lMacro.RotateMacro(camShape, retState == PartRetState.YAxisSymetryMatrixAndArchiveMirror || retState == PartRetState.YAxisAndZAxisSymetryMatrix,
                        retState == PartRetState.XAxisSymetryMatrix || retState == PartRetState.YAxisAndZAxisSymetryMatrix);
                }
            }
        }
        /// <summary>
        /// Requires a six-character name and matches it by its second character, then by exact
        /// name. Any other input, null included, throws.
        /// </summary>
        static MacroFamily GetMacroFamily(string macroSide)
        {
            // Check second character
            if (macroSide != null) 
            {
                int longMacroSide = macroSide.Length;

                switch (longMacroSide)
                {
                    //------------
                    case 6:
                        char macroSideChar = macroSide[1];

                        switch (macroSideChar)
                        {
                            case 'F':
                                // The TFC names map to G2F21 and the BFC names to G2F18, whatever
                                // their trailing digits.
                                if (macroSide == "TFCU18" || macroSide == "TFCD18")
                                {
                                    return MacroFamily.G2F21;
                                }
                                else if (macroSide == "BFCU18" || macroSide == "BFCD18")
                                {
                                    return MacroFamily.G2F18;
                                }

                                break;
                            //------------
                            case 'A':
                                // The TAC names map by their suffix, but GetMacroSide rejects
                                // them, so BuildMidMacro and BuildLeadcuts cannot use them.
                                if (macroSide == "TACF21" || macroSide == "TACR21")
                                {
                                    return MacroFamily.G2F21;
                                }
                                else if (macroSide == "TACF18" || macroSide == "TACR18")
                                {
                                    return MacroFamily.G2F18;
                                }

                                break;
                        }
                        break;
                }
            }

            throw new ArgumentOutOfRangeException("macroSide is not a valid G1 or G2 Macro");
        }
        /// <summary>
        /// Only the four FC names have a side; every other name throws, including the TAC names
        /// that GetMacroNames accepts.
        /// </summary>
        static MacroSide GetMacroSide(string macroSide)
        {
            if (macroSide == "BFCU18" || macroSide == "BFCD18")
            {
                return MacroSide.Bottom;
            }
            else if (macroSide == "TFCU18" || macroSide == "TFCD18")
            {
                return MacroSide.Top;
            }
            else
            {
                throw new InvalidOperationException();
            }
        }
        /// <summary>
        /// Inverse of GetMacroSide restricted to the U variants.
        /// </summary>
        static string GetMacroName(MacroSide type)
        {
            switch (type)
            {
                case MacroSide.Bottom: return "BFCU18";
                case MacroSide.Top: return "TFCU18";
            }

            //------------
            throw new ArgumentOutOfRangeException("type");
        }
        static SymmetryType GetSymmetryType(GroupMacroList groupMacroList)
        {
            // Vérifier qu'on a bien deux macros dans la liste
            if (groupMacroList.Count != 2) throw new ArgumentException("Il faut exactement 2 macros dans la liste.");

            // Only the two opposite orderings are accepted. Two items in the same state throw with
            // the same message as a wrong count.
            if (groupMacroList[0].RetState == PartRetState.OriginalMacro && groupMacroList[1].RetState == PartRetState.XAxisSymetryMatrix)
            {
                return SymmetryType.NormalSymY;
            }
            else if (groupMacroList[0].RetState == PartRetState.XAxisSymetryMatrix && groupMacroList[1].RetState == PartRetState.OriginalMacro)
            {
                return SymmetryType.SymYNormal;
            }
            else
            {
                throw new ArgumentException("Il faut exactement 2 macros dans la liste.");
            }
        }
        /// <summary>
        /// True only when the item is shorter than MinLength and the first part of its manager has
        /// a macro whose name is in GetMacroNames. Any null along the manager, Cam3D, part or
        /// toolings chain gives false.
        /// </summary>
        public static bool PartHaveGroupMacro(NormeLin.Plm.OptimizeCuttingView.GroupMacro.IGroupMacroItem item)
        {
            if (item == null) throw new ArgumentNullException("item");

            if (item.Length < MinLength)
            {
                HashSet<string> macrosNames = GetMacroNames();

                if (item.GetManager() != null && item.GetManager().Cam3D != null && item.GetManager().Cam3D.ProjectStructure.Parts != null && item.GetManager().Cam3D.ProjectStructure.Parts.GetFirst() != null && item.GetManager().Cam3D.ProjectStructure.Parts.GetFirst().GetToolings() != null && item.GetManager().Cam3D.ProjectStructure.Parts.GetFirst().GetToolings().Macros != null)
                {
                    foreach (PartMacro macro in item.GetManager().Cam3D.ProjectStructure.Parts.GetFirst().GetToolings().Macros)
                    {
                        if (macrosNames.Contains(macro.Name))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }
        /// <summary>
        /// Returns a new set on each call, so a caller that changes it does not affect other
        /// callers.
        /// </summary>
        public static HashSet<string> GetMacroNames()
        {
            return new HashSet<string>
            {
                "TFCU18",
                "TFCD18",
                "BFCU18",
                "BFCD18",
                "TACF18",
                "TACR18",
                "TACF21",
                "TACR21"
            };
        }
        #endregion
    }
}
