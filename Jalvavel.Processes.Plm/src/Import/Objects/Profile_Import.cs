/*
 * Holds the fields of one imported profile and carries them from a source into a Profile_Row.
 * SetWithCam fills them from a CCam's shape and header, and SetWithCam3D fills them from a 3D
 * Profile converted to a CamShape. SetInRow then copies whatever is present, so without a prior
 * Set call it writes zero dimensions, a null geometry and image, and an empty description. The
 * explicit IProfileDim members expose the same backing fields under dimension names. Equality
 * depends on PRF_NAM alone.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base.Profile;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Metadata;
using Jalvavel.Processes.Api.Model.Link;
using NormeLin.Base.Profile;
using ValvoNia.Cad.Cam3D.BaseData;

namespace Jalvavel.Processes.Plm.Import.Objects
{
    /// <summary>
    /// Représente une profil envoyer par le Gestionnaire PLM.
    /// </summary>
    public class Profile_Import : BaseClass_Import, IEquatable<Profile_Import>, IProfileDim
    {
        #region Attribute

        /// <summary>
        /// Starts empty rather than null, as does _PRF_DES; the constructor replaces it with the
        /// given name, which may itself be null.
        /// </summary>
        private string _PRF_NAM = string.Empty;

        private Profile_Category _PRF_CAT;
        private double _PRF_H;
        private double _PRF_B;
        private double _PRF_C;
        private double _PRF_A;
        private double _PRF_E;
        private double _PRF_R;
        private double _PRF_H1;
        private double _PRF_B1;
        private double _PRF_C1;
        private double _PRF_A1;
        private double _PRF_E1;
        private double _PRF_R1;
        private double _PRF_R2;
        private double _PRF_EX;
        private double _PRF_EY;
        private double _PRF_TR;
        private double _PRF_TR1;
        private double _PRF_PRC;
        private double _PRF_PRC1;
        /// <summary>
        /// Geometry and image bytes stay null until a Set method assigns them, and SetInRow hands
        /// them to the row without any check.
        /// </summary>
        private byte[] _PRF_GEO;
        private byte[] _PRF_IMG;
        private string _PRF_DES = string.Empty;
        private Unite _PRF_UNI;
        /// <summary>
        /// Only SetWithCam fills the surface; SetWithCam3D leaves it as it was.
        /// </summary>
        private double _PRF_SRF;

        #endregion Attribute

        #region Constructor

        /// <summary>
        /// Only the name is set here; every dimension stays at 0 until SetWithCam or SetWithCam3D
        /// runs.
        /// </summary>
        public Profile_Import(string prfNam) : base(null)
        {
            PRF_NAM = prfNam;
        }

        #endregion Constructor

        #region Property

        public string PRF_NAM
        {
            get { return _PRF_NAM; }
            set { _PRF_NAM = value; }
        }

        public Profile_Category PRF_CAT
        {
            get { return _PRF_CAT; }
            set { _PRF_CAT = value; }
        }

        public double PRF_H
        {
            get { return _PRF_H; }
            set { _PRF_H = value; }
        }

        public double PRF_B
        {
            get { return _PRF_B; }
            set { _PRF_B = value; }
        }

        public double PRF_C
        {
            get { return _PRF_C; }
            set { _PRF_C = value; }
        }

        public double PRF_A
        {
            get { return _PRF_A; }
            set { _PRF_A = value; }
        }

        public double PRF_E
        {
            get { return _PRF_E; }
            set { _PRF_E = value; }
        }

        public double PRF_R
        {
            get { return _PRF_R; }
            set { _PRF_R = value; }
        }

        public double PRF_H1
        {
            get { return _PRF_H1; }
            set { _PRF_H1 = value; }
        }

        public double PRF_B1
        {
            get { return _PRF_B1; }
            set { _PRF_B1 = value; }
        }

        public double PRF_C1
        {
            get { return _PRF_C1; }
            set { _PRF_C1 = value; }
        }

        public double PRF_A1
        {
            get { return _PRF_A1; }
            set { _PRF_A1 = value; }
        }

        public double PRF_E1
        {
            get { return _PRF_E1; }
            set { _PRF_E1 = value; }
        }

        public double PRF_R1
        {
            get { return _PRF_R1; }
            set { _PRF_R1 = value; }
        }

        public double PRF_R2
        {
            get { return _PRF_R2; }
            set { _PRF_R2 = value; }
        }

        public double PRF_EX
        {
            get { return _PRF_EX; }
            set { _PRF_EX = value; }
        }

        public double PRF_EY
        {
            get { return _PRF_EY; }
            set { _PRF_EY = value; }
        }

        public double PRF_TR
        {
            get { return _PRF_TR; }
            set { _PRF_TR = value; }
        }

        public double PRF_TR1
        {
            get { return _PRF_TR1; }
            set { _PRF_TR1 = value; }
        }

        public double PRF_PRC
        {
            get { return _PRF_PRC; }
            set { _PRF_PRC = value; }
        }

        public double PRF_PRC1
        {
            get { return _PRF_PRC1; }
            set { _PRF_PRC1 = value; }
        }

        public byte[] PRF_GEO
        {
            get { return _PRF_GEO; }
            set { _PRF_GEO = value; }
        }

        public byte[] PRF_IMG
        {
            get { return _PRF_IMG; }
            set { _PRF_IMG = value; }
        }

        public string PRF_DES
        {
            get { return _PRF_DES; }
            set { _PRF_DES = value; }
        }

        public Unite PRF_UNI
        {
            get { return _PRF_UNI; }
            set { _PRF_UNI = value; }
        }

        public double PRF_SRF
        {
            get { return _PRF_SRF; }
            set { _PRF_SRF = value; }
        }

        #endregion Property

        #region Methods

        /// <summary>
        /// Takes every dimension, the geometry and the image from cam.Shape, and takes the
        /// description and surface from the header through ReadHead. The unit comes from the header
        /// when the header has one. cam must not be null.
        /// </summary>
        public void SetWithCam(CCam cam)
        {
            PRF_CAT = cam.Shape.Category;
            // A category whose code is blank is replaced by CustomProfile, so the
            // row never receives a blank category.
            if (((char) PRF_CAT).ToString().Trim().Length == 0)
                PRF_CAT = Profile_Category.CustomProfile;

            // The description is computed and applied to cam.Shape before any dimension is read,
            // so the values copied below are those left after UpdateProfile.
            ProfileDescription profileDescription = ProfileHelper.GetProfileDescription(cam.Shape);
            ProfileHelper.UpdateProfile(cam.Shape, profileDescription);

            PRF_TR = cam.Shape.Tr;
            PRF_R1 = cam.Shape.R1;
            PRF_E1 = cam.Shape.E1;
            PRF_C = cam.Shape.C;
            PRF_R = cam.Shape.R;
            PRF_PRC = cam.Shape.Prc;
            PRF_GEO = cam.Shape.Geo;
            PRF_H = cam.Shape.H;
            PRF_IMG = cam.Shape.Img;
            PRF_B1 = cam.Shape.B1;
            PRF_EY = cam.Shape.Ey;
            PRF_TR1 = cam.Shape.Tr1;
            PRF_A1 = cam.Shape.A1;
            PRF_DES = cam.ReadHead(CCam.iProfileDescription, 30);
            PRF_E = cam.Shape.E;
            PRF_B = cam.Shape.B;
            PRF_C1 = cam.Shape.C1;
            PRF_A = cam.Shape.A;
            PRF_R2 = cam.Shape.R2;
            PRF_EX = cam.Shape.Ex;
            PRF_H1 = cam.Shape.H1;

            // A non-empty measuring-system header wins over the shape's unit: its text is
            // converted to a small integer and then to a Unite. Only an empty header falls back to
            // cam.Shape.Unit.
            if (cam.ReadHead(CCam.iMeasuringSystem) != "")
                PRF_UNI = ValvoNia.Base.Tools.ConversionFunctions.StringToTinyint(
                    cam.ReadHead(CCam.iMeasuringSystem)).ToEnumType<Unite>();
            else
                PRF_UNI = cam.Shape.Unit;

            // The surface always comes from the header text, converted by StringToDouble, even
            // when the unit came from the shape.
            PRF_SRF = ValvoNia.Base.Tools.ConversionFunctions.StringToDouble(
                cam.ReadHead(CCam.iProfileSurface));
            PRF_PRC1 = cam.Shape.Prc1;
        }

        /// <summary>
        /// Fills the same fields as SetWithCam, except PRF_SRF, and then links the profile's
        /// metadata to this object. The category is copied as the shape gives it, without the blank
        /// check that SetWithCam applies.
        /// </summary>
        public void SetWithCam3D(Profile profile, LinkImportUnitMode unitMode = LinkImportUnitMode.FileUnit)
        {
            // All dimensions, the geometry, the image and the category are read from this
            // converted shape; only the description comes from profile directly.
            CamShape shape = CamConverter.GetCamShape(profile);

            PRF_H = shape.H;
            PRF_B = shape.B;
            PRF_C = shape.C;
            PRF_A = shape.A;
            PRF_E = shape.E;
            PRF_R = shape.R;
            PRF_H1 = shape.H1;
            PRF_B1 = shape.B1;
            PRF_C1 = shape.C1;
            PRF_A1 = shape.A1;
            PRF_E1 = shape.E1;
            PRF_R1 = shape.R1;
            PRF_R2 = shape.R2;
            PRF_EX = shape.Ex;
            PRF_EY = shape.Ey;
            PRF_TR = shape.Tr;
            PRF_TR1 = shape.Tr1;
            PRF_PRC = shape.Prc;
            PRF_PRC1 = shape.Prc1;
            PRF_GEO = shape.Geo;
            PRF_IMG = shape.Img;
            PRF_DES = profile.Description.FormatStringName(30, false);
            PRF_CAT = shape.Category;
            // The global default-unit switch takes precedence over unitMode. Otherwise Imperial
            // and Metric force that unit and FileUnit keeps the shape's own. Example: with
            // UniteDefaut false and unitMode Metric, a shape in Imperial is stored as Metric. Any
            // other mode throws InvalidOperationException before PRF_UNI is written, but after the
            // dimensions above are already set.
            Unite unit;
            if (ValvoNia.Base.Param.UniteDefaut)
                unit = ValvoNia.Base.Param.Unite;
            else if (unitMode == LinkImportUnitMode.Imperial)
                unit = Unite.Imperial;
            else if (unitMode == LinkImportUnitMode.Metric)
                unit = Unite.Metric;
            else if (unitMode == LinkImportUnitMode.FileUnit)
                unit = shape.Unit;
            else throw new InvalidOperationException("Unhandled LinkImportUnitMode.");
            PRF_UNI = unit;

            // A null list skips metadata linking entirely, just as an empty list does.
            List<MetadataItem> list = profile.GetMetadata();
            if (list != null)
                foreach (MetadataItem current in list)
                {
                    // Only the four value types below are linked; items of any other type are
                    // silently dropped. The first argument is true only for Add items.
                    switch (current.ValueType)
                    {
                        case MetadataValueType.DateTime:
                            this.LinkMeta<DateTime?>(current.AddOrMerge == MetadataHandlingMode.Add,
                                current.MetaCodeName, current.DateTimeValue, string.Empty);
                            break;
                        case MetadataValueType.Numeric:
                            this.LinkMeta<double?>(current.AddOrMerge == MetadataHandlingMode.Add,
                                current.MetaCodeName, current.NumericValue, string.Empty);
                            break;
                        // Xml and String values both pass StringValue as a string, so they
                        // differ only in their declared type.
                        case MetadataValueType.Xml:
                            this.LinkMeta<string>(current.AddOrMerge == MetadataHandlingMode.Add,
                                current.MetaCodeName, current.StringValue, string.Empty);
                            break;
                        case MetadataValueType.String:
                            this.LinkMeta<string>(current.AddOrMerge == MetadataHandlingMode.Add,
                                current.MetaCodeName, current.StringValue, string.Empty);
                            break;
                    }
                }
        }

        /// <summary>
        /// Writes the name, the category as its char code, each dimension, the description, the
        /// unit, the surface, the geometry and the image into profileRow. A null profileRow throws
        /// ArgumentNullException with a translated message before any field is written.
        /// </summary>
        public void SetInRow(Profile_Row profileRow)
        {
            if (profileRow == null)
                throw new ArgumentNullException(ValvoNia.Base.Translate.A(108510));

            profileRow.PRF_NAM = PRF_NAM;
            // The enum is stored by its char value, the same value SetWithCam inspects for its
            // blank check.
            profileRow.PRF_CAT = (char) PRF_CAT;
            // Only dimensions whose value comes back boxed as a double are copied; any other
            // value, including null, leaves that dimension of the row untouched.
            foreach (ProfileDimDescription dim in this.GetDimList())
            {
                if (this.GetValue(dim.Dim) is double)
                {
                    profileRow.SetValue(dim.Dim, (double) this.GetValue(dim.Dim));
                }
            }

            profileRow.PRF_DES = PRF_DES;
            // A unit of -1 is written as Metric. Every other value, including the enum's zero
            // value when no Set method ran, is copied as it is.
            if (PRF_UNI == (Unite) (-1))
                profileRow.PRF_UNI = Unite.Metric;
            else
                profileRow.PRF_UNI = PRF_UNI;

            profileRow.PRF_SRF = PRF_SRF;
            profileRow.PRF_GEO = PRF_GEO;
            profileRow.PRF_IMG = PRF_IMG;
        }

        #endregion Methods

        #region IProfileDim membres

        /// <summary>
        /// These explicit members are reachable only through an IProfileDim reference and share the
        /// backing fields of the PRF_ properties, so a value written through either path is seen
        /// through both.
        /// </summary>
        Profile_Category IProfileDim.Category
        {
            get { return PRF_CAT; }
            set { PRF_CAT = value; }
        }

        Unite IProfileDim.Unit
        {
            get { return PRF_UNI; }
            set { PRF_UNI = value; }
        }

        double IProfileDim.H
        {
            get { return PRF_H; }
            set { PRF_H = value.ToDouble(); }
        }

        double IProfileDim.B
        {
            get { return PRF_B; }
            set { PRF_B = value.ToDouble(); }
        }

        double IProfileDim.C
        {
            get { return PRF_C; }
            set { PRF_C = value.ToDouble(); }
        }

        double IProfileDim.A
        {
            get { return PRF_A; }
            set { PRF_A = value.ToDouble(); }
        }

        double IProfileDim.E
        {
            get { return PRF_E; }
            set { PRF_E = value.ToDouble(); }
        }

        double IProfileDim.R
        {
            get { return PRF_R; }
            set { PRF_R = value.ToDouble(); }
        }

        double IProfileDim.H1
        {
            get { return PRF_H1; }
            set { PRF_H1 = value.ToDouble(); }
        }

        double IProfileDim.B1
        {
            get { return PRF_B1; }
            set { PRF_B1 = value.ToDouble(); }
        }

        double IProfileDim.C1
        {
            get { return PRF_C1; }
            set { PRF_C1 = value.ToDouble(); }
        }

        double IProfileDim.A1
        {
            get { return PRF_A1; }
            set { PRF_A1 = value.ToDouble(); }
        }

        double IProfileDim.E1
        {
            get { return PRF_E1; }
            set { PRF_E1 = value.ToDouble(); }
        }

        double IProfileDim.R1
        {
            get { return PRF_R1; }
            set { PRF_R1 = value.ToDouble(); }
        }

        double IProfileDim.R2
        {
            get { return PRF_R2; }
            set { PRF_R2 = value.ToDouble(); }
        }

        double IProfileDim.EX
        {
            get { return PRF_EX; }
            set { PRF_EX = value.ToDouble(); }
        }

        double IProfileDim.EY
        {
            get { return PRF_EY; }
            set { PRF_EY = value.ToDouble(); }
        }

        double IProfileDim.TR
        {
            get { return PRF_TR; }
            set { PRF_TR = value.ToDouble(); }
        }

        double IProfileDim.TR1
        {
            get { return PRF_TR1; }
            set { PRF_TR1 = value.ToDouble(); }
        }

        double IProfileDim.PRC
        {
            get { return PRF_PRC; }
            set { PRF_PRC = value.ToDouble(); }
        }

        double IProfileDim.PRC1
        {
            get { return PRF_PRC1; }
            set { PRF_PRC1 = value.ToDouble(); }
        }

        byte[] IProfileDim.GEO
        {
            get { return PRF_GEO; }
            set { PRF_GEO = value; }
        }

        byte[] IProfileDim.IMG
        {
            get { return PRF_IMG; }
            set { PRF_IMG = value; }
        }

        #endregion IProfileDim membres

        #region IEquatable Membres

        /// <summary>
        /// Compares names only, with ordinal, case-sensitive string equality, so two profiles with
        /// different dimensions but the same name are equal. prfimp must not be null.
        /// </summary>
        public bool Equals(Profile_Import prfimp)
        {
            return PRF_NAM == prfimp.PRF_NAM;
        }

        /// <summary>
        /// The hash is taken from the ToString text rather than from PRF_NAM, so equal names share
        /// a hash only when ToString gives equal text for them.
        /// </summary>
        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }

        #endregion IEquatable Membres

        #region Saving Support

        /// <summary>
        /// No method of this class reads or writes these Saving Support properties; they start at
        /// null, 0 and false.
        /// </summary>
        public string ProfileAutoName { get; set; }

        public double ProfileAutoThickness { get; set; }

        public double ProfileAutoValueForY { get; set; }

        public bool NeedCreateProfileAuto { get; set; }

        public bool SwitchToProfileAuto { get; set; }

        #endregion Saving Support
    }
}
