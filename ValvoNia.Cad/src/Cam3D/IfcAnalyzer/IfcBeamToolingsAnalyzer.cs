/*
 * Checks an IFC-sourced beam part and then adjusts its toolings for CAM. Run checks the CAD
 * object, the profile and the solids, reads the part's position matrix into the matrix field and
 * passes the object to the part's IFC analyzer. AnalyzeContours reanalyzes beam contours.
 * RotateAnglesAndTubes rotates L-section parts, either through the injected rotation checker or
 * from the profile's proportions and its notch macro names. UpdateMacroCopingRadius rewrites the
 * selected coping macros from the Param settings: macro coping renames the macro and sets its RG
 * radius, while drilling coping clears RG and adds a circular hole, unless a matching hole already
 * exists.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ValvoNia.Cad.Analyzer3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Modeling.Cad.Ifc;
using System.Linq;
using devDept.Eyeshot.Entities;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Macro;
using ValvoNia.Base.Enums;
using ValvoNia.Base;

namespace ValvoNia.Cad.Cam3D.IfcAnalyzer
{
    /// <summary>
    /// Beam variant of the IFC toolings analyzer; every override starts by getting the part it
    /// works on from GetPart.
    /// </summary>
    internal sealed class IfcBeamToolingsAnalyzer : IfcToolingsAnalyzer
    {
        #region Properties

        /// <summary>
        /// Returns the wrapped analyzer only when a CAD file is loaded and its type is IFC, and
        /// null otherwise, so the null checks that use it also reject non-IFC files.
        /// </summary>
        internal IfcAnalyzer CadAnalyzer => ifcAnalyzer != null && ifcAnalyzer.CadFile!=null && ifcAnalyzer.CadFile.FileType == CadFileType.IFC ? ifcAnalyzer : null;
        /// <summary>
        /// Null whenever CadAnalyzer is null, so callers must check it before indexing.
        /// </summary>
        public Dictionary<string, List<IfcCad3D>> Geometries => CadAnalyzer != null  ? CadAnalyzer.Geometries : null;

        #endregion

        #region Constructor

        /// <summary>
        /// Both helpers are optional; with no rotation checker, RotateAnglesAndTubes uses its own
        /// L-section rule.
        /// </summary>
        internal IfcBeamToolingsAnalyzer(IfcAnalyzer cadAnalyzer, IFlatStdConverter flatStdConverter = null, IRotationChecker rotationChecker = null) :
            base(cadAnalyzer, flatStdConverter, rotationChecker)
        {
        }
        #endregion

        /// <summary>
        /// Returns quietly when there is no CAD object, no solid list, no IFC analyzer or no beam
        /// profile analyzer; after those checks, missing or unusable profile data and missing
        /// solids throw IfcAnalyzerException with a matching type.
        /// </summary>
        protected override void Run()
        {
            if (CadObject != null && CadObject.Solids != null && CadAnalyzer != null && CadAnalyzer.ProfileAnalyzer!=null && CadAnalyzer.ProfileAnalyzer.ProfileType == ProfileType.Beam)
            {
                Part part = GetPart();
                PartProfileItem partProfileItem = part.GetPartProfileItem();
                Profile profile = part.GetProfile();
                if(partProfileItem!=null && profile != null)
                {
                    // Plate profile items pass whatever the section type; beam items need a known
                    // section type.
                    if ((partProfileItem.ProfileType == ProfileType.Beam && profile.Type != SectionType.Unknown) || partProfileItem.ProfileType == ProfileType.Plate)
                    {
                        if (CadObject.Solids.Count > 0)
                        {
                            // The check that follows reads the field this.part, which GetPartSolid
                            // is expected to fill, not the local part.
                            GetPartSolid();
                            if (this.part != null)
                            {
                                // If no analyzer is found for the part, Run ends without error and
                                // without setting matrix.
                                var ifcAnalyzer = IfcAnalyzer.GetAnalyzer(part);
                                if (ifcAnalyzer != null)
                                {
                                    // The modeler is created before the position matrix is read
                                    // from CadObject.PartModeler and before the analyzer runs.
                                    new IfcPartImportModeler(CadObject);
                                    matrix = CadObject.PartModeler.GetPositionMatrix();
                                    ifcAnalyzer.Run(CadObject);
                                }
                            }
                            else throw new IfcAnalyzerException(IfcAnalyzerExceptionType.NoBeamSolid, "");
                        }
                        else throw new IfcAnalyzerException(IfcAnalyzerExceptionType.NoSolidsInCadObject, "");
                    }
                    else throw new IfcAnalyzerException(IfcAnalyzerExceptionType.UnknownProfile, "");
                }
                else throw new IfcAnalyzerException(IfcAnalyzerExceptionType.UnknownProfile, "");
            }
        }

        protected override void AddToolings()
        {
            Part part = GetPart();
        }

        protected override void AnalyzeContours()
        {
            Part part = GetPart();
            PartToolings partToolings = part.GetToolings();
            // Only beam profile items with at least one contour are reanalyzed; plates and empty
            // or null contour lists are skipped.
            if (part.GetProfileItem().ProfileType == ProfileType.Beam && partToolings.Contours != null && partToolings.Contours.Count>0)
                part.AnalyzeContours();
        }

        protected override void RotateAnglesAndTubes()
        {
            Part part = GetPart();
            Profile profile = part.GetProfile();

            if (part != null && profile != null)
            {
                // An injected checker replaces the built-in rule completely, and the return skips
                // the L-section logic below.
                if (rotationChecker != null)
                {
                    rotationChecker.CheckPart(part);
                    return;
                }

                if (profile.Type == SectionType.L)
                {
                    // The 0.01 tolerance keeps near-equal legs from rotating: height 50 and width
                    // 80 rotate, while height 80 and width 80.005 do not.
                    if (profile.GetHeight() < profile.GetWidth() - 0.01)
                        part.RotateAngle();

                    // A notch macro named CC, AA, BB or AC, in any letter case, causes one more
                    // RotateAngle call, so a part that also met the height test is rotated twice.
                    if (part.GetToolings()?.Macros?.Count > 0)
                    {
                        bool analyze = false;
                        foreach (PartMacro macro in part.GetToolings()?.Macros)
                        {
                            if (macro.Type == PartMacroType.Notch)
                            {
                                if((macro.Name?.ToUpper() == "CC") || (macro.Name?.ToUpper() == "AA") || (macro.Name?.ToUpper()=="BB") || (macro.Name?.ToUpper()=="AC"))
                                {
                                    analyze=true;
                                    // One matching notch is enough, so the scan stops at the first
                                    // one.
                                    break;
                                }
                            }
                        }
                        if (analyze)
                            part.RotateAngle();
                    }
                }
            }
        }

        protected override void UpdateMacroCopingRadius()
        {
            Part part = GetPart();

            if (part.GetToolings()?.Macros?.Count > 0)
            {
                // Straight coping or a negative radius leaves every macro unchanged; a radius of
                // zero is still allowed here.
                if (Param.MacroCoping != MacroCopingRadius.Straight && Param.MacroCopingRadius >= 0)
                {
                    bool change = false;

                    foreach (PartMacro macro in part.GetToolings()?.Macros)
                    {
                        // Selects number 1 macros of group 2 and number 2 macros of any group,
                        // because && binds tighter than ||.
                        if ((macro.GetGroup() == PartMacroGroup.Group2 && macro.GetNumber() == 1) || macro.GetNumber() == 2)
                        {
                            // Any other coping type leaves change false, so contours are not
                            // rebuilt.
                            switch (Param.MacroCopingType)
                            {
                                case MacroCopingType.Macro:
                                    UpdateParametersMacroBB(macro);
                                    change = true;
                                    break;
                                case MacroCopingType.Drilling:
                                    UpdateParametersMacroAA(macro);
                                    change = true;
                                    break;
                            }
                        }
                    }

                    // Contours are rebuilt once, after all macros are updated, and only if at
                    // least one macro was passed to an update method.
                    if (change)
                        part.CreateContours();
                }
            }
        }

        /// <summary>
        /// Needs a radius above zero, unlike its caller, so with a radius of 0 the macro stays
        /// unchanged even though the caller still rebuilds contours.
        /// </summary>
        private void UpdateParametersMacroBB(PartMacro partMacro)
        {
            if (partMacro != null && partMacro.GetPart() != null)
            {
                if (Param.MacroCoping != MacroCopingRadius.Straight && Param.MacroCopingRadius > 0 && Param.MacroCopingType==MacroCopingType.Macro)
                {
                    switch(Param.MacroCoping)
                    {
                        case MacroCopingRadius.Tangent:
                            // The name must be at least six characters long, or the StringBuilder
                            // indexer throws.
                            StringBuilder newName = new StringBuilder(partMacro.Name);
                            // Character 5 of the name holds the coping sign: '1' for Tangent and
                            // '2' for Center, and RG takes the configured radius.
                            newName[5] = '1';
                            partMacro.Name = newName.ToString();
                            partMacro.Parameters[MacroParameter.RG] = Param.MacroCopingRadius;
                            break;
                        case MacroCopingRadius.Center:
                            StringBuilder newName1 = new StringBuilder(partMacro.Name);
                            newName1[5] = '2';
                            partMacro.Name = newName1.ToString();
                            partMacro.Parameters[MacroParameter.RG] = Param.MacroCopingRadius;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Turns a coping macro into a straight one with RG 0 and character 5 set to '1', and puts
        /// the radius into a drilled hole instead. The hole radius is the configured radius when it
        /// is above zero, or else the macro's previous RG; for example RG 12 with a configured
        /// radius of 0 gives a hole of diameter 24.
        /// </summary>
        private void UpdateParametersMacroAA(PartMacro partMacro)
        {
            if (partMacro != null && partMacro.GetPart() != null)
            {
                if (Param.MacroCoping != MacroCopingRadius.Straight && Param.MacroCopingRadius >= 0)
                {
                    if (Param.MacroCopingType == MacroCopingType.Drilling)
                    {
                        // Read before the RG parameter is set to 0 below, so the old radius can
                        // still serve as the fallback.
                        double radius = partMacro.Parameters[MacroParameter.RG];
                        double partLength = partMacro.GetPart().GetPartProfileItem().Length;
                        StringBuilder newName = new StringBuilder(partMacro.Name);
                        newName[5] = '1';
                        partMacro.Name = newName.ToString();
                        partMacro.Parameters[MacroParameter.RG] = 0;
                        double partHeight = partMacro.GetPart().GetProfile().GetHeight();

                        if (Param.MacroCopingRadius > 0)
                            radius = Param.MacroCopingRadius;

                        // A radius of zero adds no hole, but the macro keeps its new name and
                        // cleared RG.
                        if (radius > 0)
                        {
                            PartHole partHole = new PartHole();
                            partHole.Type = PartHoleType.Macro;
                            partHole.Process = PartHoleProcess.Undefined;
                            partHole.Geometry = PartHoleGeometry.Circle;

                            // Coordinates that none of the branches below set keep their
                            // constructor values.
                            Point3D refPoint = new Point3D();

                            // Positions other than Initial and Final leave X unset.
                            if (partMacro.GetPosition() != PartMacroPosition.Initial)
                            {
                                if (partMacro.GetPosition() == PartMacroPosition.Final)
                                {
                                    // The final end is measured back from the part length: with
                                    // length 6000, LP 150 and radius 10, X is 5850, or 5860 for
                                    // Tangent coping.
                                    refPoint.X = partLength - partMacro.Parameters[MacroParameter.LP];

                                    if (Param.MacroCoping == MacroCopingRadius.Tangent)
                                        refPoint.X += radius;
                                }
                            }
                            else
                            {
                                // At the initial end X is LP itself, moved back by the radius for
                                // Tangent coping, e.g. LP 150 and radius 10 give 140.
                                refPoint.X = partMacro.Parameters[MacroParameter.LP];

                                if (Param.MacroCoping == MacroCopingRadius.Tangent)
                                    refPoint.X -= radius;
                            }

                            // FrontWeb macros get Y from the profile height and EA; other planes
                            // get Z from character 2 of the name, so only one of Y and Z is set.
                            if (partMacro.GetPlane() == PartPlane.FrontWeb)
                            {
                                if (partMacro.GetFlange() == PartFlange.Top)
                                {
                                    if (GetPart().GetProfile().Type != SectionType.L)
                                    {
                                        // With height 300, EA 40 and radius 10, Y is 110, or 120
                                        // for Tangent coping.
                                        refPoint.Y = partHeight / 2 - partMacro.Parameters[MacroParameter.EA];
                                        if (Param.MacroCoping == MacroCopingRadius.Tangent)
                                            refPoint.Y += radius;
                                    }
                                    else
                                    {
                                        // For L sections, character 1 being 'C' measures Y from
                                        // the opposite edge; in both L branches Tangent coping
                                        // lowers Y by the radius.
                                        if (partMacro.Name[1] == 'C')
                                        {
                                            refPoint.Y = -partHeight / 2 + partMacro.Parameters[MacroParameter.EA];
                                            if (Param.MacroCoping == MacroCopingRadius.Tangent)
                                                refPoint.Y -= radius;
                                        }
                                        else
                                        {
                                            refPoint.Y = partHeight / 2 - partMacro.Parameters[MacroParameter.EA];
                                            if (Param.MacroCoping == MacroCopingRadius.Tangent)
                                                refPoint.Y -= radius;
                                        }
                                    }
                                }
                                else if (partMacro.GetFlange() == PartFlange.Bottom)
                                {
                                    if (GetPart().GetProfile().Type != SectionType.L)
                                    {
                                        // With height 300, EA 40 and radius 10, Y is -110, or -120
                                        // for Tangent coping.
                                        refPoint.Y = -partHeight / 2 + partMacro.Parameters[MacroParameter.EA];
                                        if (Param.MacroCoping == MacroCopingRadius.Tangent)
                                            refPoint.Y -= radius;
                                    }
                                    else
                                    {
                                        // For L sections on the bottom flange, 'C' again measures
                                        // Y from the opposite edge, and Tangent coping raises Y by
                                        // the radius.
                                        if (partMacro.Name[1] == 'C')
                                        {
                                            refPoint.Y = partHeight / 2 - partMacro.Parameters[MacroParameter.EA];
                                            if (Param.MacroCoping == MacroCopingRadius.Tangent)
                                                refPoint.Y += radius;
                                        }
                                        else
                                        {
                                            refPoint.Y = -partHeight / 2 + partMacro.Parameters[MacroParameter.EA];
                                            if (Param.MacroCoping == MacroCopingRadius.Tangent)
                                                refPoint.Y += radius;
                                        }
                                    }
                                }
                            }
                            else if (partMacro.Name[2] == 'B')
                            {
                                // A 'B' at character 2 puts Z at EA, for example 25, or 35 for
                                // Tangent coping with radius 10; L sections use -EA. A name with
                                // neither 'A' nor 'B' there leaves Z unset.
                                if (GetPart().GetProfile().Type != SectionType.L)
                                {
                                    refPoint.Z = partMacro.Parameters[MacroParameter.EA];
                                    if (Param.MacroCoping == MacroCopingRadius.Tangent)
                                        refPoint.Z += radius;
                                }
                                else
                                {
                                    refPoint.Z = -partMacro.Parameters[MacroParameter.EA];
                                    if (Param.MacroCoping == MacroCopingRadius.Tangent)
                                        refPoint.Z -= radius;
                                }
                            }
                            else if (partMacro.Name[2] == 'A')
                            {
                                if (GetPart().GetProfile().Type != SectionType.L)
                                {
                                    // An 'A' gives -EA, or -EA minus the radius for Tangent
                                    // coping.
                                    refPoint.Z = -partMacro.Parameters[MacroParameter.EA];
                                    if (Param.MacroCoping == MacroCopingRadius.Tangent)
                                        refPoint.Z -= radius;
                                }
                                else
                                {
                                    // L sections measure from half the width: width 100 and EA 20
                                    // give Z 30, or 20 for Tangent coping with radius 10.
                                    refPoint.Z = GetPart().GetProfile().GetWidth() / 2 - partMacro.Parameters[MacroParameter.EA];
                                    if (Param.MacroCoping == MacroCopingRadius.Tangent)
                                        refPoint.Z -= radius;
                                }
                            }

                            // The hole uses the macro's plane and that plane's default reference.
                            partHole.RefPoints = new PartHoleRefPoints(partHole, partMacro.GetPlane(), PartHole.GetDefaultReference(partMacro.GetPlane()), refPoint);

                            // Check if the tooling is duplicated.
                            int i = 0;
                            // The diameter is set before the duplicate scan because the scan
                            // compares it.
                            partHole.Diameter = 2 * radius;

                            bool exist = false;
                            // If toolings or holes is null, the lifted comparison with a null
                            // count is false, so the loop does not run and the hole is added.
                            while (i < partMacro.GetPart().GetToolings()?.Holes?.Count)
                            {
                                PartHole partHole1 = partMacro.GetPart().GetToolings().Holes[i];
                                // A hole counts as a duplicate only when the diameter and each
                                // coordinate of the first point are within 0.1 and the plane is
                                // the same; diameters 20 and 20.05 match, while 20 and 20.2 do
                                // not.
                                if (!(Math.Abs(partHole1.Diameter - partHole.Diameter) < 0.1))
                                { i++; continue; }
                                if (!(Math.Abs(partHole1.GetPoints()[0].X - partHole.GetPoints()[0].X) < 0.1))
                                { i++; continue; }
                                if (!(Math.Abs(partHole1.GetPoints()[0].Y - partHole.GetPoints()[0].Y) < 0.1))
                                { i++; continue; }
                                if (!(Math.Abs(partHole1.GetPoints()[0].Z - partHole.GetPoints()[0].Z) < 0.1))
                                { i++; continue; }
                                if (partHole.Plane != partHole1.Plane) { i++; continue; }

                                exist = true;
                                break;
                            }

                            // The macro is renamed and its RG cleared even when a duplicate stops
                            // the hole from being added.
                            if (!exist)
                                partMacro.GetPart().AddTooling(partHole);
                        }
                    }
                }
            }
        }
    }
}
