/*
 * Scans the first part of a cloned Cam3D model and collects hole tools for each face (web, back
 * web, top flange, bottom flange). It also groups the notch tool numbers by plane and records the
 * smallest distance of web and top-flange hole points from the profile's centre line. All of this
 * work happens in the constructor, and the results are then only read through getters. The static
 * GetDiametersAfterPartSymmetry works on any ITrusquinsDiameterPart: it maps a requested plane
 * through a flip state to pick which of the part's face lists to return.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using NormeLin.Plm.Extensions;
using NormeLin.Plm.Nestdet;

namespace NormeLin.Plm {
    public class TrusquinsDiameterManager {
        #region Fields

        /// <summary>
        /// This value is passed unchanged to every GetHoleTool call and is not null-checked here.
        /// </summary>
        private IHoleToolParam _holeToolParam;
        private NotchToolList _bradavanNotchTool = new NotchToolList();
        private HoleToolList _bradavanWebDiameters = new HoleToolList();
        private HoleToolList _bradavanBackWebDiameters = new HoleToolList();
        private HoleToolList _bradavanTopFlangeDiameters = new HoleToolList();
        private HoleToolList _bradavanBottomFlangeDiameters = new HoleToolList();

        #region Calcul hauteur minimum de l'âme de la PP, determine si on met ou pas des clés
        /// <summary>
        /// Starts true and becomes false at the first web point off the centre line, after which it
        /// stays false. A part with no web holes keeps true.
        /// </summary>
        private bool _isWebHoleOnAxis;
        /// <summary>
        /// Both minimums stay null when no qualifying hole point exists or the profile is an angle.
        /// </summary>
        private double? _minHeightTruAileSup;
        private double? _minHeightTruAme;
        #endregion

        #endregion Fields

        #region Properties

        public bool WebHoleOnAxis {
            get {
                return _isWebHoleOnAxis;
            }
        }

        public NotchToolList BradavanNotchTool {
            get {
                return _bradavanNotchTool;
            }
        }

        public HoleToolList BradavanWebDiameters {
            get {
                return _bradavanWebDiameters;
            }
        }

        public HoleToolList BradavanBackWebDiameters {
            get {
                return _bradavanBackWebDiameters;
            }
        }

        public HoleToolList BradavanTopFlangeDiameters {
            get {
                return _bradavanTopFlangeDiameters;
            }
        }

        public HoleToolList BradavanBottomFlangeDiameters {
            get {
                return _bradavanBottomFlangeDiameters;
            }
        }

        public double? MinHeightTruAme {
            get {
                return _minHeightTruAme;
            }
        }

        public double? MinHeightTruAileSup {
            get {
                return _minHeightTruAileSup;
            }
        }

        #endregion Properties

        #region Constructors

        public TrusquinsDiameterManager(ValvoNia.Cad.Cam3D.Cam3D cam3D, IHoleToolParam holeToolParam) {
            if (cam3D == null) {
                throw new ArgumentNullException(nameof(cam3D));
            }

            // The scan reads from this clone instead of the caller's instance.
            cam3D = (ValvoNia.Cad.Cam3D.Cam3D)cam3D.Clone();

            // The lists are new and empty at this point, so these resets and null assignments only
            // restate the starting state.
            _bradavanNotchTool.Clear();
            _bradavanWebDiameters.Clear();
            _minHeightTruAileSup = null;
            _holeToolParam = holeToolParam;
            _isWebHoleOnAxis = true;
            _bradavanBackWebDiameters.Clear();
            _bradavanBottomFlangeDiameters.Clear();
            _minHeightTruAme = null;
            _bradavanTopFlangeDiameters.Clear();

            // Only the first part is examined. With no part, or no toolings, every list stays
            // empty and WebHoleOnAxis stays true.
            ValvoNia.Cad.Cam3D.ProjectStructure.Part part = cam3D.ProjectStructure.Parts.GetFirst();
            if (part != null) {
                PartToolings toolings = part.GetToolings();
                // Angle profiles still collect tools for every face, but they never set the two
                // minimum distances.
                bool isAngle = part.GetProfile().GetProfileCategory().IsAngle();
                if (toolings != null) {
                    if (toolings.Holes != null) {
                        foreach (ValvoNia.Cad.Cam3D.Toolings.PartHole hole in toolings.Holes) {
                            // Holes marked Deleted are ignored entirely, for both notch grouping
                            // and face tools.
                            if (hole.Status != ToolingStatus.Deleted) {
                                if (hole.Process == PartHoleProcess.NotchCenter) {
                                    HashSet<int> bradavanNotchNumbers = null;
                                    // Each plane gets one set of tool numbers, created the first
                                    // time a notch-centre hole appears on that plane.
                                    if (_bradavanNotchTool.ContainsKey(hole.RefPoints.Plane)) {
                                        bradavanNotchNumbers = _bradavanNotchTool[hole.RefPoints.Plane];
                                    }else {
                                        bradavanNotchNumbers = new HashSet<int>();
                                        _bradavanNotchTool.Add(hole.RefPoints.Plane, bradavanNotchNumbers);
                                    }
                                    if (!bradavanNotchNumbers.Contains(hole.ToolNumber)) {
                                        bradavanNotchNumbers.Add(hole.ToolNumber);
                                    }
                                }
                                // Every point of every kept hole, notch-centre holes included,
                                // adds tools to the list for its plane.
                                foreach (Point3D point in hole.GetPoints()) {
                                    switch (hole.RefPoints.Plane) {
                                        case PartPlane.TopWeb: {
                                                if (isAngle == false) {
                                                    // Distance from mid-height. For example, a height of
                                                    // 200 and Y = 60 give |100 - 60| = 40, and the
                                                    // smallest such value over all web points is kept.
                                                    double distance = Math.Abs(part.GetProfile().GetHeight() / 2 - point.Y);

                                                    if (_minHeightTruAme.HasValue) {
                                                        if (_minHeightTruAme.Value > distance) {
                                                            _minHeightTruAme = distance;
                                                        }
                                                    } else {
                                                        _minHeightTruAme = distance;
                                                    }
                                                }
                                                if (_isWebHoleOnAxis) {
                                                    // Tolerance of 0.01: with a height of 200, Y =
                                                    // 99.995 gives 0.005 and stays on axis, while Y =
                                                    // 99.98 gives 0.02 and clears the flag.
                                                    _isWebHoleOnAxis = Math.Abs(part.GetProfile().GetHeight() / 2 - point.Y) < 0.01;
                                                }
                                                // The web uses the point's Y coordinate as the
                                                // distance for GetHoleTool, and the flanges use Z.
                                                this.Add(_bradavanWebDiameters, hole, part.GetProfile(), point.Y);
                                            }

                                            // Planes not matched by any case fall out of the
                                            // switch, so their points add nothing.
                                            continue;

                                        case PartPlane.BackWeb: {
                                                this.Add(_bradavanBackWebDiameters, hole, part.GetProfile(), point.Y);
                                            }
                                            continue;

                                        case PartPlane.TopFlange: {
                                                if (isAngle == false) {
                                                    // Same minimum rule as the web, but measured across
                                                    // the profile width: a width of 100 and Z = 30 give
                                                    // 20.
                                                    double distance = Math.Abs(part.GetProfile().GetWidth() / 2 - point.Z);

                                                    if (_minHeightTruAileSup.HasValue) {
                                                        if (_minHeightTruAileSup.Value > distance) {
                                                            _minHeightTruAileSup = distance;
                                                        }
                                                    } else {
                                                        _minHeightTruAileSup = distance;
                                                    }
                                                }
                                                this.Add(_bradavanTopFlangeDiameters, hole, part.GetProfile(), point.Z);
                                            }
                                            continue;

                                        case PartPlane.BottomFlange: {
                                                this.Add(_bradavanBottomFlangeDiameters, hole, part.GetProfile(), point.Z);
                                            }
                                            continue;
                                    }
                                }
                            }                        
                        }
                    }
                }
            }
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        ///     Définir la liste des diamètres en fonction des coordonnées du perçage.
        /// </summary>
        /// <param name="bradavanHoleTool"></param>
        /// <param name="hole"></param>
        /// <param name="profile"></param>
        /// <param name="distance"></param>
        private void Add(HoleToolList bradavanHoleTool, ValvoNia.Cad.Cam3D.Toolings.PartHole hole, Profile profile, double distance) {
            // Merges through CustomUnionWith rather than replacing, so tools accumulate over all
            // holes and points of the same face.
            bradavanHoleTool.CustomUnionWith(hole.GetHoleTool(profile, _holeToolParam, distance));
        }

        /// <summary>
        /// Turns the flip state into a symmetry type (unlisted states count as Standard, with no
        /// symmetry) and returns the plane a face lands on after that symmetry.
        /// </summary>
        private static PartPlane GetPartPlane(PartPlane plane, PartRetState retState, bool isEqualAngle) {
            SymmetryType type = SymmetryType.None;

            switch (retState) {
                case PartRetState.Standard:
                    type = SymmetryType.None;
                    break;

                case PartRetState.Green:
                    //Symétrie par rapport à l'axe Y
                    type = SymmetryType.TrusquinsProcessRetournementGreen;
                    break;

                case PartRetState.Orange:
                    //Symétrie par rapport z=0, y=panneHauteur/2
                    type = SymmetryType.TrusquinsProcessRetournementOrange;
                    break;

                case PartRetState.Red:
                    //Symétrie par rapport y=0, z=panne Width/2,
                    type = SymmetryType.TrusquinsProcessRetournementRed;
                    break;

                default:
                    type = SymmetryType.None;
                    break;
            }

            // A new L_Profile or C_Profile with no arguments is passed, rather than any real part
            // profile, to choose between the equal-angle and other symmetry handling.
            if (isEqualAngle) {
                L_Profile profile = new L_Profile();
                plane = Cam3DHelper.GetPlaneAfterPartSymmetry(plane, type, profile);
            } else {
                C_Profile profile = new C_Profile();
                plane = Cam3DHelper.GetPlaneAfterPartSymmetry(plane, type, profile);
            }

            return plane;
        }

        /// <summary>
        /// The list is chosen by the transformed plane, but Copy is given the original plane. For a
        /// Green flip that sends TopFlange to BottomFlange, the bottom-flange list would be copied
        /// and tagged with TopFlange.
        /// </summary>
        public static HoleToolList GetDiametersAfterPartSymmetry(ITrusquinsDiameterPart part, PartPlane plane, PartRetState retState, bool isEqualAngle) {
            switch (GetPartPlane(plane, retState, isEqualAngle)) {
                case PartPlane.TopWeb:
                    return part.BradavanWebDiameters.Copy(plane);

                case PartPlane.BackWeb:
                    return part.BradavanBackWebDiameters.Copy(plane);

                case PartPlane.TopFlange:
                    return part.BradavanTopFlangeDiameters.Copy(plane);

                case PartPlane.BottomFlange:
                    return part.BradavanBottomFlangeDiameters.Copy(plane);

                default:
                    // Unmatched planes return the part's web list itself, not a copy, so changes
                    // the caller makes reach the part.
                    return part.BradavanWebDiameters;
            }
        }

        #endregion Methods
    }
}
