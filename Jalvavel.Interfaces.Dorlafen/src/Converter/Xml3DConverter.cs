/*
 * Converts a parsed Xml3DFile into a Cam3D model that holds a single part. ToCam3D first builds a
 * fixed chain of project, drawing, assembly and part objects. It then fills the first part with a
 * profile, a material and a profile item taken from the design data, and finally turns end cuts
 * and openings into toolings on that part. Numeric values arrive as strings with unit suffixes
 * such as "mm", "°" or "kg/m³", which are stripped before ConversionFunctions.StringToDouble
 * parses them. Base data must be read before toolings, because the tooling code takes positions
 * from the part's profile height, web thickness and profile item length.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using Jalvavel.Interfaces.Dorlafen.Xml;
using System;
using System.Linq;
using Math = System.Math;

namespace Jalvavel.Interfaces.Dorlafen.Converter
{
    /// <summary>
    /// Stateless converter; every method works only on the file and on the Cam3D or Part passed in.
    /// </summary>
    public static class Xml3DConverter
    {
        /// <summary>
        /// Konvertiert ein Xml3DFile-Objekt in ein Cam3D-Objekt.
        /// </summary>
        /// <param name="file">Das zu konvertierende Xml3DFile-Objekt.</param>
        /// <returns>Das konvertierte Cam3D-Objekt.</returns>
        public static Cam3D ToCam3D(Xml3DFile file)
        {
            Cam3D cam = new Cam3D(Cam3DType.Cad);

            // Lesen der Dateien
            ReadProjectStructure(file, cam);
            // Base data and toolings go to the first part only; ReadProjectStructure adds one part
            // to the fresh Cam3D.
            var part = cam.ProjectStructure.Parts.FirstOrDefault();
            // If no part exists, the bare structure is returned without base data or toolings.
            if (part == null)
            {
                return cam;
            }
            ReadBaseData(file, cam.ProjectStructure.Parts.FirstOrDefault());
            ReadToolings(file, cam.ProjectStructure.Parts.FirstOrDefault());
            // Replaces the Required state set in ReadProjectStructure, so a finished conversion
            // carries Imported.
            part.Analysis = PartAnalysis.Imported;

            return cam;
        }

        /// <summary>
        /// Builds the ownership chain and links it by id. The drawing points to the project, and
        /// the assembly holds an AssemblyDrawing for that drawing. The PartAssembly refers to the
        /// assembly, and the assembly and the part each get one item. Project, drawing and assembly
        /// are constructed with Constants.DefaultId_Empty, and the part is named after the product
        /// title.
        /// </summary>
        private static void ReadProjectStructure(Xml3DFile e, Cam3D cam)
        {
            var project = new ValvoNia.Cad.Cam3D.ProjectStructure.Project(Constants.DefaultId_Empty);
            cam.ProjectStructure.Projects.Add(project);

            var drawing = new Drawing(Constants.DefaultId_Empty);
            drawing.ProjectId = project.Id;
            cam.ProjectStructure.Drawings.Add(drawing);

            var assemblyDrawing = new AssemblyDrawing(drawing.Id, 1);
            var assembly = new Assembly(Constants.DefaultId_Empty);
            assembly.Drawings.Add(assemblyDrawing);
            cam.ProjectStructure.Assemblies.Add(assembly);

            var assemblyItem = new AssemblyItem(0, assemblyDrawing.Id);
            assembly.AssemblyItems.Add(assemblyItem);

            var partAssembly = new PartAssembly(assembly.Id, 1);
            var part = new Part(e.DesignData.Product.Title);
            part.Assemblies.Add(partAssembly);
            part.Analysis = PartAnalysis.Required;
            cam.ProjectStructure.Parts.Add(part);

            var partItem = new PartItem(0, partAssembly.Id);
            part.PartItems.Add(partItem);
        }

        /// <summary>
        /// Parses the cross-section into a BF_Profile, the material into a Material and the cutting
        /// length into a PartProfileItem. It then links all three to the part through their ids.
        /// </summary>
        private static void ReadBaseData(Xml3DFile e, Part part)
        {
            PartProfileItem ppi = new PartProfileItem();

            BF_Profile profile = new BF_Profile();
            profile.Name = e.DesignData.CrossSection.Name;
            // B, H, A and C take flange width, web height, web thickness and flange thickness, in
            // that order, after the "mm" suffix is removed.
            profile.B = ConversionFunctions.StringToDouble(e.DesignData.CrossSection.FlangeWidth.Replace("mm", ""));
            profile.H = ConversionFunctions.StringToDouble(e.DesignData.CrossSection.WebHeight.Replace("mm", ""));
            profile.A = ConversionFunctions.StringToDouble(e.DesignData.CrossSection.WebThickness.Replace("mm", ""));
            profile.C = ConversionFunctions.StringToDouble(e.DesignData.CrossSection.FlangeThickness.Replace("mm", ""));
            // R defaults to the web thickness and is replaced only when the parsed web height
            // equals one of the listed values exactly; for example, H = 200 gives R = 8, while H =
            // 210 keeps R equal to A.
            profile.R = profile.A;
            var webHeight = profile.H;
            if (webHeight == 60)
            { profile.R = 3.5; }
            else if (webHeight == 80)
            { profile.R = 4; }
            else if (webHeight == 100)
            { profile.R = 4.5; }
            else if (webHeight == 120)
            { profile.R = 5; }
            else if (webHeight == 140)
            { profile.R = 5.5; }
            else if (webHeight == 160)
            { profile.R = 6; }
            else if (webHeight == 180)
            { profile.R = 7; }
            else if (webHeight == 200)
            { profile.R = 8; }
            else if (webHeight == 220)
            { profile.R = 9; }
            else if (webHeight == 240)
            { profile.R = 10; }
            else if (webHeight == 260)
            { profile.R = 11; }
            else if (webHeight == 280)
            { profile.R = 12; }
            else if (webHeight == 300)
            { profile.R = 13; }
            else if (webHeight == 320)
            { profile.R = 14; }
            else if (webHeight == 340)
            { profile.R = 15; }
            else if (webHeight == 370)
            { profile.R = 16.5; }
            else if (webHeight == 400)
            { profile.R = 18; }
            else if (webHeight == 430)
            { profile.R = 19.5; }
            // A negative flange thickness is clamped to zero before the profile is stored.
            if (profile.C < 0)
            {
                profile.C = 0;
            }
            part.ItemCam3D.BaseData.Profiles.Add(profile);


            Material material = new Material(e.DesignData.Profile.Material);
            // The "kg/m³" suffix is removed and the value is divided by 1000, so "7850 kg/m³"
            // becomes a density of 7.85.
            material.Density = ConversionFunctions.StringToDouble(e.DesignData.Profile.Density.Replace("kg/m³", "")) / 1000;
            part.ItemCam3D.BaseData.Materials.Add(material);

            ppi.ProfileId = profile.Id;
            ppi.Length = ConversionFunctions.StringToDouble(e.DesignData.Profile.CuttingLength.Replace("mm", ""));
            ppi.ProfileType = ProfileType.StandardProfile;
            ppi.Type = ProfileItemType.Start;

            part.ItemCam3D.ProfileItems.PartProfileItems.Add(ppi);
            part.ProfileItemId = ppi.Id;
            part.MaterialId = material.Id;
        }

        /// <summary>
        /// Reads end cuts before openings, and both add toolings to the part; CreateCam is set only
        /// afterwards, so it sees all of them. If GetToolings returns null, the lifted comparison
        /// null &gt; 0 is false, so CreateCam ends up false, just as it does for an empty list.
        /// </summary>
        private static void ReadToolings(Xml3DFile e, Part part)
        {
            ReadCuts(e.DesignData.EndCuts, part);
            ReadOpenings(e, part);

            // Teile erstellen werden gesetzt, wenn Toolings vorhanden sind
            part.CreateCam = part.GetToolings()?.Count > 0;
        }

        /// <summary>
        /// Dispatches each end cut face by its upper-cased template name. A name containing "R"
        /// goes to ReadWebCuts; otherwise, a name containing "B" goes to ReadBulbCuts, so a name
        /// with both letters is treated as a web cut. A face with no template or no name is
        /// skipped, because the null-conditional result is not equal to true.
        /// </summary>
        private static void ReadCuts(EndCuts e, Part part)
        {
            if (e != null)
            {
                if (e.End != null)
                {
                    if (e.End.Template?.Name?.ToUpper().Contains("R") == true)
                    {
                        // The End face is passed with endisStart set to true, and the Start face
                        // below with false; the flag picks the macro names and the break side in
                        // ReadWebCuts.
                        ReadWebCuts(e.End, part, true);
                    }
                    else if (e.End.Template?.Name?.ToUpper().Contains("B") == true)
                    {
                        ReadBulbCuts(e.End, part, true);
                    }
                }

                if (e.Start != null)
                {
                    if (e.Start.Template?.Name?.ToUpper().Contains("R") == true)
                    {
                        ReadWebCuts(e.Start, part, false);
                    }
                    else if (e.Start.Template?.Name?.ToUpper().Contains("B") == true)
                    {
                        ReadBulbCuts(e.Start, part, false);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the cut angle from B and the bevel length from D1; nothing is added when the angle
        /// is zero within 0.0001. A non-zero D1 gives a bevel macro, and otherwise a stand-alone
        /// break at the given angle is added. A non-empty Passagedeliquide adds a second macro in
        /// either case.
        /// </summary>
        private static void ReadWebCuts(EndCutFace e, Part part, bool endisStart)
        {
            if (e != null)
            {
                var angle = ConversionFunctions.StringToDouble(e.Parameters.B?.ToString().Replace("°", ""));
                var schraegkante = ConversionFunctions.StringToDouble(e.Parameters.D1?.ToString().Replace("mm", ""));
                var entriegelung = string.IsNullOrEmpty(e.Parameters.R1)
                    ? 0
                    : ConversionFunctions.StringToDouble(e.Parameters.R1.Replace("mm", ""));
                if (Math.Abs(angle) > 0.0001)
                {
                    if (Math.Abs(schraegkante) > 0.0001)
                    {
                        var partMacro = new PartMacro("PM_193_BF_Schnittbereich_schraeg");
                        partMacro.Type = PartMacroType.SimpleTemplate;
                        if (!endisStart)
                        {
                            partMacro.Name = "PM_194_BF_Schnittbereich_schraeg_Ende";
                        }

                        // ML1 is the profile height minus D1, and MB2 is that length times the
                        // tangent of the angle converted from degrees to radians; with height 200,
                        // D1 = 50 and 30°, ML1 = 150 and MB2 ≈ 86.6.
                        partMacro.Parameters["ML1"] = part.GetProfile().GetHeight() - schraegkante;
                        partMacro.Parameters["MB2"] = (part.GetProfile().GetHeight() - schraegkante) * Math.Tan(angle * Math.PI / 180);
                        part.AddTooling(partMacro);
                    }
                    else
                    {
                        // With endisStart true the break is placed on the web, and with false on
                        // the flanges; the angle is passed in degrees as read.
                        var partBreak = new PartBreak(PartBreakType.ByStandAlone, PartBreakSide.Web, angle, 0);
                        if (!endisStart)
                        {
                            partBreak = new PartBreak(PartBreakType.ByStandAlone, PartBreakSide.Flanges, angle, 0);
                        }

                        part.AddTooling(partBreak);
                    }
                    if (!string.IsNullOrEmpty(e.Parameters.Passagedeliquide))
                    {
                        var partMacro = new PartMacro("PMS_Kabelschlitz_SE");
                        partMacro.Type = PartMacroType.SimpleTemplate;
                        if (!endisStart)
                        {
                            partMacro.Name = "PMSK_Kabelschlitz_SA";
                        }

                        // Uses the same formula as MB2; when D1 is zero this is the full height
                        // times tan(angle), for example 200 × tan 30° ≈ 115.5.
                        partMacro.Parameters["MI5"] = (part.GetProfile().GetHeight() - schraegkante) *
                                                      Math.Tan(angle * Math.PI / 180);
                        part.AddTooling(partMacro);
                    }
                }
            }
        }

        private static void ReadBulbCuts(EndCutFace e, Part part, bool endisStart)
        {
        }

        /// <summary>
        /// For each designed opening, looks up the first manufacturing preparation whose DesignName
        /// matches the opening's name, and skips openings without a match. A contour type of "ECK",
        /// compared case-insensitively, selects the corner path. Otherwise, openings with geometry
        /// are read as round and those without geometry as elliptical.
        /// </summary>
        private static void ReadOpenings(Xml3DFile e, Part part)
        {
            if (e.DesignData.Openings != null)
            {
                foreach (var opening in e.DesignData.Openings.OpeningList)
                {
                    var op = e.ManufacturingData.ManufacturingOpenings.OpeningPreparations.Where(p =>
                        p.DesignName == opening.Name).FirstOrDefault();
                    if (op != null)
                    {
                        if (opening.ContourType?.ToUpper() == "ECK")
                        {
                            ReadCornerOpening(opening, op, part);
                        }
                        else
                        {
                            if (opening.Geometry != null)
                            {
                                ReadRoundOpening(opening, op, part);
                            }
                            else
                            {
                                ReadEllipticalOpening(opening, op, part);
                            }
                        }
                    }
                }
            }
        }

        private static void ReadRoundOpening(Opening opening, OpeningPreparation op, Part part)
        {
            if (opening != null)
            {
                if (op != null)
                {
                    var x = ConversionFunctions.StringToDouble(op.DistanceFromStart.Replace("mm", ""));
                    var y = ConversionFunctions.StringToDouble(op.DistanceFromBottom.Replace("mm", ""));

                    // Only the first arc's radius is used, and the hole diameter is twice that
                    // radius; nothing is added when the geometry has no arcs.
                    if (opening.Geometry?.Arcs?.Count() > 0)
                    {
                        var r = ConversionFunctions.StringToDouble(opening.Geometry?.Arcs?.FirstOrDefault()?.Radius?.R?.ToString()?.Replace("mm", ""));

                        var partHole = new PartHole(ValvoNia.Cad.Cam3D.PartHoleGeometry.Elliptical);

                        var z = part.GetProfile().GetWebThickness() / 2;

                        partHole.Type = PartHoleType.InProfileWeb;

                        partHole.Plane = PartPlane.TopSide;

                        partHole.Diameter = 2 * r;

                        // The reference point mirrors x against the profile item length, measures
                        // y from mid-height and puts z at half the web thickness; for length 3000,
                        // x = 500, height 200 and y = 40, the point is (2500, 60, z).
                        partHole.RefPoints =
                            new PartHoleRefPoints(partHole, PartPlane.TopSide, PartHoleReference.BottomLeftEdge,
                                new Point3D(part.GetProfileItem().Length - x,
                                    part.GetProfile().GetHeight() / 2 - y, z));

                        part.AddTooling(partHole);
                    }
                }
            }
        }

        /// <summary>
        /// Adds at most one slot macro, chosen by where x lies along the profile item.
        /// </summary>
        private static void ReadCornerOpening(Opening opening, OpeningPreparation op, Part part)
        {
            if (opening != null)
            {
                if (op != null)
                {
                    var x = ConversionFunctions.StringToDouble(op.DistanceFromStart.Replace("mm", ""));
                    var y = ConversionFunctions.StringToDouble(op.DistanceFromBottom.Replace("mm", ""));
                    var r = 0d;
                    if (string.IsNullOrEmpty(opening.R) == false)
                    {
                        r = ConversionFunctions.StringToDouble(opening.R.Replace("mm", ""));
                    }

                    // R takes precedence; DS_R is used only when R is missing, empty or not
                    // positive, and only if DS_R itself is present.
                    if (r <= 0 && string.IsNullOrEmpty(opening.DS_R) == false)
                    {
                        r = ConversionFunctions.StringToDouble(opening.DS_R.Replace("mm", ""));
                    }

                    // Without a positive radius, no tooling is added. An x of zero within 0.0001
                    // gives the left-side macro, and an x equal to the profile item length gives
                    // the right-side macro. Any other x gives the middle macro; all three carry
                    // the radius in MI4.
                    if (r > 0)
                    {
                        if (Math.Abs(x) < 0.0001)
                        {
                            var partMacro = new PartMacro("PM_580_Langloch_seitlich_links");
                            partMacro.Type = PartMacroType.SimpleTemplate;
                            partMacro.Parameters["MI4"] = r;
                            part.AddTooling(partMacro);
                        }
                        else if (Math.Abs(x - part.GetProfileItem().Length) < 0.0001)
                        {
                            var partMacro = new PartMacro("S_510_Langloch_seitlich_rechts");
                            partMacro.Parameters["MI4"] = r;
                            partMacro.Type = PartMacroType.SimpleTemplate;
                            part.AddTooling(partMacro);
                        }
                        else
                        {
                            var partMacro = new PartMacro("PM_470_Langloch_mittig");
                            partMacro.Type = PartMacroType.SimpleTemplate;
                            partMacro.Parameters["MI4"] = r;
                            // MI7 is the distance between x and the item length; for length 3000
                            // and x = 1200, it is 1800.
                            partMacro.Parameters["MI7"] = Math.Abs(part.GetProfileItem().Length - x);
                            part.AddTooling(partMacro);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds an oval-cutout macro only under two conditions. First, x and y must both be
        /// non-zero and below the profile item length and the profile height, each with a 0.0001
        /// tolerance. Second, the height must fall in one of the three bands below; heights such as
        /// 60 or 90 add nothing.
        /// </summary>
        private static void ReadEllipticalOpening(Opening opening, OpeningPreparation op, Part part)
        {
            if (opening != null)
            {
                if (op != null)
                {
                    var x = ConversionFunctions.StringToDouble(op.DistanceFromStart.Replace("mm", ""));
                    var y = ConversionFunctions.StringToDouble(op.DistanceFromBottom.Replace("mm", ""));

                    if (Math.Abs(y) < part.GetProfile().GetHeight() - 0.0001 &&
                        Math.Abs(x) < part.GetPartProfileItem().Length - 0.0001)
                    {
                        if (Math.Abs(y) > 0.0001)
                        {
                            if (Math.Abs(x) > 0.0001)
                            {
                                var partMacro = new PartMacro("PM_630_Ovalausschnitt_mittig");
                                // MI5 is the height minus y and MI3 is the item length minus x;
                                // height 200, y = 50, length 3000 and x = 1000 give MI5 = 150 and
                                // MI3 = 2000.
                                partMacro.Parameters["MI5"] = part.GetProfile().GetHeight() - y;
                                partMacro.Parameters["MI3"] = part.GetProfileItem().Length - x;
                                var height = part.GetProfile().GetHeight();

                                partMacro.Type = PartMacroType.SimpleTemplate;

                                // A height of 80 must match within 0.0001; heights from 100 to 150
                                // inclusive and heights above 150 each get their own fixed
                                // MI22/MI24 pair, with MI24 twice MI22 in every band.
                                if (Math.Abs(height - 80) < 0.0001)
                                {
                                    partMacro.Parameters["MI22"] = 12.5;
                                    partMacro.Parameters["MI24"] = 25;
                                    part.AddTooling(partMacro);
                                }
                                else if (height >= 100 && height <= 150)
                                {
                                    partMacro.Parameters["MI22"] = 15;
                                    partMacro.Parameters["MI24"] = 30;
                                    part.AddTooling(partMacro);
                                }
                                else if (height > 150)
                                {
                                    partMacro.Parameters["MI22"] = 25;
                                    partMacro.Parameters["MI24"] = 50;
                                    part.AddTooling(partMacro);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
