/*
 * Converts plane and tooling enums between the DXF import model, the Cam3D model and the Cam
 * Niveau levels, and maps part planes to normal vectors. It also provides a single call that reads
 * a DXF file, runs tooling analysis on it as a plate and returns the non-empty 3D paths of the
 * first face. Conversions toward Cam3D match enum members by name. The reverse conversions use
 * explicit switches that fall back to Undefined or UNKNOW.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Import;
using ValvoNia.Cad.Macro.Ini;

namespace ValvoNia.Cad.Autocad
{
    public class DxfHelper
    {
        public static PartPlane ConvertDxfPlaneToCam3DPlane(DxfPlane plane)
        {
            // Each DxfPlane value needs a PartPlane member with the same name. Enum.Parse throws
            // ArgumentException for a name the target enum lacks. Enum.GetName returns null for an
            // undefined numeric value, which makes Parse throw ArgumentNullException.
            return (PartPlane)Enum.Parse(typeof(PartPlane), Enum.GetName(typeof(DxfPlane), plane));
        }

        public static DxfPlane ConvertCam3DPlaneToDxfPlane(PartPlane plane)
        {
            switch (plane)
            {
                case PartPlane.FrontWeb:
                    return DxfPlane.FrontWeb;
                case PartPlane.BackWeb:
                    return DxfPlane.BackWeb;
                case PartPlane.TopFlange:
                    return DxfPlane.TopFlange;
                case PartPlane.BottomFlange:
                    return DxfPlane.BottomFlange;
                default:
                    return DxfPlane.Undefined;
            }
        }

        public static Niveau ConvertDxfPlaneToCamPlane(DxfPlane plane)
        {
            switch (plane)
            {
                case DxfPlane.FrontWeb:
                    return Niveau.AME;
                case DxfPlane.TopFlange:
                    return Niveau.AILE_SUP;
                case DxfPlane.BottomFlange:
                    return Niveau.AILE_INF;
                case DxfPlane.BackWeb:
                    return Niveau.AME_ARRIERE;
                default:
                    return Niveau.UNKNOW;
            }
        }

        public static ToolingType ConvertDxfToolingToCam3DTooling(DxfToolingType tooling)
        {
            // Uses the same name matching as the plane conversion, so every DxfToolingType passed
            // in needs a ToolingType spelled the same. The explicit reverse switch pairs Hole with
            // Drilling instead of matching by name.
            return (ToolingType)Enum.Parse(typeof(ToolingType), Enum.GetName(typeof(DxfToolingType), tooling));
        }

        public static DxfToolingType ConvertCam3DToolingToDxfTooling(ToolingType tooling)
        {
            switch (tooling)
            {
                case ToolingType.Contour:
                    return DxfToolingType.Contour;
                case ToolingType.Hole:
                    return DxfToolingType.Drilling;
                case ToolingType.Fold:
                    return DxfToolingType.Fold;
                case ToolingType.Leadcut:
                    return DxfToolingType.Leadcut;
                case ToolingType.Marking:
                    return DxfToolingType.Marking;
                case ToolingType.Milling:
                    return DxfToolingType.Milling;
                case ToolingType.Scribing:
                    return DxfToolingType.Scribing;
                default:
                    return DxfToolingType.Undefined;
            }
        }

        public static Vector3D GetPlaneNormal(PartPlane plane)
        {
            // Web planes face along ±Z and flanges along ±Y; any other plane gets +Z, the same as
            // FrontWeb.
            switch (plane)
            {
                case PartPlane.FrontWeb:
                    return Vector3D.AxisZ;
                case PartPlane.BackWeb:
                    return Vector3D.NegativeAxisZ;
                case PartPlane.TopFlange:
                    return Vector3D.AxisY;
                case PartPlane.BottomFlange:
                    return Vector3D.NegativeAxisY;
                default:
                    return Vector3D.AxisZ;
            }
        }

        /// <summary>
        /// Returns an empty list when reading reports an Error-level problem or no tooling has
        /// curves, and null when any exception is thrown, so callers must handle both cases.
        /// </summary>
        public static List<Path3D> GetPathList(string dxfFileName)
        {
            try
            {
                List<Path3D> list = new List<Path3D>();
                DxfFile dxfFile = new DxfFile(dxfFileName);
                dxfFile.Read();

                if (!dxfFile.HasError(CadImportErrorLevel.Error))
                {
                    DxfPart dxfPart = new DxfPart(dxfFile, 0.1);
                    dxfFile.Parts.Add(dxfPart);
                    AutocadImportOptions options = new AutocadImportOptions
                    {
                        AutoWeb = true,
                        ManageOpenedOutlines = true
                    };
                    // Sets the part's profile to a plate named from a macro string table entry
                    // before ToolingAnalysis runs on the part.
                    Plate_Profile profile_Plate = new Plate_Profile
                    {
                        Name = IniMacroFile.MacroLines[47768]
                    };
                    dxfPart.Nomenclature.Profile = new ProfileView(profile_Plate);
                    DxfConverter.ToolingAnalysis(dxfPart, options, true, null);
                    // Only the first face is read; toolings on other faces are not returned.
                    if (dxfPart.Faces != null && dxfPart.Faces.Count > 0 && dxfPart.Faces[0].Toolings != null &&
                        dxfPart.Faces[0].Toolings.Count > 0)
                    {
                        foreach (DxfTooling tooling in dxfPart.Faces[0].Toolings)
                        {
                            // Skips toolings that have no path or whose path holds no curves.
                            if (!(tooling.Path3D == null) && tooling.Path3D.Curves != null &&
                                tooling.Path3D.Curves.Count > 0)
                            {
                                list.Add(tooling.Path3D);
                            }
                        }
                    }
                }

                return list;
            }
            catch
            {
                return null;
            }
        }
    }
}
