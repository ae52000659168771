using System.Xml.Serialization;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Scribing
{
    /// <summary>
    /// Represent the Default scribing options
    /// </summary>
    public sealed class UndefinedProfileScribingOptions : BaseProfileScribingOptions
    {
        #region Members
        /// <summary>
        /// Gets the profile.
        /// </summary>
        /// <value>The profile.</value>
		[XmlIgnore]
        public UnknownProfile Profile
        {
            get
            {
                // A missing profile or one of another type yields null, so the typed view never
                // throws an invalid cast.
                if(profile != null && profile is UnknownProfile)
                {
                    return (UnknownProfile)profile;
                }
                
                return null;
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Default Constructor
        /// </summary>
        public UndefinedProfileScribingOptions() : this(0)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public UndefinedProfileScribingOptions(double segmentLength = 0, ScribingLineState state = ScribingLineState.Full)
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
            profile = new UnknownProfile();
        }

        /// <summary>
        /// Gets the profile contour.
        /// </summary>
        /// <returns>Path3D.</returns>
        protected override Path3D GetProfileContour()
        {
            // Without a profile there is no contour, and null is returned for the caller to
            // handle.
            if(profile != null)
            {
                // Straight vertical segment of length 250, centred on the origin from y = -125 to
                // y = 125, standing in for the unknown shape.
                return new Path3D()
                {
                    Curves =
                    { 
                        new Segment3D(0, -125, 0, 0, 125, 0)}};
            }

            return null;
        }
        
        /// <summary>
        /// Get the scriping lines for a given count of segments
        /// </summary>
        /// <param name="nbSegments">how many segments a profile has</param>
        /// <returns></returns>
        protected override ScribingLine[] GetSegmentConfiguration(int nbSegments = 0)
        {
            // Only when a positive count is asked for and at least one line exists is the first
            // line repeated; otherwise the stored lines come back unchanged, and may be null.
            if(nbSegments > 0 && Segments != null && Segments.Length > 0)
            {
                var result = new ScribingLine[nbSegments];

                for(int i = 0; i < nbSegments; ++i)
                {
                    // Each entry is a separate clone, so editing one segment's line leaves the
                    // others and Segments[0] untouched.
                    result[i] = (ScribingLine)Segments[0].Clone();
                }

                return result;
            }

            return Segments;
        }
        #endregion
    }
}
