using System.Xml.Serialization;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Scribing
{
    /// <summary>
    /// Represent the scribing options for a <see cref="ValvoNia.Cad.Cam3D.BaseData.M_Profile"/> 
    /// </summary>
    public sealed class TubeProfileScribingOptions : BaseProfileScribingOptions
    {
        #region Members

        /// <summary>
        /// Gets the profile.
        /// </summary>
        /// <value>The profile.</value>
        [XmlIgnore]
        public M_Profile Profile
        {
            get
            {
                // Returns null rather than throwing when the stored profile is missing or is not
                // an M_Profile, so callers must check for null.
                if(profile != null && profile is M_Profile)
                {
                    return (M_Profile)profile;
                }

                return null;
            }
        }

        #endregion

        #region Constructors / Destructor
        /// <summary>
        /// Default Constructor
        /// </summary>
        public TubeProfileScribingOptions() : this(0)
        {

        }

        /// <summary>
        /// Constructors
        /// </summary>
        /// <param name="segmentLength"></param>
        /// <param name="state"></param>
        public TubeProfileScribingOptions(double segmentLength = 0, ScribingLineState state = ScribingLineState.Full)
            : base(segmentLength, state)
        {
        }
        #endregion

        #region Method
        /// <summary>
        /// Initializes the profile.
        /// </summary>
        protected override void InitializeProfile()
        {
            // Sample tube used as the default profile; these dimensions are only typical values
            // and can be changed on the profile afterwards.
            profile = new M_Profile()
            {
                A = 30,
                B = 150,
                H = 250,
            };
        }
        #endregion
    }
}
