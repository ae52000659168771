/*
 * Bridges the application's own geometry types and the devDept Eyeshot library, and sets up
 * Eyeshot's 3D Design control. Build3DEnvironment first calls UnlockLicense, which picks a key
 * from the loaded Eyeshot assembly version through LicenseKeyCode and caches its outcome in two
 * static flags. It then creates and configures a Design, including its default text font through
 * SetViewportFont. Is3DEnvironmentAvailable reuses Build3DEnvironment to probe for a working
 * renderer and disposes the control afterwards. The remaining methods copy points, vectors,
 * segments and planes field by field between the two type families, and ToAnalyticSurf hands a
 * surface to a per-type converter chosen by its SurfaceType tag.
 */
using System;
using System.Reflection;
using devDept;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Geometry;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using Point2D = devDept.Geometry.Point2D;
using Point3D = devDept.Geometry.Point3D;
using Point4D = devDept.Geometry.Point4D;
using Segment2D = devDept.Geometry.Segment2D;
using Segment3D = devDept.Geometry.Segment3D;
using Vector2D = devDept.Geometry.Vector2D;
using Vector3D = devDept.Geometry.Vector3D;
using Plane = devDept.Geometry.Plane;


namespace ValvoNia.Cad.Graphics
{
    public static partial class EyeshotHelper
    {
        /// <summary>
        /// Create the Eyeshot 3D environment.
        /// </summary>
        public static Design Build3DEnvironment()
        {
            // Declared outside the try so the catch block can dispose a control that was
            // constructed but failed later in setup.
            Design design = null;
            try
            {
                // The license is unlocked before the Design is constructed. Its boolean result is
                // ignored, so construction goes ahead even when unlocking reported false.
                UnlockLicense();
                design = new Design();
                // The font is applied before CreateControl, while only the text style table is
                // touched.
                design.SetViewportFont();
                design.MultiTouch.Enabled = false;
                // Hardware acceleration is requested but not forced, so creation is not made to
                // fail on machines without it.
                design.AskForHardwareAcceleration = true;
                design.ForceHardwareAcceleration = false;
                // Creating the control here lets callers such as Is3DEnvironmentAvailable query
                // its Handle and RendererVersion right after this method returns.
                design.CreateControl();
            }
            catch (Exception ex)
            {
                // Any failure is logged and swallowed, and the method returns null, so every
                // caller has to null-check the result.
                Log.WriteLog(ex, string.Empty, string.Empty, false);
                if (design != null)
                {
                    design.Dispose();
                    design = null;
                }
            }
            return design;
        }

        /// <summary>
        /// Key of the text style that SetViewportFont looks up in the Design's TextStyles
        /// collection.
        /// </summary>
        public const string DefaultFontParameterName = "Default";
        public const string FixedWidthFontName = "SP-Monospaced";
        public const string TahomaFontName = "Tahoma";

        /// <summary>
        /// If the SP-Mono font is installed, sets up the Eyeshot 3D environment to use that font.
        /// </summary>
        public static void SetViewportFont(this Design environment3D)
        {
            // A null environment is a silent no-op rather than an exception.
            if (environment3D != null)
            {
                try
                {
                    // Only an existing style with this key is changed; if it is absent, a warning
                    // is logged and no style is added or altered.
                    if (environment3D.TextStyles.Contains(DefaultFontParameterName))
                    {
                        // When Param.MarkingProportionalFont is true the proportional Tahoma
                        // family is chosen, otherwise the fixed-width family.
                        string ourFontName = Param.MarkingProportionalFont ? TahomaFontName : FixedWidthFontName;
                        // If the chosen font is not installed, the style keeps whatever family it
                        // already had and only a warning is logged.
                        if (FontHelper.IsFontInstalled(ourFontName))
                            (environment3D.TextStyles[DefaultFontParameterName]).FontFamilyName = ourFontName;
                        else
                            Log.WriteLog(LogEventType.Warning, string.Format("{0} font is not installed, using default viewport font {1}",
                                Param.MarkingProportionalFont ? TahomaFontName : FixedWidthFontName, ourFontName), string.Empty, string.Empty);
                    }
                    else
                        Log.WriteLog(LogEventType.Warning, "DEV ALERT: Viewport default font was already set!", string.Empty, string.Empty);
                }
                catch (Exception ex)
                {
                    // Exceptions from the style lookup or font check are logged and not rethrown,
                    // so a font problem never stops Build3DEnvironment.
                    Log.WriteLog(ex, string.Empty, string.Empty, false);
                }
            }
        }

        /// <summary>
        /// Returns true if this computer is capable of the 3D environment animation
        /// </summary>
        public static bool Is3DEnvironmentAvailable()
        {
            bool retVal = false;
            try
            {
                // A full Design control is built on every call just to probe the machine, so this
                // is costly and should not sit in a hot path.
                Design design = Build3DEnvironment();
                try
                {
                    // The machine counts as capable only when the control exists, has a non-zero
                    // window handle and reports a renderer version with major number 1 or higher.
                    if (design != null && design.Handle != IntPtr.Zero && design.RendererVersion != null)
                        retVal = (design.RendererVersion.Major >= 1);
                }
                finally
                {
                    // The probe control is disposed in the finally block, whether the check
                    // succeeds or throws.
                    design?.Dispose();
                }
                return retVal;
            }
            catch (Exception ex)
            {
                // Any exception, including one from Dispose, leaves the result false.
                Log.WriteLog(ex, string.Empty, string.Empty, false);
            }
            return retVal;
        }

        /// <summary>
        /// Static state shared by every caller: mIsLicenseUnlocked holds the last outcome, and once
        /// mLicenseFailed is true, UnlockLicense returns that cached outcome without calling Unlock
        /// again.
        /// </summary>
        private static bool mIsLicenseUnlocked = false;
        private static bool mLicenseFailed = false;

        public static bool UnlockLicense()
        {
            bool retVal = false;
            // Despite its name, mLicenseFailed is set on both accepting paths and on an exception,
            // so those outcomes are final for the process. When Unlock completes but the license
            // is not accepted, it stays false and the next call tries again.
            if (mLicenseFailed)
                return mIsLicenseUnlocked;
            try
            {
                // Reset before the attempt so that an exception or a rejected license leaves the
                // result false.
                mIsLicenseUnlocked = false;
                Log.WriteLog(LogEventType.Information, "Unlocking Eyeshot License key", "EyeshotHelper.UnlockLicense", string.Empty);
                // The key passed in depends on the Eyeshot version found at run time by
                // LicenseKeyCode.
                LicenseManager.Unlock(LicenseKeyCode());
                // Each license property is logged with null replaced by an empty string, so
                // missing values do not break the log call.
                Log.WriteLog(LogEventType.Information, "License Organization", "EyeshotHelper.UnlockLicense", LicenseManager.Organization ?? string.Empty);
                Log.WriteLog(LogEventType.Information, "License Username", "EyeshotHelper.UnlockLicense", LicenseManager.Username ?? string.Empty);
                Log.WriteLog(LogEventType.Information, "License Build", "EyeshotHelper.UnlockLicense", LicenseManager.Build ?? string.Empty);
                Log.WriteLog(LogEventType.Information, "License Copyright", "EyeshotHelper.UnlockLicense", LicenseManager.Copyright ?? string.Empty);
                Log.WriteLog(LogEventType.Information, "License ErrorMessage", "EyeshotHelper.UnlockLicense", LicenseManager.ErrorMessage ?? string.Empty);
                if (string.IsNullOrEmpty(LicenseManager.ErrorMessage))
                {
                    if (!string.IsNullOrEmpty(LicenseManager.Organization))
                    {
                        // The organization is compared after uppercasing and removing all spaces,
                        // so case and spacing differences do not matter. It is accepted when it
                        // equals one fixed name exactly or starts with one fixed prefix.
                        if (LicenseManager.Organization.ToUpper().Replace(" ", "") == "BELBERIA"
                            || LicenseManager.Organization.ToUpper().Replace(" ", "").StartsWith("TORVOTROINTERNATIONAL"))
                        {
                            Log.WriteLog(LogEventType.Information, "License for org BELBERIA is valid, verifying registration", "EyeshotHelper.UnlockLicense", string.Empty);
                            mIsLicenseUnlocked = true;
                            mLicenseFailed = true;
                            retVal = mIsLicenseUnlocked;
                            return retVal;
                        }
                    }
                }
                // Second accepting case: no error message and no organization at all. A non-empty
                // organization that matches neither test falls through and returns false.
                if (string.IsNullOrEmpty(LicenseManager.ErrorMessage))
                {
                    if (string.IsNullOrEmpty(LicenseManager.Organization))
                    {
                        Log.WriteLog(LogEventType.Information, "License ErrorMessage indicates ", "EyeshotHelper.UnlockLicense", string.Empty);
                        mIsLicenseUnlocked = true;
                        mLicenseFailed = true;
                        retVal = mIsLicenseUnlocked;
                        return retVal;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, string.Empty, string.Empty, false);
                // An exception marks the attempt as done, so later calls return false without
                // retrying Unlock.
                mLicenseFailed = true;
            }
            // Reached when the error message is non-empty, the organization is unmatched, or an
            // exception occurred; in each case mIsLicenseUnlocked is still false from the reset.
            return mIsLicenseUnlocked;
        }



        private static string LicenseKeyCode()
        {
            // Only assemblies already loaded into the current AppDomain are scanned. The first one
            // whose simple name starts with devDept.Eyeshot supplies the version, so the
            // enumeration order decides if several match.
            Assembly[] assembliesUsed = AppDomain.CurrentDomain.GetAssemblies();
            AssemblyName assemblyNameEyeshot;
            string eyeshotVersion = string.Empty;

            for (int it = 0; it < assembliesUsed.Length; it++)
            {
                assemblyNameEyeshot = assembliesUsed[it].GetName();
                if (!assemblyNameEyeshot.Name.StartsWith("devDept.Eyeshot"))
                    continue;
                eyeshotVersion = assemblyNameEyeshot.Version.ToString();
                break;
            }

            string code = string.Empty;
            // With no matching assembly, eyeshotVersion stays empty and the method returns an
            // empty code.
            if (eyeshotVersion != null && !string.IsNullOrEmpty(eyeshotVersion))
            {
                string[] version = eyeshotVersion.Split('.');
                if (version != null && version.Length > 1)
                {
                    if (version[0] != null && version[1] != null)
                    {
                        string simpleVersionString = version[0] + "." + version[1];
                        Log.WriteLog(LogEventType.Information, "SimpleVersionString is " + simpleVersionString, "EyeshotHelper.keyCode");

                        if (simpleVersionString != null)
                        {
                            // The string's length picks the branch, one character narrows it, and
                            // an exact string comparison selects the code. Any version not listed
                            // leaves the code empty.
                            switch (simpleVersionString.Length)
                            {
                                // Length 3 means a single-digit major, so the first character is
                                // switched on; for example "4.8" enters case '4' and matches the
                                // second test.
                                case 3:
                                    switch (simpleVersionString[0])
                                    {
                                        case '4':
                                            if (simpleVersionString == "4.9")
                                                code = "seLb5n9wqGymfSbLEa6v0T8IYTa9Zf1Or5t5vQc9xGRN";
                                            else if (simpleVersionString == "4.8")
                                                code = "wlHUUM2wqGymfSbLEa6v0YQDzTeo6vaFjAwdjMDc1V2";
                                            break;
                                        case '5':
                                            if (simpleVersionString == "5.1")
                                                code = "HwnO6xvwqGymfSbLEa6v03sXMGG3L6Q7o7l5v2AJT067";
                                            break;
                                        case '6':
                                            if (simpleVersionString == "6.9")
                                                code = "HJgJzu7wqGymfSbLEa6v0btW8SCOEY3dR68aprj8ZPgq";
                                            break;
                                        case '7':
                                            if (simpleVersionString == "7.9")
                                                code = "THQN9VUwqGymfSbLEa6v0Wx87ePEA9xKyg8OdWi1lWEz";
                                            break;
                                        case '8':
                                            if (simpleVersionString == "8.1")
                                                code = "NO4zOok8SyKEkT3hr1QnzuktKAdpyC51BpvWUnrB1m0";
                                            break;
                                    }
                                    break;
                                // Length 4 means a two-digit major, so the second character is
                                // switched on; for example "11.1" enters case '1' and then matches
                                // exactly.
                                case 4:
                                    switch (simpleVersionString[1])
                                    {
                                        case '0':
                                            if (simpleVersionString == "10.1")
                                                code = "3B2lJJtwqGymfSbLEa6v0Xj21MpEBtRHLcGfM3vp4exq";
                                            break;
                                        case '1':
                                            if (simpleVersionString == "11.1")
                                                code = "uy69CCtwqGymfSbLEa6v03DXDDC73d4E9gtw5KQpvRX3";
                                            break;
                                        case '2':
                                            if (simpleVersionString == "12.1")
                                                code = "yhVBpQswqGymfSbLEa6v0V9N3RSP7FLEKKizPHBCaPr6";
                                            break;
                                    }
                                    break;
                                case 6:
                                    switch (simpleVersionString[3])
                                    {
                                        case '0':
                                            if (simpleVersionString == "18.1630" || simpleVersionString == "18.1830")
                                                code = "r5BBmeswqGymfSbLEa6v0RP6VQYYBfMSmgn15K1Bx7y9";
                                            break;
                                        case '1':
                                            if (simpleVersionString == "18.1531" || simpleVersionString == "18.1731" || simpleVersionString == "18.1331")
                                                code = "0t7yDMwwqGymfSbLEa6v0RM1XBGYJ2cY265SZPK6rNT3";
                                            break;
                                        case '2':
                                            if (simpleVersionString == "18.1232" || simpleVersionString == "18.1132" || simpleVersionString == "18.1432")
                                                code = "pzhUWCfwqGymfSbLEa6v08spNpYOD27ufEsBpqP1yPuc";
                                            break;
                                        case '3':
                                            if (simpleVersionString == "18.1033" || simpleVersionString == "18.1633" || simpleVersionString == "18.1733")
                                                code = "sIKEt3LwqGymfSbLEa6v0Yt6GRKZD23RQCncLcV4QBwo";
                                            break;
                                    }
                                    break;
                            }
                        }
                    }
                }
            }

            return code;
        }

        /// <summary>
        /// Each conversion below throws ArgumentNullException for a null input and otherwise copies
        /// the coordinates into a new instance, with no rounding or tolerance applied.
        /// </summary>
        public static Point2D ToPoint2D(this Geometry.Geometry2D.Point2D point2D)
        {
            if (point2D == null)
                throw new ArgumentNullException("point2D");
            return new Point2D(point2D.X, point2D.Y);
        }

        /// <summary>
        /// Reverse of ToPoint2D, producing the application's own point type from an Eyeshot point.
        /// </summary>
        public static Geometry.Geometry2D.Point2D FromPoint2D(this Point2D point2D)
        {
            if (point2D == null)
                throw new ArgumentNullException("point2D");
            return new Geometry.Geometry2D.Point2D(point2D.X, point2D.Y);
        }

        public static Point3D ToPoint3D(this Geometry.Geometry3D.Point3D point3D)
        {
            if (point3D == null)
                throw new ArgumentNullException("point3D");
            return new Point3D(point3D.X, point3D.Y, point3D.Z);
        }

        public static Geometry.Geometry3D.Point3D FromPoint3D(this Point3D point3D)
        {
            if (point3D == null)
                throw new ArgumentNullException("point3D");
            return new Geometry.Geometry3D.Point3D(point3D.X, point3D.Y, point3D.Z);
        }

        public static Point4D ToPoint4D(this Geometry.Geometry3D.Point4D point4D)
        {
            if (point4D == null)
                throw new ArgumentNullException("point4D");
            return new Point4D(point4D.X, point4D.Y, point4D.Z, point4D.W);
        }

        public static Geometry.Geometry3D.Point4D FromPoint4D(this Point4D point4D)
        {
            if (point4D == null)
                throw new ArgumentNullException("point4D");
            return new Geometry.Geometry3D.Point4D(point4D.X, point4D.Y, point4D.Z, point4D.W);
        }

        public static Vector2D ToVector2D(this Geometry.Geometry2D.Vector2D vector2D)
        {
            if (vector2D == null)
                throw new ArgumentNullException("vector2D");
            return new Vector2D(vector2D.X, vector2D.Y);
        }

        public static Geometry.Geometry2D.Vector2D FromVector2D(this Vector2D vector2D)
        {
            if (vector2D == null)
                throw new ArgumentNullException("vector2D");
            return new Geometry.Geometry2D.Vector2D(vector2D.X, vector2D.Y);
        }

        public static Vector3D ToVector3D(this Geometry.Geometry3D.Vector3D vector3D)
        {
            if (vector3D == null)
                throw new ArgumentNullException("vector3D");
            return new Vector3D(vector3D.X, vector3D.Y, vector3D.Z);
        }

        public static Geometry.Geometry3D.Vector3D FromVector3D(this Vector3D vector3D)
        {
            if (vector3D == null)
                throw new ArgumentNullException("vector3D");
            return new Geometry.Geometry3D.Vector3D(vector3D.X, vector3D.Y, vector3D.Z);
        }

        public static Segment2D ToSegment2D(this Geometry.Geometry2D.Segment2D segment2D)
        {
            if (segment2D == null)
                throw new ArgumentNullException("segment2D");
            // The endpoints go through ToPoint2D, so a null start or end point also raises
            // ArgumentNullException, naming point2D rather than the segment.
            return new Segment2D(EyeshotHelper.ToPoint2D(segment2D.StartPoint), EyeshotHelper.ToPoint2D(segment2D.EndPoint));
        }

        public static Geometry.Geometry2D.Segment2D FromSegment2D(this Segment2D segment2D)
        {
            // Casting to object makes this a plain reference test, even if the Eyeshot segment
            // type defines its own == operator.
            if ((object)segment2D == null)
                throw new ArgumentNullException("segment2D");
            // P0 maps to the start point and P1 to the end point, mirroring ToSegment2D.
            return new Geometry.Geometry2D.Segment2D(EyeshotHelper.FromPoint2D(segment2D.P0), EyeshotHelper.FromPoint2D(segment2D.P1));
        }

        public static Segment3D ToSegment3D(this Geometry.Geometry3D.Segment3D segment3D)
        {
            if (segment3D == null)
                throw new ArgumentNullException("segment3D");
            return new Segment3D(EyeshotHelper.ToPoint3D(segment3D.StartPoint), EyeshotHelper.ToPoint3D(segment3D.EndPoint));
        }

        public static Geometry.Geometry3D.Segment3D FromSegment3D(this Segment3D segment3D)
        {
            // Same reference-only null test as FromSegment2D, for the 3D segment type.
            if ((object)segment3D == null)
                throw new ArgumentNullException("segment3D");
            return new Geometry.Geometry3D.Segment3D(EyeshotHelper.FromPoint3D(segment3D.P0), EyeshotHelper.FromPoint3D(segment3D.P1));
        }

        public static Plane ToPlane(this Geometry.Geometry3D.PlanarSurface planarSurface)
        {
            if (planarSurface == null)
                throw new ArgumentNullException("planarSurface");
            // A surface without a coordinate system is rejected with ArgumentException, because
            // its axes are read below.
            if (planarSurface.CS == null)
                throw new ArgumentException("planarSurface");

            // When either axis is zero or the two axes are equal within 0.0001, they cannot span a
            // plane, so the plane is built from the point and the surface normal; otherwise it is
            // built from the point and both axes.
            return (planarSurface.CS.AxisX.IsZero || planarSurface.CS.AxisY.IsZero || planarSurface.CS.AxisX.Equals(planarSurface.CS.AxisY, 0.0001))
                ? new Plane(EyeshotHelper.ToPoint3D(planarSurface.Point), EyeshotHelper.ToVector3D(planarSurface.Normal))
                : new Plane(EyeshotHelper.ToPoint3D(planarSurface.Point), EyeshotHelper.ToVector3D(planarSurface.CS.AxisX), EyeshotHelper.ToVector3D(planarSurface.CS.AxisY));
        }

        public static Geometry.Geometry3D.PlanarSurface FromPlane(this Plane plane)
        {
            if (plane == null)
                throw new ArgumentNullException("plane");
            // The same degenerate-axis choice, made from the Eyeshot side: here the axes are
            // compared with ==, and AxisZ serves as the normal.
            return (plane.AxisX.IsZero || plane.AxisY.IsZero || plane.AxisX == plane.AxisY)
                ? new Geometry.Geometry3D.PlanarSurface(EyeshotHelper.FromPoint3D(plane.Origin), EyeshotHelper.FromVector3D(plane.AxisZ))
                : new Geometry.Geometry3D.PlanarSurface(EyeshotHelper.FromPoint3D(plane.Origin), EyeshotHelper.FromVector3D(plane.AxisX), EyeshotHelper.FromVector3D(plane.AxisY));
        }

        /// <summary>
        /// Not an extension method, so it is called as EyeshotHelper.ToAnalyticSurf(surface).
        /// </summary>
        public static AnalyticSurf ToAnalyticSurf(Geometry.Geometry3D.ISurface3D iSurface3D)
        {
            if (iSurface3D == null)
                throw new ArgumentNullException("iSurface3D");
            // Each case casts to the concrete type that matches the tag, so a surface whose
            // SurfaceType disagrees with its runtime type throws InvalidCastException.
            switch (iSurface3D.SurfaceType)
            {
                case SurfaceType.Planar:
                    return EyeshotHelper.ToPlanarSurf((PlanarSurface)iSurface3D);
                case SurfaceType.Cylindrical:
                    return EyeshotHelper.ToCylindricalSurf((CylindricalSurface)iSurface3D);
                case SurfaceType.Conical:
                    return EyeshotHelper.ToConicalSurf((ConicalSurface)iSurface3D);
                case SurfaceType.Dorledoral:
                    return EyeshotHelper.ToDorledoralSurf((DorledoralSurface)iSurface3D);
                case SurfaceType.Tabulated:
                    return EyeshotHelper.ToTabulatedSurf((TabulatedSurface)iSurface3D);
                case SurfaceType.Nurbs:
                    return EyeshotHelper.ToNurbsSurf((NurbsSurface)iSurface3D);
                case SurfaceType.Toroidal:
                    return EyeshotHelper.ToToroidalSurf((ToroidalSurface)iSurface3D);
                case SurfaceType.Revolved:
                    return EyeshotHelper.ToRevolvedSurf((RevolvedSurface)iSurface3D);
                default:
                    // Surface kinds not listed above yield null rather than an exception, so
                    // callers must check the result.
                    return (AnalyticSurf)null;
            }
        }
    }
}
