using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Dstv.Entity;
using ValvoNia.Cad.Dstv.Export;
using System;

namespace ValvoNia.Cad.Dstv
{
    /// <summary>
    /// Provides methods to support the conversion from and to other file formats and types of other Jalvavel.Cad.DstvLibrary namespaces.
    /// </summary>
    public static partial class DstvConverter
    {
        #region Internal-Scribings-Methods

        /// <summary>
        /// Writes the Scribing information of the part to the DSTV file.
        /// </summary>
        /// <param name="part">The part from which the scribing points are taken.</param>
        /// <param name="dstv">The DSTV file to which the points are written.</param>
        /// <param name="options">The options for export.</param>
        /// <returns>True if the operation was successful; otherwise false.</returns>
        /// <exception cref="ArgumentException">Thrown when one of the parameters does contain an invalid value.</exception>
        internal static bool WriteScribings(Part part, Dstv dstv, DstvExportOptions options)
        {
            if (part == null)
                throw new ArgumentNullException("part");

            if (dstv == null)
                throw new ArgumentNullException("dstv");

            if (options == null)
                throw new ArgumentNullException("options");

            // Any exception during export is swallowed and reported only as a false return; the
            // argument checks above stay outside the try so null arguments still throw.
            try
            {
                // Check for cut-helps
                if (options.Toolings.Scribings.Enabled && options.Toolings.Scribings.CutHelp)
                {
                    // The cut-help scribings are added to a clone of the whole Cam3D model so the
                    // caller's part is left unchanged; from here on "part" is the first part of
                    // that clone, not the one passed in.
                    part = ((Cam3D.Cam3D)part.ItemCam3D.Clone()).ProjectStructure.Parts.GetFirst();

                    // Add the cut-help notches and note the corresponding cutting plane for engraving.
                    part.AddCutHelpScribing(options.Toolings.Scribings.CutHelpGap, options.Toolings.Scribings.CutHelpLength, true, false, true, false, false);
                }

                // Get part toolings
                var toolings = part.GetToolings();
                // The scribing check below is only reached when the part has at least one tooling
                // of any kind.
                if (toolings != null && toolings.Count > 0)
                {
                    // Get part scribings, skip every process if nothing available.
                    if (part.GetToolings().Scribings != null && part.GetToolings().Scribings.Count > 0)
                    {
                        // Ok export reference scribings in the engraving and bolt lasering file
                        if (options.Toolings.Scribings.Enabled)
                        {
                            // Process all scribing points
                            foreach (var scribing in part.GetToolings().Scribings)
                            {
                                // Skip hidden scribings
                                if (scribing.Status == ToolingStatus.DoNotMachine)
                                    continue;

                                // Determine the face side of the engraving...
                                var plane = scribing.GetPlaneAfterAllTransformations();
                                // The DSTV face is derived from the plane after all
                                // transformations, so a scribing moved onto another face is
                                // written to that face, and planes without a DSTV match get
                                // UNKNOW.
                                var planeBw = GetDstvFace(plane);

                                // Filter face engravings
                                if ((options.Toolings.WriteFaces == DstvWriteToolingMode.ExceptBackWeb) && (planeBw == DstvNiv.BACK_WEB))
                                    continue;

                                // Get relevant points
                                if (scribing.Path3D != null && scribing.Path3D.Curves?.Count > 0)
                                {
                                    // Points come back in the contour orientation chosen for
                                    // contours, so scribings follow the same clockwise or
                                    // counter-clockwise rule as the outer contour.
                                    var points = GetPathPoints(scribing, options.Toolings.Contours.ClockwiseOriented, false, false);
                                    // A scribing that yields no points writes nothing and does not
                                    // fail the export.
                                    if (points != null && points.Count > 0)
                                    {
                                        // Visualize scribings
                                        // Add as line or "Kerb" entity
                                        if (options.Toolings.Scribings.UsePointings)
                                        {
                                            // Add start and end ends
                                            for (var i = 0; i < points.Count; i++)
                                            {
                                                // Create Kerb
                                                var p = points[i];
                                                // Each point becomes one KO entity; the first
                                                // carries Start and the last carries Fin, so a
                                                // single-point path gets both flags on the same
                                                // entity.
                                                var ko = new KoEntity(dstv)
                                                {
                                                    Niv = planeBw,
                                                    X = p.X,
                                                    Y = p.Y,
                                                    R = p.R,
                                                    Typ = DstvContourType.UNKNOW,
                                                    Ref = GetScribingRef(scribing, options.Reference, plane),
                                                    Start = i == 0,
                                                    Fin = i == points.Count - 1,
                                                    Block = options.Toolings.Scribings.UseBlockKO ? DstvKoType.KO : DstvKoType.PU
                                                };

                                                // KO entities are appended in path order, which
                                                // keeps the Start and Fin markers bracketing each
                                                // scribing in the collection.
                                                dstv.KoCollection.Add(ko);
                                            }
                                        }
                                        else
                                        {
                                            // Add as "Borung" entities. (Zero Diameter)
                                            for (var i = 0; i < points.Count; i++)
                                            {
                                                // In this mode every path point becomes its own
                                                // marking, so the segments between points are not
                                                // drawn.
                                                var p = points[i];
                                                // A pointing with zero diameter, depth and slot
                                                // sizes marks the position only, without drilling.
                                                var bo = new BoEntity(dstv)
                                                {
                                                    Niv = planeBw,
                                                    X = p.X,
                                                    Y = p.Y,
                                                    Ref = GetScribingRef(scribing, options.Reference, plane),
                                                    Typ = DstvHoleType.POINTING,
                                                    D = 0,
                                                    T = 0,
                                                    Slot = DstvSlotType.UNKNOW,
                                                    B = 0,
                                                    H = 0,
                                                    W = 0
                                                };

                                                dstv.HoleCollection.Add(bo);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // True is returned even when nothing was written, for example with scribings
                // disabled or no toolings present.
                return true;
            }
            catch
            {
            }

            return false;
        }

        #endregion

        #region Internal-Foldings-Methods

        /// <summary>
        /// Writes the Foldings information of the part to the DSTV file.
        /// </summary>
        /// <param name="part">The part from which the folds are taken.</param>
        /// <param name="dstv">The DSTV file to which the folds are written.</param>
        /// <param name="options">The options for export.</param>
        /// <returns>True if the operation was successful; otherwise false.</returns>
        /// <exception cref="ArgumentException">Thrown when one of the parameters does contain an invalid value.</exception>
        internal static bool WriteFolds(Part part, Dstv dstv, DstvExportOptions options)
        {
            if (part == null)
                throw new ArgumentNullException("part");

            if (dstv == null)
                throw new ArgumentNullException("dstv");

            if (options == null)
                throw new ArgumentNullException("options");

            try
            {
                // Get part toolings
                var toolings = part.GetToolings();
                if (toolings != null && toolings.Count > 0)
                {
                    var folds = part.GetToolings().Folds;
                    // A part with toolings but no folds writes nothing and still succeeds.
                    if (folds != null && folds.Count > 0)
                    {
                        // Ok export reference folds in the engraving and bolt lasering file
                        if (options.Toolings.Foldings.Enabled)
                        {
                            // Process all folds
                            foreach (var fold in part.GetToolings().Folds)
                            {
                                // Skip hidden folds
                                if (fold.Status == ToolingStatus.DoNotMachine)
                                    continue;

                                // Get relevant points
                                if (fold.Path3D != null && fold.Path3D.Curves?.Count > 0)
                                {
                                    // The same orientation option as for contours is used,
                                    // although only the two end points of the fold are written.
                                    var points = GetPathPoints(fold, options.Toolings.Contours.ClockwiseOriented, false, false);

                                    // Folds whose path gives anything other than exactly two
                                    // points are skipped silently instead of being approximated.
                                    if (points != null)
                                    {
                                        // Visualize folds only holding a visible segment path
                                        if (points.Count == 2)
                                        {
                                            // Create the entity
                                            var ka = new KaEntity(dstv)
                                            {
                                                X1 = points[0].X,
                                                Y1 = points[0].Y,
                                                X2 = points[1].X,
                                                Y2 = points[1].Y,
                                                Ang = fold.Angle,
                                                R = fold.Radius
                                            };

                                            // Add the entity
                                            dstv.KaCollection.Add(ka);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // True is returned even when no fold line was written.
                return true;
            }
            catch
            {
            }

            // Reached only when an exception was caught during fold export.
            return false;
        }

        #endregion

        #region Internal-Methods

        /// <summary>
        /// Gets the DSTV representative of a profile.
        /// </summary>
        /// <param name="profile">The profile of which to get the DSTV representative.</param>
        /// <returns>The DSTV representative of the specified profile.</returns>
        /// <exception cref="ArgumentException">Thrown when one of the parameters does contain an invalid value.</exception>
        internal static DstvProfil GetDstvProfile(Profile profile)
        {
            if (profile == null)
                throw new ArgumentNullException("profile");

            // The mapping depends only on the section type; the profile dimensions are not used.
            return GetDstvProfile(profile.Type);
        }

        /// <summary>
        /// Gets the DSTV representative of a profile type.
        /// </summary>
        /// <param name="profileType">The type of profile of which to get the DSTV representative.</param>
        /// <returns>The DSTV representative of the specified profile type.</returns>
        internal static DstvProfil GetDstvProfile(SectionType profileType)
        {
            // Section types without their own case, and SO itself, fall back to PRF_SO.
            var profil = DstvProfil.PRF_SO;
            switch (profileType)
            {
                // Plates and all flat bar types share the plate code B.
                case SectionType.Plate:
                case SectionType.B:
                case SectionType.BF:
                case SectionType.FB:
                case SectionType.HB:
                    profil = DstvProfil.PRF_B;
                    break;
                case SectionType.U:
                    profil = DstvProfil.PRF_U;
                    break;
                case SectionType.M:
                    profil = DstvProfil.PRF_M;
                    break;
                case SectionType.C:
                    profil = DstvProfil.PRF_C;
                    break;
                case SectionType.RU:
                    profil = DstvProfil.PRF_RU;
                    break;
                case SectionType.I:
                    profil = DstvProfil.PRF_I;
                    break;
                case SectionType.T:
                    profil = DstvProfil.PRF_T;
                    break;
                case SectionType.RO:
                    profil = DstvProfil.PRF_RO;
                    break;
                case SectionType.L:
                    profil = DstvProfil.PRF_L;
                    break;
                default:
                    profil = DstvProfil.PRF_SO;
                    break;
            }
            return profil;
        }

        /// <summary>
        /// Gets the DSTV profile string of a profile.
        /// </summary>
        /// <param name="profile">The profile of which to get the DSTV profile string.</param>
        /// <returns>The corresponding DSTV profile string.</returns>
        /// <exception cref="ArgumentException">Thrown when one of the parameters does contain an invalid value.</exception>
        internal static string GetDstvProfileString(Profile profile)
        {
            if (profile == null)
                throw new ArgumentNullException("profile");

            // The profile string is derived from the DSTV code character, not from the section
            // name.
            var profil = GetDstvProfile(profile.Type);
            var profileString = "";

            switch (profil)
            {
                case DstvProfil.PRF_RO:
                    // Round tubes get the code character with a leading dash.
                    profileString = "-" + Convert.ToString(Convert.ToChar(profil)).Trim();
                    break;
                case DstvProfil.PRF_RU:
                    // RU and SO produce an empty string, so callers must accept an empty profile
                    // string.
                    profileString = "";
                    break;
                case DstvProfil.PRF_SO:
                    profileString = "";
                    break;
                default:
                    // The enum value is treated as a character code and trimmed, so the string is
                    // the bare code letter without padding.
                    profileString = Convert.ToString(Convert.ToChar(profil)).Trim();
                    break;
            }
            return profileString;
        }

        /// <summary>
        /// Gets the face of a part from the perspective of DSTV.
        /// </summary>
        /// <param name="plane">The plane to get.</param>
        /// <returns>The corresponding DSTV plane.</returns>
        internal static DstvNiv GetDstvFace(PartPlane plane)
        {
            // Only the four web and flange planes map to a DSTV face; any other plane gives
            // UNKNOW.
            var niv = DstvNiv.UNKNOW;
            switch (plane)
            {
                case PartPlane.FrontWeb:
                    niv = DstvNiv.WEB;
                    break;
                case PartPlane.BackWeb:
                    niv = DstvNiv.BACK_WEB;
                    break;
                case PartPlane.TopFlange:
                    niv = DstvNiv.TOP_FLANGE;
                    break;
                case PartPlane.BottomFlange:
                    niv = DstvNiv.BOTTOM_FLANGE;
                    break;
                default:
                    niv = DstvNiv.UNKNOW;
                    break;
            }
            return niv;
        }

        #endregion
    }
}
