/*
 * Reads, holds and writes Elrarel part and bar records, and converts them to and from the Cam3D
 * project model. Read opens a StreamReader through OpenFile and hands it to ParseFile, which
 * splits the text into blocks and appends one ElrarelPart per block to the parts list.
 * ConvertToCam3D later turns each held part into a project, drawing, assembly, profile, material
 * and part. ConvertFromCam3D goes the other way: it adds origin, symmetry and rotation
 * transformations to each Cam3D part, runs it through the ElrarelConverter steps and appends the
 * result to the same list. SaveTo writes all parts, then all bars; because the lists are never
 * cleared here, repeated reads or conversions accumulate entries.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ValvoNia.Cad.Elrarel.Export;
using ValvoNia.Cad.Elrarel.Import;
using ValvoNia.Cad.Elrarel.Sections;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Cam3DItemData;
using ValvoNia.Cad.Cam3D.Optimizing;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Import;
using ValvoNia.Base;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Enums;
using Newtonsoft.Json.Linq;

namespace ValvoNia.Cad.Elrarel
{
    public class ElrarelFile : CadImportFile
    {
        /// <summary>
        /// Part records filled by ParseFile, ConvertFromCam3D and the list constructors, and
        /// consumed by ConvertToCam3D and SaveTo.
        /// </summary>
        private List<ElrarelPart> parts;
        /// <summary>
        /// Bar records, passed to ElrarelConverter.WriteBar during ConvertFromCam3D; nothing else
        /// in this class adds to it, and SaveTo writes them after all parts.
        /// </summary>
        private List<ElrarelBar> bars;
        /// <summary>
        /// Created by OpenFile and disposed by the using block in ParseFile, so one reader serves
        /// exactly one parse.
        /// </summary>
        private StreamReader reader;
        /// <summary>
        /// Full path given to the constructor; it is both the read source and the default target of
        /// Write.
        /// </summary>
        protected string fileName;
        /// <summary>
        /// Starts empty so ParseFile can call Contains and append to it; ParseFile adds the " ##"
        /// marker at most once per file.
        /// </summary>
        private string errorMsg;

        public List<ElrarelPart> ElrarelParts
        {
            get
            {
                return parts;
            }
        }

        public List<ElrarelBar> Bars
        {
            get
            {
                return bars;
            }
        }

        /// <summary>
        /// Returns only the last path segment of the stored path, so a path ending in "beam.txt"
        /// gives "beam.txt"; null when no path was stored.
        /// </summary>
        public string FileName
        {
            get
            {
                if (!string.IsNullOrEmpty(fileName))
                    return Path.GetFileName(fileName);
                else
                    return null;
            }
        }

        public string ErrorMsg
        {
            get
            {
                return errorMsg;
            }
            set
            {
                errorMsg = value;
            }
        }

        public event ReportProgressEventHandler ReportProgress;

        /// <summary>
        /// Both lists and the message start non-null, so every other constructor and method can add
        /// to them without checks.
        /// </summary>
        public ElrarelFile()
        {
            parts = new List<ElrarelPart>();
            errorMsg = string.Empty;
            bars = new List<ElrarelBar>();
        }

        /// <summary>
        /// Only stores the path; no file is opened until OpenFile or Read.
        /// </summary>
        public ElrarelFile(string fileName)
            : this()
        {
            this.fileName = fileName;
        }

        /// <summary>
        /// Adds the single given part after the base setup; a null part throws
        /// ArgumentNullException.
        /// </summary>
        public ElrarelFile(string fileName, ElrarelPart elrarel)
            : this(fileName)
        {
            if (elrarel == null)
                throw new ArgumentNullException("errorMessage");
            parts.Add(elrarel);
        }

        /// <summary>
        /// The given parts are copied into this object's own list, so later changes to the passed
        /// list itself don't reach it, while the part objects are shared. A null or empty list
        /// throws ArgumentNullException.
        /// </summary>
        public ElrarelFile(string fileName, List<ElrarelPart> elrarelList)
            : this(fileName)
        {
            if (elrarelList == null || elrarelList.Count == 0)
                throw new ArgumentNullException("elrarelList");
            foreach (ElrarelPart item in elrarelList)
            {
                parts.Add(item);
            }
        }

        public delegate void ReportProgressEventHandler(int percentProgress);

        /// <summary>
        /// A disposed StreamReader reports a null BaseStream, so after ParseFile has consumed a
        /// reader a fresh one is opened; a still-open reader is reused. Encoding comes from
        /// Param.CodePage. Without a stored path nothing is opened and false is returned.
        /// </summary>
        public bool OpenFile()
        {
            if (!string.IsNullOrEmpty(fileName))
            {
                if (reader == null || reader.BaseStream == null)
                    reader = new StreamReader(fileName, ValvoNia.Base.Tools.Encoding.GetEncoding(Param.CodePage));
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Parses only when OpenFile succeeds, returning true after parsing and false when no path
        /// is stored; parsed parts are appended to any already held.
        /// </summary>
        public bool Read( ElrarelImportOptions options)
        {
            if (OpenFile())
            {
                ParseFile(options);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Overwrites the file at the stored path with the current parts and bars.
        /// </summary>
        public void Write()
        {
            SaveTo(fileName);
        }

        /// <summary>
        /// The parameter shadows the field, so the given path is written and the stored path stays
        /// unchanged.
        /// </summary>
        public void WriteTo(string fileName)
        {
            SaveTo(fileName);
        }

        /// <summary>
        /// Each record writes itself in list order, all parts before any bar. The writer is neither
        /// flushed nor closed here, so the caller keeps ownership of it.
        /// </summary>
        public void SaveTo(StreamWriter writer)
        {
            foreach (ElrarelPart item in parts)
            {
                item.WriteTo(writer);
            }
            foreach (ElrarelBar item in bars)
            {
                item.WriteTo(writer);
            }
        }

        /// <summary>
        /// Opened with append set to false, so an existing file is replaced; ASCII encoding turns
        /// any character outside ASCII into a question mark.
        /// </summary>
        public void SaveTo(string filePath)
        {
            using (StreamWriter writer = new StreamWriter(filePath, false, System.Text.Encoding.ASCII))
            {
                SaveTo(writer);
                writer.Flush();
                writer.Close();
            }
        }

        /// <summary>
        /// A negative id, such as the default -1, converts every part; any other id converts only
        /// the part with that Id. elrarels ends up holding the last record that passed all
        /// converter steps, or a new empty ElrarelPart when none did. A part whose conversion
        /// throws is skipped and the loop goes on.
        /// </summary>
        public void ConvertFromCam3D(Cam3D.Cam3D cam3D, out ElrarelPart elrarels, ElrarelExportOptions options = null, string wsName = null, int id = -1)
        {
            elrarels = new ElrarelPart();

            // A null ProjectStructure or Parts makes the count null, which compares as false, so
            // the whole part loop is skipped.
            if (cam3D != null && cam3D.ProjectStructure?.Parts?.Count() > 0)
            {
                // This local count shadows the parts field; it only guards the loop, and a
                // positive id lowers it to 1, which still lets the loop run.
                int parts = cam3D.ProjectStructure.Parts.Count;
                if (id > 0)
                {
                    parts = 1;
                }
                if (parts > 0)
                {
                    // A default options object is created here so the later reads of
                    // options.Profile and options.File need no null checks.
                    if (options == null)
                        options = new ElrarelExportOptions();
                    foreach (Part part in cam3D.ProjectStructure.Parts)
                    {
                        // Parts whose name starts with "*" are never exported.
                        if (!part.Name.StartsWith("*"))
                        {
                            if (id < 0 || part.Id == id)
                            {
                                try
                                {
                                    PartProfileItem ppi = part.GetPartProfileItem();
                                    Profile p = part.GetProfile();

                                    // The continue happens inside the try and moves to the next
                                    // part, so parts without a profile or profile item add
                                    // nothing.
                                    if (p == null || ppi == null)
                                        continue;

                                    // A plate carrying offset transformations has all its
                                    // transformations cleared, so the origin added below is not
                                    // stacked on the old placement.
                                    List<Cam3DItemTransformation> ts = part.GetTransformations(TransformationType.Offset);
                                    if (ts != null && ts.Count > 0 && p.Type == SectionType.Plate)
                                    {
                                        part.ClearAllTransformations();
                                    }

                                    // Origin, symmetry and rotation are added only when the
                                    // options carry a non-empty symmetry table; otherwise the part
                                    // keeps the transformations it already has.
                                    if (options.Profile != null && options.Profile.ProfileSymmetriesCollection != null && options.Profile.ProfileSymmetriesCollection.Count > 0)
                                    {
                                        SectionType t = p.Type;
                                        // Unknown sections and section types missing from the
                                        // table get a plain BottomLeft origin in the else branch.
                                        if (t != SectionType.Unknown && options.Profile.ProfileSymmetriesCollection.ContainsKey(t))
                                        {
                                            SymmetryType symmetry = options.Profile.ProfileSymmetriesCollection[t];

                                            // Each table value picks an origin corner and then a
                                            // mirror or rotation. T and L sections under SymmetryX
                                            // are rotated instead of mirrored, and T under
                                            // SymmetryY is rotated and then mirrored. A value not
                                            // listed in the switch adds no transformation.
                                            switch (symmetry)
                                            {
                                                case SymmetryType.None:
                                                    part.AddOrigin(OriginType.BottomLeft);
                                                    break;
                                                case SymmetryType.SymmetryX: //* Elrarel Y
                                                    if (p.Type != SectionType.T && p.Type != SectionType.L)
                                                    {
                                                        part.AddOrigin(OriginType.TopRight);
                                                        part.AddSymmetry(SymmetryType.SymmetryX);
                                                    }
                                                    else //* T x L | Elrarel Y
                                                    {
                                                        part.AddOrigin(OriginType.TopLeft);
                                                        part.AddRotation(RotationType.RotationX90Negative);
                                                    }
                                                    break;
                                                case SymmetryType.SymmetryY: //* Elrarel X
                                                    if (p.Type != SectionType.T)
                                                    {
                                                        part.AddOrigin(OriginType.BottomRight);
                                                        part.AddSymmetry(SymmetryType.SymmetryY);
                                                    }
                                                    else
                                                    {
                                                        part.AddOrigin(OriginType.TopRight);
                                                        part.AddRotation(RotationType.RotationX90Negative);
                                                        part.AddSymmetry(SymmetryType.SymmetryY);
                                                    }
                                                    break;
                                                case SymmetryType.SymmetryXY:
                                                    // For SymmetryXY, L sections are mirrored in Y and
                                                    // rotated by +90, U and C sections get an X mirror
                                                    // followed by an XY mirror, and every other section
                                                    // gets a TopLeft origin with an XY mirror.
                                                    if (p.Type == SectionType.L) //* Elrarel Y | X
                                                    {
                                                        part.AddOrigin(OriginType.TopLeft);
                                                        part.AddSymmetry(SymmetryType.SymmetryY);
                                                        part.AddRotation(RotationType.RotationX90Positive);
                                                    }
                                                    else if (p.Type == SectionType.U || p.Type == SectionType.C) //* Elrarel X | Y
                                                    {
                                                        part.AddOrigin(OriginType.BottomRight);
                                                        part.AddSymmetry(SymmetryType.SymmetryX);
                                                        part.AddSymmetry(SymmetryType.SymmetryXY);
                                                    }
                                                    else
                                                    {
                                                        part.AddOrigin(OriginType.TopLeft);
                                                        part.AddSymmetry(SymmetryType.SymmetryXY);
                                                    }
                                                    break;
                                            }
                                            // The lookup by SectionType.L can't fail here: the
                                            // part's type is L, and the enclosing check already
                                            // found its type in the table. Worked case: an L with
                                            // SymmetryXY and RotateUnequalAngles ends with
                                            // TopLeft, Y mirror, +90 rotation, XY symmetry and
                                            // then X symmetry.
                                            if (options.File.RotateUnequalAngles && part.GetProfile().Type == SectionType.L)
                                            {
                                                Cam3DItemSymmetry sym = new Cam3DItemSymmetry(SymmetryType.SymmetryXY);
                                                part.AddTransformation(sym);
                                                if (options.Profile.ProfileSymmetriesCollection[SectionType.L] == SymmetryType.SymmetryXY)
                                                    part.AddSymmetry(SymmetryType.SymmetryX);
                                            }
                                        }
                                        else
                                        {
                                            part.AddOrigin(OriginType.BottomLeft);
                                        }
                                    }
                                    // The converter steps fill the new record in a fixed order.
                                    // Once a checked step returns false, writeToFile stays false
                                    // and the later checked steps are skipped. WriteHoles and
                                    // WriteCut run in every case, and their results don't affect
                                    // writeToFile.
                                    ElrarelPart elrarel = new ElrarelPart();
                                    bool writeToFile = true;
                                    if (writeToFile)
                                        writeToFile &= ElrarelConverter.WriteHeader(part, elrarel, options);
                                    if (writeToFile)
                                        writeToFile &= ElrarelConverter.WriteProfile(part, elrarel);
                                    ElrarelConverter.WriteHoles(part, elrarel, options);
                                    if(writeToFile)
                                        writeToFile &= ElrarelConverter.WriteCutout();
                                    if (writeToFile)
                                        writeToFile &= ElrarelConverter.WriteFreeCutting();
                                    ElrarelConverter.WriteCut(part, elrarel);
                                    if (writeToFile)
                                        writeToFile &= ElrarelConverter.WriteMacro();
                                    if (writeToFile)
                                        writeToFile &= ElrarelConverter.WriteContour(part, elrarel);
                                    if (writeToFile)
                                        writeToFile &= ElrarelConverter.WriteInfos(part, elrarel);
                                    if (writeToFile)
                                        writeToFile &= ElrarelConverter.WriteNibblings();
                                    // With bar export on, the info, free-cut, cutout and macro
                                    // flags of the record follow the overall success of the steps.
                                    if(options.File.ExportBars)
                                    {
                                        elrarel.Info.IsInfos = writeToFile;
                                        elrarel.Freecut.IsFreeCutting = writeToFile;
                                        elrarel.Cutout.IsCutout = writeToFile;
                                        elrarel.Macro.IsMacro = writeToFile;
                                    }
                                    // Only records that passed every checked step are kept; each
                                    // one also replaces the out value, so with several parts the
                                    // last success is returned.
                                    if (writeToFile)
                                    {
                                        this.parts.Add(elrarel);
                                        elrarels = elrarel;
                                    }
                                }
                                catch { }
                            }
                        }
                    }
                }
            }
            // Options are created again here because the earlier default exists only when the
            // parts branch ran.
            if (options == null)
                options = new ElrarelExportOptions();
            // Only the first cutting is used, cast with as, so a cutting that is not a BarNesting
            // reaches WriteBar as null. The bars field and wsName are passed in, and an exception
            // from WriteBar is swallowed.
            if (options.File.ExportBars)
            {
                if (cam3D != null && cam3D.Optimizing?.Cuttings?.Count() > 0)
                {
                    BarNesting barNesting = cam3D.Optimizing.Cuttings.GetFirst() as BarNesting;
                    try
                    {
                        bool writeToFile = true;
                        if (writeToFile)
                            writeToFile &= ElrarelConverter.WriteBar(barNesting, bars, wsName);
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Builds a new Cam3D model on each call. Each held record gets its own project, drawing
        /// and assembly, even when header names repeat between records.
        /// </summary>
        public Cam3D.Cam3D ConvertToCam3D(ElrarelImportOptions options)
        {
            Cam3D.Cam3D cam3D = new Cam3D.Cam3D();

            foreach (ElrarelPart elrarel in parts)
            {
                Project project = null;
                Drawing drawing = null;
                Assembly assembly = null;
                AssemblyDrawing assemblyDrawing = null;
                Part part = null;
                AssemblyItem assemblyItem = null;

                // The project and drawing are always created, so both following blocks always run,
                // and assembly and assemblyDrawing are set before the assembly item below uses
                // them.
                project = new Project();
                if (!string.IsNullOrEmpty(elrarel.Header.Project))
                {
                    //* Project
                    project.Name = elrarel.Header.Project.ToUnicode();
                    project.Origin = ProjectOrigin.Elrarel;
                }
                cam3D.ProjectStructure.Projects.Add(project);

                if (project != null)
                {
                    //* Drawing
                    drawing = new Drawing();
                    // The drawing takes the project name when Report is set, or else the drawing
                    // header; it is linked to the project only when the header names a project.
                    if (!string.IsNullOrEmpty(elrarel.Header.Project))
                    {
                        if (options.Report)
                        {
                            drawing.Name = elrarel.Header.Project.ToUnicode();
                        }
                        else if (!string.IsNullOrEmpty(elrarel.Header.Drawing))
                        {
                            drawing.Name = elrarel.Header.Drawing.ToUnicode();
                        }
                        drawing.ProjectId = project.Id;
                    }
                    cam3D.ProjectStructure.Drawings.Add(drawing);
                }

                if (drawing != null)
                {
                    //* Assembly
                    assembly = new Assembly();
                    // With the Drawing option, the assembly name is the drawing header joined to
                    // itself, so "D1" gives "D1_XYZ_D1".
                    if (options.Drawing)
                    {
                        if (!string.IsNullOrEmpty(elrarel.Header.Drawing))
                        {
                            assembly.Name = (elrarel.Header.Drawing + "_XYZ_" + elrarel.Header.Drawing).ToUnicode();
                        }
                    }
                    else if (!string.IsNullOrEmpty(elrarel.Header.Drawing))
                    {
                        assembly.Name = elrarel.Header.Drawing.ToUnicode();
                    }
                    cam3D.ProjectStructure.Assemblies.Add(assembly);

                    assemblyDrawing = new AssemblyDrawing();
                    assemblyDrawing.Quantity = 1;
                    assemblyDrawing.DrawingId = drawing.Id;
                    assembly.Drawings.Add(assemblyDrawing);
                }

                // This item is added for every record; a second item is added once a part exists,
                // so an assembly with a part holds two items.
                assemblyItem = new AssemblyItem();
                assemblyItem.AssemblyDrawingId = assemblyDrawing.Id;
                assembly.AssemblyItems.Add(assemblyItem);

                Profile profile = null;
                PartProfileItem ppi = null;
                // CreateProfile returns null for section forms it does not handle, which leaves
                // the record with no profile item and no part.
                if (elrarel.Profile != null)
                {
                    profile = CreateProfile(elrarel);
                    if (profile != null)
                    {
                        profile.Name = elrarel.Header.Profile;
                        cam3D.BaseData.Profiles.Add(profile);
                    }
                }

                if (profile != null)
                {
                    ppi = new PartProfileItem();
                    ppi.ProfileId = profile.Id;
                    ppi.Length = elrarel.Header.Length;
                    ppi.Width = elrarel.Profile.Width;
                    // Plates map to Plate, any other known section maps to Beam, and Unknown stays
                    // Unknown.
                    ppi.ProfileType = profile.Type == SectionType.Plate ? ProfileType.Plate : (profile.Type != SectionType.Unknown ? ProfileType.Beam : ProfileType.Unknown);
                    cam3D.ProfileItems.PartProfileItems.Add(ppi);
                }

                // A record without a handled profile still leaves its project, drawing and
                // assembly in the model.
                if (profile != null && ppi != null && assembly != null)
                {
                    part = new Part();
                    string name = elrarel.Header.Name;
                    // With the Drawing option, a part "P5" in drawing "D1" is named
                    // "D1_XYZ_D1_XYZ_P5"; with Report, the drawing name is the prefix instead.
                    if (options.Report)
                    {
                        part.Name = drawing.Name + "_XYZ_" + elrarel.Header.Name;
                    }
                    else
                    {
                        if (options.Drawing)
                        {
                            part.Name = assembly.Name + "_XYZ_" + elrarel.Header.Name;
                        }
                        else
                        {
                            part.Name = elrarel.Header.Name;
                        }
                    }
                    part.Comment1 = elrarel.Info.Comment;
                    part.ProfileItemId = ppi.Id;

                    // The header status serves as the material name; the literal "???" gives the
                    // part no material.
                    if (elrarel.Header.Status != "???")
                    {
                        // A material with the same name is reused when the collection already
                        // contains one. Otherwise a new material is built and added.
                        Material material = cam3D.BaseData.Materials.FirstOrDefault(m => m.Name == elrarel.Header.Status);
                        if (material == null)
                        {
                            material = new Material();
                            material.Name = elrarel.Header.Status;
                            cam3D.BaseData.Materials.Add(material);
                        }
                        part.MaterialId = material.Id;
                    }

                    // int.Parse throws FormatException on a non-numeric quantity, which ends the
                    // whole conversion, not just this record.
                    PartAssembly partAssembly = new PartAssembly(assembly.Id, int.Parse(elrarel.Header.ToDoQuantity));
                    part.Assemblies.Add(partAssembly);
                    cam3D.ProjectStructure.Parts.Add(part);

                    // The origin is set from the section type once the part is in the structure.
                    // Plates are set again after their width is recomputed below.
                    SetCamOrigin(part);

                    assemblyItem = new AssemblyItem();
                    assemblyItem.AssemblyDrawingId = assemblyDrawing.Id;
                    assembly.AssemblyItems.Add(assemblyItem);

                    // One PartItem per piece, numbered from zero: a quantity of 3 gives items 0, 1
                    // and 2, all linked to the same PartAssembly.
                    int i = 0;
                    PartItem partItem;
                    while (i < int.Parse(elrarel.Header.ToDoQuantity))
                    {
                        partItem = new PartItem(i, partAssembly.Id);
                        part.PartItems.Add(partItem);
                        i++;
                    }

                    // The outline is closed: the modulo joins the last point back to the first, so
                    // 4 points give 4 segments, the last running from point 3 to point 0. Points
                    // are cloned so the path shares none with the record, and zero points give an
                    // empty path.
                    if (part.GetProfile().Type == SectionType.Plate)
                    {
                        Path3D path3D = new Path3D();
                        for (int i0 = 0; i0 < elrarel.Contour.OutlinePoints.Count; i0++)
                        {
                            Segment3D segment3D = new Segment3D((Point3D)elrarel.Contour.OutlinePoints[i0].Clone(), (Point3D)elrarel.Contour.OutlinePoints[(i0 + 1) % elrarel.Contour.OutlinePoints.Count].Clone());
                            path3D.Curves.Add(segment3D);
                        }
                        PartContour partContour = new PartContour(PartContourType.Outline, PartPlane.FrontWeb, path3D);
                        // The profile item width becomes the outline's bounding-box height.
                        // SetCamOrigin then clears and rebuilds the transformations, so the
                        // plate's Y offset uses this width.
                        part.GetProfileItem().Width = path3D.BoundingBox.Height;
                        SetCamOrigin(part);
                        part.AddTooling(partContour);
                    }

                    if (elrarel.Holes != null)
                    {
                        foreach (ElrarelHole item in elrarel.Holes)
                        {
                            if (item.HoleCam3D != new PartHole())
                                part.AddTooling(item.HoleCam3D);
                            if (item.MarkingCam3D != new PartMarking())
                                part.AddTooling(item.MarkingCam3D);
                        }

                        // Every hole on the part is adjusted. Plates flip the Y of the first
                        // reference point. M sections move flange holes to Z = -width - Z, so
                        // width 100 and Z 20 give -120. Each hole then takes the part origin
                        // transformation.
                        if (part.GetToolings().Holes != null)
                        {
                            foreach (PartHole hole in part.GetToolings().Holes)
                            {
                                if (part.GetProfile().Type == SectionType.Plate)
                                {
                                    hole.RefPoints = new PartHoleRefPoints(hole, hole.Plane, hole.RefPoints.Reference, new Point3D(hole.RefPoints.PointList[0, 0].X, -hole.RefPoints.PointList[0, 0].Y, hole.RefPoints.PointList[0, 0].Z), 0);
                                }
                                else if (part.GetProfile().Type == SectionType.M)
                                {
                                    if (hole.Plane == PartPlane.TopFlange || hole.Plane == PartPlane.BottomFlange)
                                    {
                                        hole.RefPoints = new PartHoleRefPoints(hole, hole.Plane, hole.RefPoints.Reference, new Point3D(hole.RefPoints.PointList[0, 0].X, hole.RefPoints.PointList[0, 0].Y, -part.GetProfile().GetWidth() - hole.RefPoints.PointList[0, 0].Z), 0);
                                    }
                                }
                                hole.ApplyTransformation(part.GetOrigin());
                            }
                        }

                        if (part.GetToolings().Markings != null)
                        {
                            // Markings get the plain header name, not the prefixed part name; with
                            // Report that text also replaces Comment1.
                            foreach (PartMarking marking in part.GetToolings().Markings)
                            {
                                marking.Text = name;
                                if (options.Report)
                                {
                                    part.Comment1 = marking.Text;
                                }
                            }
                        }
                    }

                    // Cuts are added as read from the file, with no origin transformation applied
                    // here.
                    if (elrarel.Cuts != null)
                    {
                        foreach (ElrarelCut cut in elrarel.Cuts)
                        {
                            part.AddTooling(cut.CutCam3D);
                        }
                    }
                }
            }
            return cam3D;
        }

        /// <summary>
        /// All transformations are cleared first, so the origin chosen here replaces any earlier
        /// one. FB and C get TopRight. Plates are offset up by their profile item width and get
        /// BottomLeft. I, U, L and M get BottomLeft, and every other type gets TopMiddle. A null
        /// part is ignored.
        /// </summary>
        public void SetCamOrigin(Part part)
        {
            if (part != null)
            {
                part.ClearAllTransformations();
                switch (part.GetProfile().Type)
                {
                    case SectionType.FB:
                    case SectionType.C:
                        part.AddOrigin(OriginType.TopRight);
                        return;
                    case SectionType.Plate:
                        part.AddOffset(new Cam3DItemOffset(new Vector3D(0, part.GetProfileItem().Width, 0)));
                        part.AddOrigin(OriginType.BottomLeft);
                        return;
                    case SectionType.I:
                    case SectionType.U:
                    case SectionType.L:
                    case SectionType.M:
                        part.AddOrigin(OriginType.BottomLeft);
                        return;
                    default:
                        part.AddOrigin(OriginType.TopMiddle);
                        return;
                }
            }
        }

        /// <summary>
        /// The record's Height goes to B and its Width to H. M and L take no flange thickness, and
        /// a plate takes only the web thickness. Any other form returns null.
        /// </summary>
        private Profile CreateProfile(ElrarelPart elrarel)
        {
            Profile profile = null;
            if (elrarel.Profile.Form == SectionType.I)
            {
                return new I_Profile()
                {
                    A = elrarel.Profile.WebThickness,
                    B = elrarel.Profile.Height,
                    H = elrarel.Profile.Width,
                    E = elrarel.Profile.FlangeThickness
                };
            }
            else if (elrarel.Profile.Form == SectionType.U)
            {
                return new U_Profile()
                {
                    A = elrarel.Profile.WebThickness,
                    B = elrarel.Profile.Height,
                    H = elrarel.Profile.Width,
                    E = elrarel.Profile.FlangeThickness
                };
            }
            else if (elrarel.Profile.Form == SectionType.M)
            {
                return new M_Profile()
                {
                    A = elrarel.Profile.WebThickness,
                    B = elrarel.Profile.Height,
                    H = elrarel.Profile.Width
                };
            }
            else if (elrarel.Profile.Form == SectionType.L)
            {
                return new L_Profile()
                {
                    A = elrarel.Profile.WebThickness,
                    B = elrarel.Profile.Height,
                    H = elrarel.Profile.Width
                };
            }
            else if (elrarel.Profile.Form == SectionType.Plate)
            {
                return new Plate_Profile()
                {
                    A = elrarel.Profile.WebThickness
                };
            }
            return profile;
        }

        /// <summary>
        /// Reads all lines trimmed, then splits them into blocks at each line starting with "76##",
        /// with that marker line opening the new block. Lines before the first marker form a block
        /// of their own. For example, a, 76##x, b, 76##y gives [a], [76##x, b], [76##y]; an empty
        /// file gives no blocks.
        /// </summary>
        private void ParseFile(ElrarelImportOptions options)
        {
            List<string> list = new List<string>();

            // The using block disposes the field reader at the end, so the next OpenFile call
            // builds a new one.
            using (StreamReader streamReader = reader)
            {
                while (reader.ReadLine() is string text)
                {
                    string item = text.Trim();
                    list.Add(item);
                }

                List<List<string>> list2 = new List<List<string>>();
                List<string> list3 = new List<string>();
                foreach (string item2 in list)
                {
                    if (item2.StartsWith("76##"))
                    {
                        if (list3.Count > 0)
                        {
                            list2.Add(list3);
                            list3 = new List<string>();
                        }
                    }
                    list3.Add(item2);
                }
                if (list3.Count > 0)
                {
                    list2.Add(list3);
                }
                foreach (List<string> item3 in list2)
                {
                    ElrarelPart elrarelPart = new ElrarelPart();
                    // The header reads the first nine lines of the block; Take yields fewer when
                    // the block is shorter.
                    List<string> section = new List<string>(item3.Take(9));
                    elrarelPart.Header.ReadFrom(section.ToArray());
                    Dictionary<string, List<string>> dictionary = new Dictionary<string, List<string>>();
                    string text = null;
                    // A line starting "!#" opens a section named by the trimmed text after its
                    // first six characters; such a line shorter than six characters throws
                    // ArgumentOutOfRangeException. A line starting "!@" closes the section. Lines
                    // in between go to the open section, and lines outside any section are
                    // dropped. A repeated section name restarts its list.
                    foreach (string item4 in item3)
                    {
                        if (item4.StartsWith("!#"))
                        {
                            text = item4.Substring(6).Trim();
                            dictionary[text] = new List<string>();
                            continue;
                        }
                        if(item4.StartsWith("!@"))
                        {
                            text = null;
                            continue;
                        }
                        if (text != null)
                        {
                            dictionary[text].Add(item4);
                        }
                    }

                    // Missing sections become empty lists, so the profile is read even when the
                    // block has no PROFILE section.
                    List<string> profile = dictionary.ContainsKey("PROFILE") ? dictionary["PROFILE"] : new List<string>();
                    List<string> holes = dictionary.ContainsKey("HOLES") ? dictionary["HOLES"] : new List<string>();
                    List<string> cuts = dictionary.ContainsKey("CUTS") ? dictionary["CUTS"] : new List<string>();
                    List<string> info = dictionary.ContainsKey("INFO") ? dictionary["INFO"] : new List<string>();
                    List<string> contour = dictionary.ContainsKey("CONTOUR") ? dictionary["CONTOUR"] : new List<string>();
                    elrarelPart.Profile.ReadFrom(profile.ToArray());
                    if(holes != null && holes.Count > 0)
                    {
                        // Each HOLES line becomes its own hole, read with the import options.
                        foreach (var item5 in holes)
                        {
                            ElrarelHole hole = new ElrarelHole();
                            hole.ReadFrom(item5, options);
                            elrarelPart.Holes.Add(hole);
                        }
                    }
                    // All CUTS lines of a block go into a single ElrarelCut, so a part gets at
                    // most one cut entry from the file.
                    if(cuts != null && cuts.Count > 0)
                    {
                        ElrarelCut cut = new ElrarelCut();
                        cut.ReadFrom(cuts.ToArray());
                        // However many cuts report an angle error, the marker is appended to the
                        // message only once per file.
                        if (cut.AngleError)
                        {
                            if (!errorMsg.Contains(" ##"))
                                errorMsg += " ##";
                        }
                        elrarelPart.Cuts.Add(cut);
                    }
                    if (contour != null && contour.Count > 0)
                    {
                        elrarelPart.Contour.ReadFrom(contour.ToArray());
                    }
                    if (info != null && info.Count > 0)
                    {
                        elrarelPart.Info.ReadFrom(info.ToArray());
                    }
                    // Every block becomes a part, including a leading block with no marker line.
                    parts.Add(elrarelPart);
                }
            }
        }

        /// <summary>
        /// Not used
        /// </summary>
        public override CadImportPart GetNewPart()
        {
            throw new NotSupportedException();
        }
    }
}
