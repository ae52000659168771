using System;
using System.Collections.Generic;
using System.Diagnostics;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using devDept.Eyeshot.Entities;
using devDept.Graphics;
using devDept.Geometry;

namespace ValvoNia.Cad.Analyzer3D
{
    /// <summary>
    ///Manage the analysis of the plate/pipes/beams/combi3D(IfcModelSingle) in order to extract all the valid profile. 
    /// </summary>
    public class ProfileAnalyzer
    {
        #region Private data
        /// <summary>
        /// The Brep item to analyze
        /// </summary>
        private Brep brepItem;
        /// <summary>
        /// The Positioner to proceed on the analyzer and the recovery.
        /// </summary>
        private PositionAnalyzer positionAnalyzer;
        /// <summary>
        /// The Analyzer Options to proceed the analysis.
        /// </summary>
        private ProfileAnalyzerOptions options;
        /// <summary>
        /// The profileRecover list found to recover the valid profile.
        /// </summary>
        private List<ProfileRecover> profileRecoverList;
        /// <summary>
        /// the size of brep
        /// </summary>
        private Size3D brepBox;
        /// <summary>
        /// Is a normal direction list.
        /// </summary>
        private List<Vector3D> planarNormals;
        /// <summary>
        /// Is a direction list of the cylindrical surface axes.
        /// </summary>
        private List<Vector3D> cylindricalAxes;
        /// <summary>
        /// Is a surface list obtained when the class is built.
        /// </summary>
        private List<Surface> originalSurfaces;
        /// <summary>
        /// Is a surface list. When the class break down the brep in surfaces.
        /// </summary>
        private List<Surface> surfaces;
        /// <summary>
        /// A list of all surfaces of type  'PlanarSurface'.
        /// </summary>
        private List<int> planarSurfaces;
        /// <summary>
        /// A list of all surfaces of type  'CylindricalSurface'.
        /// </summary>
        private List<int> cylindricalSurfaces;
        /// <summary>
        /// A list of all surfaces of type  'ConicalSurface'.
        /// </summary>
        private List<int> conicalSurfaces;
        /// <summary>
        /// A list of all surfaces of type  'TabulatedSurface'.
        /// </summary>
        private List<int> tabulatedSurfaces;
        /// <summary>
        /// A list of all surfaces of type  'NurbsSurface'.
        /// </summary>
        private List<int> nurbsSurfaces;
        /// <summary>
        /// Identifies if the operation needs to be canceled.
        /// </summary>
        private bool cancelRequested;
        #endregion Private data

        #region Public property
        /// <summary>
        /// The Brep item to analyze
        /// </summary>
        public Brep BrepItem => brepItem;
        /// <summary>
        ///  The Analyzer Options to proceed the analysis.
        /// </summary>
        public ProfileAnalyzerOptions Options
        {
            get
            {
                return options;
            }
        }
        /// <summary>
        /// Is the size of the brep
        /// </summary>
        public Size3D BrepBox
        {
            get
            {
                return brepBox;
            }
        }
        /// <summary>
        /// A list of all the original surfaces
        /// </summary>
        public List<Surface> OriginalSurfaces
        {
            get
            {
                return originalSurfaces;
            }
        }
        /// <summary>
        /// A list of all the surfaces.
        /// </summary>
        public List<Surface> Surfaces
        {
            get
            {
                return surfaces;
            }
        }
        /// <summary>
        /// A list of all surfaces of type  'PlanarSurface'.
        /// </summary>
        public List<int> PlanarSurfaces
        {
            get
            {
                return planarSurfaces;
            }
        }
        /// <summary>
        /// A list of all surfaces of type  'CylindricalSurface'.
        /// </summary>
        public List<int> CylindricalSurfaces
        {
            get
            {
                return cylindricalSurfaces;
            }
        }
        /// <summary>
        /// A list of all surfaces of type  'ConicalSurface'.
        /// </summary>
        public List<int> ConicalSurfaces
        {
            get
            {
                return conicalSurfaces;
            }
        }
        /// <summary>
        /// A list of all surfaces of type  'TabulatedSurface'.
        /// </summary>
        public List<int> TabulatedSurfaces
        {
            get
            {
                return tabulatedSurfaces;
            }
        }
        /// <summary>
        /// A list of all surfaces of type  'NurbsSurface'.
        /// </summary>
        public List<int> NurbsSurfaces
        {
            get
            {
                return nurbsSurfaces;
            }
        }
        /// <summary>
        /// The profileRecover list found to recover the valid profile.
        /// </summary>
        public List<ProfileRecover> ProfileRecoverList
        {
            get
            {
                return profileRecoverList;
            }
        }
        /// <summary>
        /// Check if the part is complex because there are NurbsSurface, because they are more complicated. 
        /// </summary>
        public bool IsComplex
        {
            get
            {
                // True only when complex-part management is turned off and at least one surface
                // was classified as NURBS; with the setting on, NURBS parts never count as
                // complex.
                if (!Param.ComplexPartManagement && nurbsSurfaces != null && nurbsSurfaces.Count > 0)
                    return true;

                return false;
            }
        }
        #endregion Public property

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="item">The Brep item to analyze</param>
        /// <param name="positionAnalyzer">The Positioner to proceed on the analyzer and the recovery.</param>
        /// <param name="options">The Analyzer Options to proceed the analysis.</param>
        public ProfileAnalyzer(Brep item, PositionAnalyzer positionAnalyzer, ProfileAnalyzerOptions options)
        {
            this.brepItem = item;
            this.positionAnalyzer = positionAnalyzer;
            // A null options argument falls back to default options, so later code can read
            // this.options without null checks.
            this.options = options != null ? options : new ProfileAnalyzerOptions();

            this.planarNormals = new List<Vector3D>();
            this.cylindricalAxes = new List<Vector3D>();
            this.originalSurfaces = new List<Surface>();
            this.surfaces = new List<Surface>();
            this.planarSurfaces = new List<int>();
            this.cylindricalSurfaces = new List<int>();
            this.conicalSurfaces = new List<int>();
            this.tabulatedSurfaces = new List<int>();
            this.nurbsSurfaces = new List<int>();
            this.cancelRequested = false;
        }
        #endregion Constructor

        #region Public Method
        /// <summary>
        /// Launch the analysis to now the possibility to proceed a profile. The result store into the ProfileRecoverList variable.
        /// </summary>
        /// <param name="profile">optional profile if it's known</param>
        public void RunAnalysis(Profile profile)
        {
            if (this.brepItem == null)
            {
                throw new ArgumentNullException(ValvoNia.Base.Locale.fwr(38817));
            }
            // Clear any cancel left over from an earlier run; otherwise a previous CancelAnalysis
            // would stop this run straight away.
            this.cancelRequested = false;
            // Surfaces are extracted before the positioner moves anything, so originalSurfaces
            // keep the brep's own coordinates.
            this.BreakDownBrep();
            if (this.options.CheckAnyOrientation)
            {
                // Laying the part on XY happens before the translation, so that the translation
                // works on the reoriented part.
                this.positionAnalyzer.SetOnXY();
            }
            this.positionAnalyzer.Translate(null);
            // AnalyzeSurfaces applies the positioner's current transformation, so it has to come
            // after SetOnXY and Translate.
            this.AnalyzeSurfaces();
            // A cancel raised during surface analysis skips recovery, and ProfileRecoverList keeps
            // whatever an earlier run left in it.
            if (!this.cancelRequested)
            {
                this.RecoverProfiles(profile);
            }
        }
        /// <summary>
        /// Restart the analysis to find a valid profile. The result store into the ProfileRecoverList variable.
        /// </summary>
        /// <param name="profileRecoverIndex">The index of the brep in ProfileRecoverList list</param>
        /// <param name="sectionType">The section type to restart with; Unknown runs the recovery again.</param>
        public void RestartAnalysis(int profileRecoverIndex, SectionType sectionType = SectionType.Unknown)
        {
            // An index at or beyond the list count is ignored without error, as is a call made
            // before any analysis has built the list.
            if (this.profileRecoverList != null && this.profileRecoverList.Count > profileRecoverIndex)
            {
                if (sectionType != SectionType.Unknown)
                {
                    this.profileRecoverList[profileRecoverIndex].RestartProfileRecovery(sectionType);
                }
                else
                {
                    this.profileRecoverList[profileRecoverIndex].RunProfileRecovery(null);
                }
            }
        }
        /// <summary>
        /// Cancel the analysis if it's in progress. Is used for the analysis into a task to stop the analysis from the calling code.
        /// </summary>
        public void CancelAnalysis(List<SectionType> sections = null)
        {
            this.cancelRequested = true;
            // Only a cancel with no section filter is passed on to the existing recoveries; with a
            // filter, only the analyzer's own flag is set.
            if (this.profileRecoverList != null && sections == null)
            {
                foreach (var profileRecover in this.profileRecoverList)
                {
                    if (profileRecover != null)
                        profileRecover.CancelAnalysis(sections, ValidatorState.CancelledByUser, ValidatorResult.Unknow);
                }
            }
        }
        #endregion Public Method

        #region Privated Method
        /// <summary>
        /// Break down the brep in surface
        /// </summary>
        private void BreakDownBrep()
        {
            this.originalSurfaces = new List<Surface>();
            // Each surface is cloned so that later transforms never change the brep's faces; null
            // entries are skipped, so a cancel can leave the list incomplete.
            var surfaces = brepItem.ConvertToSurfaces(0);
            for (var i = 0; i < surfaces.Length; ++i)
            {
                if (this.cancelRequested)
                    break;
                var surface = surfaces[i];
                if (surface != null)
                {
                    var clone = surface.Clone() as Surface;
                    this.originalSurfaces.Add(clone);
                }
            }
        }
        /// <summary>
        /// Analyzer to proceed the surface
        /// </summary>
        private void AnalyzeSurfaces()
        {
            if (this.brepItem == null)
            {
                throw new ArgumentNullException(ValvoNia.Base.Locale.fwr(38848));
            }
            this.planarNormals = new List<Vector3D>();
            // Regenerate before reading BoxSize so the box matches the current geometry.
            this.brepItem.Regen(LocalSettings.GraphicOptions.Tolerance);
            this.brepBox = this.brepItem.BoxSize;
            this.surfaces = new List<Surface>();
            this.planarSurfaces = new List<int>();
            this.cylindricalSurfaces = new List<int>();
            this.conicalSurfaces = new List<int>();
            this.tabulatedSurfaces = new List<int>();
            this.nurbsSurfaces = new List<int>();
            this.cylindricalAxes = new List<Vector3D>();
            for (var i = 0; i < this.originalSurfaces.Count; ++i)
            {
                if (this.cancelRequested)
                    break;
                // Each pass clones from originalSurfaces, so the transformation is applied to
                // fresh copies and a repeated analysis never stacks transforms.
                var surface = this.originalSurfaces[i].Clone() as Surface;
                if (surface != null)
                {
                    // Under a scaling transformation the surface is first turned into its generic
                    // form and then transformed; without scaling it is transformed as it is.
                    if (!this.positionAnalyzer.Transformation.IsScaled())
                    {
                        surface.TransformBy(this.positionAnalyzer.Transformation);
                        this.surfaces.Add(surface);
                    }
                    else
                    {
                        surface = surface.GetGeneric();
                        surface.TransformBy(this.positionAnalyzer.Transformation);
                        this.surfaces.Add(surface);
                    }

                    var plane = default(Plane);
                    // A surface counts as planar when it lies on a plane within options.Precision;
                    // the detected plane supplies the normal.
                    if (surface.IsPlanar(this.options.Precision, out plane))
                    {
                        this.planarSurfaces.Add(i);
                        // Every planar surface is stored as a PlanarSurface. A converted one is
                        // used when available; otherwise one is built from the surface's own
                        // degrees, knots and control points on the detected plane.
                        if (!(surface is PlanarSurface))
                        {
                            var planarSurface = default(PlanarSurface);
                            surface.TryGetPlanar(out planarSurface);
                            if (planarSurface != null)
                            {
                                // The surface just added is always the last item, so it is
                                // replaced in place.
                                this.surfaces[this.surfaces.Count - 1] = planarSurface;
                            }
                            else
                            {
                                planarSurface = new PlanarSurface(surface.DegreeU, surface.KnotVectorU,
                                    surface.DegreeV, surface.KnotVectorV, surface.ControlPoints, plane);
                                this.surfaces[this.surfaces.Count - 1] = planarSurface;
                            }
                        }

                        // Normals are kept once per direction, ignoring sign: a normal coincident
                        // with or opposite to a known one is dropped, so the top and bottom faces
                        // of a plate give one entry.
                        Vector3D normal = plane.AxisZ;
                        bool isNewNormal = true;
                        foreach (Vector3D knownNormal in this.planarNormals)
                        {
                            bool isCoincident = Vector3D.AreCoincident(knownNormal, normal);
                            bool isOpposite = Vector3D.AreOpposite(knownNormal, normal);
                            if (isCoincident || isOpposite)
                            {
                                isNewNormal = false;
                                break;
                            }
                        }
                        if (isNewNormal)
                        {
                            this.planarNormals.Add(normal);
                        }
                    }
                    else
                    {
                        // A non-planar surface that is not already cylindrical is swapped for its
                        // revolved form when one can be obtained; otherwise it stays unchanged.
                        if (!(surface is CylindricalSurface))
                        {
                            var revolvedSurface = default(RevolvedSurface);
                            surface.TryGetRevolved(out revolvedSurface);
                            if (revolvedSurface != null)
                            {
                                surface = revolvedSurface;

                            }
                            this.surfaces[this.surfaces.Count - 1] = surface;
                        }
                        // Classification compares the exact runtime type name, so derived types do
                        // not match these names and fall through unclassified.
                        var surfaceName = surface.GetType().Name;

                        if (surfaceName != "CylindricalSurface")
                        {
                            if (surfaceName == "ConicalSurface")
                            {
                                this.conicalSurfaces.Add(i);
                                continue;
                            }
                            if (surfaceName == "TabulatedSurface")
                            {
                                this.tabulatedSurfaces.Add(i);
                                continue;
                            }
                            if (surfaceName == "NurbsSurface")
                            {
                                this.nurbsSurfaces.Add(i);
                            }
                            // Other non-planar types are stored in surfaces but recorded in no
                            // type list and give no direction.
                            continue;
                        }
                        // Only cylindrical surfaces reach this point and contribute axis
                        // directions.
                        this.cylindricalSurfaces.Add(i);

                        var cylindricalSurface = surface as CylindricalSurface;
                        Vector3D axisX = cylindricalSurface.Plane.AxisX;
                        Vector3D axisY = cylindricalSurface.Plane.AxisY;

                        bool addAxisX = true;
                        bool addAxisY = true;
                        foreach (Vector3D knownAxis in this.cylindricalAxes)
                        {
                            bool coincidentX = Vector3D.AreCoincident(knownAxis, axisX);
                            bool oppositeX = Vector3D.AreOpposite(knownAxis, axisX);
                            if (coincidentX || oppositeX)
                            {
                                addAxisX = false;
                            }
                            bool coincidentY = Vector3D.AreCoincident(knownAxis, axisY);
                            bool oppositeY = Vector3D.AreOpposite(knownAxis, axisY);
                            if (coincidentY || oppositeY)
                            {
                                addAxisY = false;
                            }
                            if (!addAxisX && !addAxisY)
                            {
                                break;
                            }
                        }
                        if (addAxisX)
                        {
                            this.cylindricalAxes.Add(axisX);
                        }
                        if (addAxisY)
                        {
                            this.cylindricalAxes.Add(axisY);
                        }
                    }
                }

            }
        }
        /// <summary>
        /// Check the possibility to recover a valid profile on the Brep. If yes go on recovering.
        /// </summary>
        /// <param name="profile">optional profile if it's known</param>
        private void RecoverProfiles(Profile profile)
        {
            this.profileRecoverList = new List<ProfileRecover>();
            this.brepItem.Regen(LocalSettings.GraphicOptions.Tolerance);
            // The midpoint of the brep's box diagonal is used as the centre of every frame.
            var size = new Segment3D(this.brepItem.BoxMax, this.brepItem.BoxMin).MidPoint;

            var frames = new List<Frame>();
            // The default frame, with XY and ZX planes through the origin, is always tried first.
            frames.Add(new Frame(new Plane(new Point3D(), Vector3D.AxisX, Vector3D.AxisY), new Plane(new Point3D(), Vector3D.AxisZ, Vector3D.AxisX), size));
            if (this.options.CheckAnyOrientation)
            {
                // The five other axis permutations are tried only when any orientation is allowed
                // and profiles are imported, or when a known profile is not a plate.
                if (this.options.ImportProfiles || (profile != null && profile.Type != SectionType.Plate))
                {
                    frames.Add(new Frame(new Plane(new Point3D(), Vector3D.AxisX, Vector3D.AxisY), new Plane(new Point3D(), Vector3D.AxisY, Vector3D.AxisZ), size));
                    frames.Add(new Frame(new Plane(new Point3D(), Vector3D.AxisZ, Vector3D.AxisX), new Plane(new Point3D(), Vector3D.AxisY, Vector3D.AxisZ), size));
                    frames.Add(new Frame(new Plane(new Point3D(), Vector3D.AxisZ, Vector3D.AxisX), new Plane(new Point3D(), Vector3D.AxisX, Vector3D.AxisY), size));
                    frames.Add(new Frame(new Plane(new Point3D(), Vector3D.AxisY, Vector3D.AxisZ), new Plane(new Point3D(), Vector3D.AxisZ, Vector3D.AxisX), size));
                    frames.Add(new Frame(new Plane(new Point3D(), Vector3D.AxisY, Vector3D.AxisZ), new Plane(new Point3D(), Vector3D.AxisX, Vector3D.AxisY), size));
                }
            }
            bool profileFound = false;
            if (frames != null && frames.Count > 0)
            {
                foreach (var frame in frames)
                {
                    if (this.cancelRequested)
                        break;
                    var profileRecover = new ProfileRecover(this.options, frame, this, this.positionAnalyzer);
                    profileRecover.RunProfileRecovery(profile);
                    // profileFound stays true once any frame has yielded a profile.
                    profileFound = profileFound || profileRecover.FindProfile;
                    this.profileRecoverList.Add(profileRecover);
                }
            }
            if (this.options.ImportProfiles)
            {
                // The free-orientation search runs only when importing profiles, when any
                // orientation is allowed and no axis-aligned frame has found a profile.
                if (!profileFound && this.options.CheckAnyOrientation)
                {
                    frames.Clear();
                    // The failed axis-aligned results are discarded, so the list then holds only
                    // free-orientation candidates.
                    this.profileRecoverList.Clear();
                    // The time budget covers only this search, not the axis-aligned attempts
                    // above.
                    var analyzerStopwatch = new Stopwatch();
                    analyzerStopwatch.Start();

                    // With fewer than two plane normals, the cylinder axis directions are added so
                    // that pairs can still be formed. planarNormals stays extended until the next
                    // AnalyzeSurfaces resets it.
                    if (this.planarNormals.Count < 2 && this.cylindricalAxes.Count > 0)
                    {
                        this.planarNormals.AddRange(this.cylindricalAxes);
                    }
                    if (this.planarNormals != null && this.planarNormals.Count >= 2)
                    {
                        // Every ordered pair of distinct directions is a candidate, so n
                        // directions give up to n(n-1) frames, and both (i, j) and (j, i) are
                        // tried.
                        for (int i = 0; i < this.planarNormals.Count; i++)
                        {
                            for (int j = 0; j < this.planarNormals.Count; j++)
                            {
                                if (i != j)
                                {
                                    if (this.cancelRequested)
                                        break;

                                    var possibilityFrame = new Frame(new Plane(size, this.planarNormals[i]), new Plane(size, this.planarNormals[j]), size);
                                    var angle = Vector3D.AngleBetween(possibilityFrame.NormXY, possibilityFrame.NormZX);
                                    // Only pairs that are perpendicular within 0.001 rad become
                                    // frames. For example, normals along X and Y give an angle of
                                    // π/2 and are accepted, while normals 45° apart are skipped.
                                    if (Math.Abs(angle - Math.PI / 2) < 0.001 || Math.Abs(angle - Math.PI * 3 / 2) < 0.001)
                                    {
                                        // The rotation turns a clone of the brep about the first
                                        // normal through the frame centre, so the original brep is
                                        // never moved.
                                        var rotation = new Rotation(-Vector3D.Cross(possibilityFrame.NormXY, possibilityFrame.NormZX).AngleInXY, possibilityFrame.NormXY, possibilityFrame.Center);
                                        var brep = this.brepItem.Clone() as Brep;
                                        brep.TransformBy(rotation);
                                        // Regenerate the rotated clone so that its BoxMax and
                                        // BoxMin describe the rotated shape.
                                        brep.Regen(1);
                                        var newSize = new Segment3D(brep.BoxMax, brep.BoxMin).MidPoint;
                                        // The rotated box midpoint is turned back with the inverse
                                        // rotation, so the new centre is expressed in the brep's
                                        // unrotated coordinates.
                                        rotation.Invert();
                                        newSize.TransformBy(rotation);
                                        // The frame keeps its planes through the old centre but
                                        // takes the recomputed centre as its third argument.
                                        possibilityFrame = new Frame(new Plane(size, this.planarNormals[i]), new Plane(size, this.planarNormals[j]), newSize);
                                        var profileRecover = new ProfileRecover(this.options, possibilityFrame, this, this.positionAnalyzer);
                                        profileRecover.RunProfileRecovery(profile);
                                        profileFound = profileFound || profileRecover.FindProfile;
                                        this.profileRecoverList.Add(profileRecover);
                                    }

                                }
                                // Time is checked only after each candidate, so one long recovery
                                // can run past MaximumAnalysisTime before the loop stops.
                                if (analyzerStopwatch.Elapsed.TotalSeconds > this.options.MaximumAnalysisTime)
                                {
                                    break;
                                }
                            }
                            // A second check is needed because the inner break leaves only the
                            // inner loop.
                            if (analyzerStopwatch.Elapsed.TotalSeconds > this.options.MaximumAnalysisTime)
                            {
                                break;
                            }
                        }
                    }
                    analyzerStopwatch.Stop();
                }
            }
        }
        #endregion Privated Method
    }
}
