/*
 * Loads an NCX machining file into NcxPart objects and converts them into a Cam3D import model.
 * Read opens the file through OpenFile and runs readStd, which sorts the trimmed lines into job,
 * bar, cut and work sections and adds one NcxPart per bar, all sharing one NcxJob. ConvertToCam3D
 * then walks that list and builds, for each bar, a project, a drawing and an assembly, plus one
 * part per cut. Profiles come from a DXF file named after the profile number when getProfileCam3D
 * finds one, and otherwise from an UnknownProfile. Read has to run before ConvertToCam3D, because
 * the conversion only uses parts already in NcxParts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Autocad;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;
using ValvoNia.Cad.Import;
using ValvoNia.Cad.NCX.Import;
using ValvoNia.Cad.NCX.Sections;

namespace ValvoNia.Cad.NCX
{
    /// <summary>
    /// Holds the path given to the constructor, the reader opened from it and the parts read from
    /// it. The parameterless constructor leaves fileName null, so OpenFile and Read return false
    /// unless a subclass sets the path.
    /// </summary>
    public class NcxFile : CadImportFile
    {
        #region Event

        public event ReportProgressEventHandler ReportProgress;
        public delegate void ReportProgressEventHandler(int percentProgress);
    
        #endregion
        
        #region Properties
        private List<NcxPart> _ncxParts;
        /// <summary>
        /// Returns the live list, so a caller that changes it changes what the next ConvertToCam3D
        /// converts.
        /// </summary>
        public List<NcxPart> NcxParts
        {
            get { return _ncxParts; }
        }

        public string FileName
        {
            // Gives only the name and extension of the path, or null when no path is set.
            get { return string.IsNullOrEmpty(fileName) ? null : Path.GetFileName(fileName); }
        }
        #endregion

        #region Fields

        /// <summary>
        /// The reader that OpenFile creates; readStd disposes it once every line has been read.
        /// </summary>
        private StreamReader _ncxFile;
        protected string fileName;
        #endregion

        #region Constructor
        public NcxFile()
        {
            _ncxParts = new List<NcxPart>();
        }

        public NcxFile(string fileName)
            : this()
        {
            this.fileName = fileName;
        }


        #endregion

        #region Methods
        /// <summary>
        /// Not used: the parts of an NCX file are NcxPart, read by Read.
        /// </summary>
        public override CadImportPart GetNewPart()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns true whenever a path is set, whether or not a new reader had to be created; a
        /// missing or locked file throws from the StreamReader constructor rather than returning
        /// false.
        /// </summary>
        public bool OpenFile()
        {
            if (!string.IsNullOrEmpty(fileName))
            {
                // A disposed StreamReader reports a null BaseStream, so this reopens the file
                // after readStd has closed it and lets Read run again.
                if (_ncxFile == null || (_ncxFile != null && _ncxFile.BaseStream == null))
                {
                    // The text is decoded with the code page from Param.CodePage.
                    _ncxFile = new StreamReader(fileName, Encoding.GetEncoding(Param.CodePage));
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Parts are appended to NcxParts and nothing in this class clears it, so a second Read on
        /// the same object adds the bars a second time.
        /// </summary>
        public bool Read(NcxImportOptions options)
        {
            if (OpenFile())
            {
                readStd(options);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Builds a fresh Import Cam3D from NcxParts. Profiles that Equals finds already present
        /// are reused by Id, while assemblies, profile items and parts are added new for every bar
        /// and cut.
        /// </summary>
        public Cam3D.Cam3D ConvertToCam3D(NcxImportOptions options)
        {
            var returnCam3D = new Cam3D.Cam3D(Cam3DType.Import);
            try
            {
                foreach (var part in _ncxParts)
                {
                    Project project;
                    Drawing drawing = null;
                    Assembly assembly = null;
                    AssemblyDrawing assemblyDrawing = null;
                    AssemblyItem assemblyItem = null;
                    
                    // The project name comes from Job.Number when set, with Job.Project as
                    // description; otherwise Job.Project becomes the name; e.g. number empty and
                    // project "Hall" gives name "Hall" and no description.
                    if (!string.IsNullOrEmpty(part.Job.Number))
                    {
                        project = new Project { Name = Encoding.ToUnicode(part.Job.Number) };
                        if (!string.IsNullOrEmpty(part.Job.Project))
                        {
                            project.Description = Encoding.ToUnicode(part.Job.Project);
                        }
                    }
                    else if (!string.IsNullOrEmpty(part.Job.Project))
                    {
                        project = new Project { Name = Encoding.ToUnicode(part.Job.Project) };
                    }
                    else
                    {
                        project = new Project { Name = "" };
                    }
                    project.Origin = ProjectOrigin.Ncx;
                    int projectId = 0;
                    // A project already present is not added again. The file holds one job, so
                    // every bar names the project and drawing added for the first bar, whose ids
                    // are 0, and projectId and drawingId keep that value.
                    if (!returnCam3D.ProjectStructure.Projects.Contains(project))
                    {
                        returnCam3D.ProjectStructure.Projects.Add(project);
                        projectId = project.Id;
                    }

                    int drawingId = 0;
                    if (project != null)
                    {
                        drawing = new Drawing();
                        drawing.Name = "";
                        drawing.ProjectId = projectId;
                        if (!returnCam3D.ProjectStructure.Drawings.Contains(drawing))
                        {
                            returnCam3D.ProjectStructure.Drawings.Add(drawing);
                            drawingId = drawing.Id;
                        }
                    }
                    
                    if (drawing != null)
                    {
                        assembly = new Assembly();
                        if (!string.IsNullOrEmpty(part.Bar.ConsecutiveNum.ToString()))
                        {
                            assembly.Name = part.Bar.ConsecutiveNum.ToString();
                        }
                        else
                        {
                            assembly.Name = "";
                        }
                        // The bar height is stored as the assembly depth, and the profile number,
                        // BSupp and description go into the three comments.
                        assembly.Length = part.Bar.Length;
                        assembly.Width = part.Bar.Width;
                        assembly.Depth = part.Bar.Height;
                        assembly.Comment1 = part.Bar.ProfileNum;
                        assembly.Comment2 = part.Bar.BSupp;
                        assembly.Comment3 = part.Bar.Description;
                        returnCam3D.ProjectStructure.Assemblies.Add(assembly);

                        assemblyDrawing = new AssemblyDrawing();
                        assemblyDrawing.DrawingId = drawingId;
                        assemblyDrawing.Quantity = 1;
                        // Each assembly gets one AssemblyDrawing with quantity 1 that points at
                        // the drawing id worked out above.
                        assembly.Drawings.Add(assemblyDrawing);
                    }

                    Custom_Profile profileCam3d = null;
                    
                    PartProfileItem basicProfileItem = null;
                    var unknownProfile = new UnknownProfile();
                    if (part.Bar != null)
                    {
                        // Returns null when no matching DXF is found or it cannot be used; the bar
                        // then falls back to an UnknownProfile named after the profile number.
                        profileCam3d = getProfileCam3D(part);
                        
                        if (profileCam3d == null)
                        {
                            unknownProfile.Name = part.Bar.ProfileNum;
                            // When an equal profile is already in BaseData, its Id is copied
                            // instead of adding a duplicate, so all bars with that profile point
                            // at one entry.
                            var findProfile = returnCam3D.BaseData.Profiles.FirstOrDefault(p => p.Equals(unknownProfile));
                            if (findProfile == null)
                            {
                                returnCam3D.BaseData.Profiles.Add(unknownProfile);
                            }
                            else
                            {
                                unknownProfile.Id = findProfile.Id;
                            }
                        }
                        else
                        {
                            var findProfile = returnCam3D.BaseData.Profiles.FirstOrDefault(p => p.Equals(profileCam3d));
                            if (findProfile == null)
                            {

                                returnCam3D.BaseData.Profiles.Add(profileCam3d);

                            }
                            else
                            {
                                profileCam3d.Id = findProfile.Id;
                            }

                        }
                    }

                    // Each cut becomes one PartProfileItem and, when an assembly exists, one Part.
                    foreach (var cut in part.Bar.Cuts)
                    {
                        if (profileCam3d != null)
                        {
                            basicProfileItem = new PartProfileItem();
                            basicProfileItem.ProfileId = profileCam3d.Id;
                            basicProfileItem.Width = part.Bar.Width;
                            basicProfileItem.Length = cut.PartLength;
                            // Plate sections map to Plate, Unknown sections to Unknown and every
                            // other section type to Beam; the unknown-profile branch below leaves
                            // ProfileType at its default.
                            basicProfileItem.ProfileType = profileCam3d.Type == SectionType.Plate
                                ? ProfileType.Plate
                                : profileCam3d.Type == SectionType.Unknown ? ProfileType.Unknown : ProfileType.Beam;
                            returnCam3D.ProfileItems.PartProfileItems.Add(basicProfileItem);
                        }
                        else
                        {
                            basicProfileItem = new PartProfileItem();
                            basicProfileItem.ProfileId = unknownProfile.Id;
                            basicProfileItem.Width = part.Bar.Width;
                            basicProfileItem.Length = cut.PartLength;
                            returnCam3D.ProfileItems.PartProfileItems.Add(basicProfileItem);
                        }

                        if (basicProfileItem != null)
                        {
                            if (assembly != null)
                            {
                                Part tempPart = new Part();

                                tempPart.Name = cut.CutName;
                                tempPart.Comment1 = cut.Description;
                                tempPart.Comment2 = cut.BarCodeFrame;
                                tempPart.ProfileItemId = basicProfileItem.Id;

                                // Links the part to this bar's assembly with the cut's own
                                // quantity.
                                var assemblyItem2 = new PartAssembly(assembly.Id, cut.Quantity);
                                tempPart.Assemblies.Add(assemblyItem2);
                                returnCam3D.ProjectStructure.Parts.Add(tempPart);
                                assemblyItem = new AssemblyItem();
                                assemblyItem.AssemblyDrawingId = assemblyDrawing.Id;
                                assembly.AssemblyItems.Add(assemblyItem);

                                // Adds one PartItem per piece of the bar; e.g. a bar quantity of 3
                                // gives items numbered 0, 1 and 2, each tied to assemblyItem2.
                                int cnt = 0;
                                while (cnt < part.Bar.Quantity)
                                {
                                    var partItem = new PartItem(cnt, assemblyItem2.Id);
                                    tempPart.PartItems.Add(partItem);
                                    cnt++;
                                }

                                // Toolings are only transferred when the profile came from a DXF
                                // file, since the hole positions below need its height and width.
                                if (tempPart != null && profileCam3d != null)
                                {
                                    if (cut.Works != null)
                                    {
                                        foreach (var work in cut.Works)
                                        {
                                            // Unknown, Misc, Text and Mark works carry no tooling
                                            // for the part and are passed over.
                                            if (work.Type == WorkType.Unknown || work.Type == WorkType.Misc ||
                                                work.Type == WorkType.Text || work.Type == WorkType.Mark)
                                            {
                                                continue;
                                            }
                                            if (work.HoleCam3D != null)
                                            {
                                                tempPart.AddTooling(work.HoleCam3D);
                                            }
                                        }

                                    }

                                    // The part is new for this cut, so these are only the holes
                                    // just added from its works; each is rebuilt with the same
                                    // reference and DeltaZ but a position measured from the
                                    // profile centre.
                                    var holes = tempPart.GetToolings().Holes;
                                    if (holes?.Count > 0)
                                    {
                                        foreach (var hole in tempPart.GetToolings().Holes)
                                        {
                                            switch (hole.Plane)
                                            {
                                                // Front web holes keep X and move Y by minus half
                                                // the height; e.g. height 200 and Y 30 give -70,
                                                // with Z set to 0.
                                                case PartPlane.FrontWeb:
                                                    hole.RefPoints = new PartHoleRefPoints(hole, hole.Plane, hole.RefPoints.Reference,
                                                        new Point3D(hole.RefPoints.PointList[0, 0].X,
                                                            -profileCam3d.Height / 2 + hole.RefPoints.PointList[0, 0].Y, 0),
                                                        hole.RefPoints.DeltaZ);
                                                    break;
                                                case PartPlane.BackWeb:
                                                    // Back web holes measure Y the opposite way, so the
                                                    // offset is subtracted from the positive half
                                                    // height; e.g. height 200 and Y 30 give 70.
                                                    hole.RefPoints = new PartHoleRefPoints(hole, hole.Plane, hole.RefPoints.Reference,
                                                        new Point3D(hole.RefPoints.PointList[0, 0].X,
                                                            profileCam3d.Height / 2 - hole.RefPoints.PointList[0, 0].Y, 0),
                                                        hole.RefPoints.DeltaZ);
                                                    break;
                                                // Top flange holes set Y to 0 and take Z from half
                                                // the width minus the offset; e.g. width 100 and Z
                                                // 20 give 30.
                                                case PartPlane.TopFlange:
                                                    hole.RefPoints = new PartHoleRefPoints(hole, hole.Plane, hole.RefPoints.Reference,
                                                        new Point3D(hole.RefPoints.PointList[0, 0].X, 0,
                                                            profileCam3d.Width / 2 - hole.RefPoints.PointList[0, 0].Z), hole.RefPoints.DeltaZ);
                                                    break;
                                                case PartPlane.BottomFlange:
                                                    // Bottom flange holes add the offset to the negative
                                                    // half width; e.g. width 100 and Z 20 give -30.
                                                    hole.RefPoints = new PartHoleRefPoints(hole, hole.Plane, hole.RefPoints.Reference,
                                                        new Point3D(hole.RefPoints.PointList[0, 0].X, 0,
                                                            -profileCam3d.Width / 2 + hole.RefPoints.PointList[0, 0].Z), hole.RefPoints.DeltaZ);
                                                    break;
                                            }
                                        }
                                    }

                                    // Cut toolings are added after the hole loop, so the
                                    // re-referencing above does not touch them.
                                    foreach (var tooling in cut.CutsCam3D)
                                    {
                                        tempPart.AddTooling(tooling);
                                    }
                                }
                            }
                        }
                    }
                    
                }
            }
            catch
            {
                // ignored
            }
            // Every exception in the loop is caught without a message, so this returns whatever
            // was built up to that point.
            return returnCam3D;
        }
        
        /// <summary>
        /// Collects all lines first, then sorts them into nested sections and turns each bar
        /// section into an NcxPart with its cuts and works.
        /// </summary>
        private void readStd(NcxImportOptions options)
        {
            // Maps each bar's line list to its cuts, and each cut's line list to the line lists of
            // its works. List keys compare by reference, so two bars with identical lines stay
            // separate.
            var parameter = new Dictionary<List<string>, Dictionary<List<string>, List<List<string>>>>();
            var lines = new List<string>();
            var jobLines = new List<string>();
            // Disposing the reader here is what lets OpenFile reopen the file on a later Read.
            using (var sr = _ncxFile)
            {
                string line;
                while ((line = _ncxFile.ReadLine()) != null)
                {
                    // Lines are trimmed, so indented section headers and values are still
                    // recognised.
                    string temp = line.Trim();
                    lines.Add(temp);
                }
                List<string> partLines = null;
                 List<string> cutLines = null;
                 List<List<string>> worksLines = null;
                 List<string> workLines = null;
                foreach (string l1 in lines)
                {
                    // A job header empties any job lines gathered so far; later plain lines only
                    // reach jobLines while no bar has been opened.
                    if (l1.StartsWith("[JOB]"))
                    {
                        jobLines.Clear();
                        continue;
                    }

                    // A new bar closes any open cut and work, so the lines that follow belong to
                    // the bar itself.
                    if (l1.StartsWith("[BAR="))
                    {
                        partLines = new List<string>();
                        cutLines = null;
                        worksLines = null;
                        workLines = null;
                        parameter[partLines] = new Dictionary<List<string>, List<List<string>>>();
                        continue;
                    }

                    // A new cut is registered under the bar opened most recently and closes any
                    // open work.
                    if (l1.StartsWith("[CUT="))
                    {
                        cutLines = new List<string>();
                        worksLines = new List<List<string>>();
                        parameter[partLines][cutLines] = worksLines;
                        workLines = null;
                        continue;
                    }

                    // A work is appended to the cut opened most recently, so works keep their file
                    // order within a cut.
                    if (l1.StartsWith("[WORK="))
                    {
                        workLines = new List<string>();
                        worksLines.Add(workLines);
                        continue;
                    }

                    // Blank lines are dropped; other lines go to the innermost open section, i.e.
                    // work, then cut, then bar, then job.
                    if (!string.IsNullOrEmpty(l1))
                    {
                        if (workLines != null)
                        {
                            workLines.Add(l1);
                        }
                        else if (cutLines != null)
                        {
                            cutLines.Add(l1);
                        }
                        else if (partLines != null)
                        {
                            partLines.Add(l1);
                        }
                        else if (jobLines != null)
                        {
                            jobLines.Add(l1);
                        }
                    }
                }

                // NC-Job Daten generieren
                NcxJob job =new NcxJob();
                // One job object is read from the lines before the first bar and shared by every
                // part.
                job.ReadFrom(jobLines);

                foreach (List<string> p in parameter.Keys)
                {
                    // Bars become parts in the order of the dictionary's keys.
                    var partReader = new NcxPart();
                    partReader.Job = job;

                    // Stab
                    partReader.Bar.ReadFrom(p);

                    // Schnitte
                    foreach (var c in parameter[p])
                    {
                        // Each cut's header lines are read first, then each of its works is read
                        // and added in list order.
                        var cutReader = new NcxCut();
                        // Schnitt
                        cutReader.ReadFrom(c.Key);

                        // Bearbeitungen
                        foreach (var w in c.Value)
                        {
                            var workReader = new NcxWork();
                            workReader.ReadFrom(w);
                            cutReader.Works.Add(workReader);
                        }

                        // zum Stab hinzufügen
                        partReader.Bar.Cuts.Add(cutReader);
                    }

                    // The finished part is appended, with its cuts, to the list that
                    // ConvertToCam3D walks.
                    _ncxParts.Add(partReader);
                }
            }
            
        }

        /// <summary>
        /// Looks for a DXF outline of the bar's profile and turns it into a Custom_Profile centred
        /// on the origin, with a preview image. Returns null when no file is found, the DXF read
        /// reports an error or an exception is thrown.
        /// </summary>
        private Custom_Profile getProfileCam3D(NcxPart parent)
        {
            try
            {
                // Searches the NCX file's folder and all subfolders for "<profile number>.dxf";
                // only the first match is used.
                var dxfFiles = System.IO.Directory.GetFiles(Path.GetDirectoryName(fileName), $"{parent.Bar.ProfileNum}.dxf",
                    SearchOption.AllDirectories);
                if (dxfFiles.Length == 0) return null;
                var dxfFile = new DxfFile(dxfFiles[0]);
                if (dxfFile != null)
                {
                    dxfFile.Read();
                    if (dxfFile.HasError(CadImportErrorLevel.Error))
                    {
                        return null;
                    }
                    var dxfPart = new DxfPart(dxfFile, 0.1);
                    var profile = new Custom_Profile();
                    profile.Name = parent.Bar.ProfileNum;
                    var paths = dxfPart.RunContourAnalysis(profile);
                    // With no contour the profile is still returned without paths, so the caller
                    // treats it as a known profile and adds it to BaseData.
                    if (paths == null || paths.Count <= 0)
                    {
                        return profile;
                    }
                    profile.Path3D = paths;

                    profile.A = 2;
                    // A profile with no positive height or width is returned with its paths as
                    // read, without centring or an image.
                    if (!(profile.Height > 0) || !(profile.Width > 0))
                    {
                        return profile;
                    }

                    // The corner and the sizes are captured before any path is moved, so every
                    // path uses the same reference.
                    var p = (Point3D) profile.BoundingBox.Min.Clone();
                    var width = profile.Width;
                    var height = profile.Height;
                    foreach (var path3D in paths)
                    {
                        // Turning by -90° about the bounding-box minimum and then shifting by
                        // minus that point maps a box of width w and height h to x from 0 to h and
                        // y from -w to 0. The last shift centres it; e.g. w 100 and h 200 end at x
                        // -100 to 100 and y -50 to 50.
                        path3D.Polygonize(0.01);
                        path3D.Rotate(new Rotation3D(Vector3D.AxisZ, -System.Math.PI / 2, p));
                        path3D.Translate(new Vector3D(-p.X, -p.Y, 0));
                        path3D.Translate(new Vector3D(-height / 2, width / 2, 0));
                    }
                    profile.Path3D = paths;
                    System.Drawing.Bitmap bmp = null;
                    try
                    {
                        // Renders a 500 by 500 preview; if rendering throws, the image stays null
                        // and the profile is still returned.
                        bmp = EyeshotHelper.GetBitmap(profile.Path3D, new System.Drawing.Size(500,500));
                    }
                    catch
                    {
                    }
                    finally
                    {
                        profile.Image = bmp;
                    }
                    
                    return profile;
                }
            }
            catch (Exception)
            {
            }
            return null;

        }
        #endregion
    }
}
