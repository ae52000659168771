using System.Xml.Serialization;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Scribing
{
    /// <summary>
    /// Scribing options for a <see cref="ValvoNia.Cad.Cam3D.BaseData.U_Profile"/>
    /// </summary>
    public sealed class UProfileScribingOptions : BaseProfileScribingOptions
    {
        #region Members
        /// <summary>
        /// Gets the profile.
        /// </summary>
        /// <value>The profile.</value>
        [XmlIgnore]
        public U_Profile Profile
        {
            get
            {
                // Returns null rather than throwing when the stored profile is missing or is not a
                // U_Profile.
                if(profile != null && profile is U_Profile)
                {
                    return (U_Profile)profile;
                }

                return null;
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Default Constructor
        /// </summary>
        public UProfileScribingOptions() : this(0)
        {

        }
        /// <summary>
        /// Constructors
        /// </summary>
        /// <param name="segmentLength"></param>
        /// <param name="state"></param>
        public UProfileScribingOptions(double segmentLength = 0, ScribingLineState state = ScribingLineState.Full)
            : base(segmentLength, state)
        {
        }
        #endregion

        #region Methods
        /// <summary>
        /// Initializes the profile.
        /// </summary>
        protected override void InitializeProfile()
        {
            // Sample U channel used as the default profile, with typical dimensions that can be
            // changed on the profile afterwards.
            profile = new U_Profile
            {
                A = 40,
                B = 130,
                E = 35,
                H = 250,
            };
        }

        /// <summary>
        /// Gets the transformation to add cam3 d orientation.
        /// </summary>
        /// <returns>Transformation2D.</returns>
        protected override Transformation2D GetTransformationToAddCam3DOrientation()
        {
            // A mirror is its own inverse, so adding and removing the orientation use the same
            // mirror about the Y axis; applying it twice gives back the original contour.
            return new Mirror2D(Vector2D.AxisY);
        }

        /// <summary>
        /// Gets the transformation to remove cam3 d orientation.
        /// </summary>
        /// <returns>Transformation2D.</returns>
        protected override Transformation2D GetTransformationToRemoveCam3DOrientation()
        {
           // Must stay the inverse of the add transformation; if either one changes, the other has
           // to change with it or contours will not round-trip.
           return new Mirror2D(Vector2D.AxisY);
        }
        #endregion
    }
}
