using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Scribing
{
    /// <summary>
    /// Class that represents scribing options for a L profile
    /// </summary>
    public sealed class LProfileScribingOptions : BaseProfileScribingOptions
    {
        /// <summary>
        /// Property that returns the Profile cast to L_Profile (not serialized as not a property with accessors)
        /// </summary>
        [XmlIgnore] // Do not include this in the Xml serialization as it is 1:1 with the Profile property
        public L_Profile Profile => profile as L_Profile;

        /// <summary>
        /// Constructor
        /// </summary>
        public LProfileScribingOptions() : this(0) { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="segmentLength"></param>
        /// <param name="state"></param>
        public LProfileScribingOptions(double segmentLength = 0, ScribingLineState state = ScribingLineState.Full) : base(segmentLength, state)
        {
        }

        /// <summary>
        /// Method overriden to initialize a pre-defined L_Profile
        /// </summary>
        protected override void InitializeProfile()
        {
            // Default new instance
            profile = new L_Profile
            {
                // Defaults
                A = 40,  // Thickness
                B = 150, // Leg length
                H = 250, // Height
            };
        }

        /// <summary>
        /// The L profile scribing engine assumes the profile is rotated 180 degrees in the 2D scribing plane to match the common NC orientation
        /// </summary>
        /// <returns></returns>
        protected override Transformation2D GetTransformationToAddCam3DOrientation()
        {
            // A half-turn rotation maps (x, y) to (-x, -y), so the outline is rotated half a turn
            // when the orientation is added; for example the point (150, 250) becomes (-150,
            // -250).
            return new Rotation2D(Math.PI);
        }

        /// <summary>
        /// The L profile scribing engine assumes the profile is rotated 180 degrees in the 2D scribing plane to match the common NC orientation
        /// </summary>
        /// <returns></returns>
        protected override Transformation2D GetTransformationToRemoveCam3DOrientation()
        {
            // The same half-turn serves to remove the orientation, since rotating by Math.PI twice
            // is a full turn and returns every point to where it started. Keep both rotations
            // equal, or a profile that is oriented and then restored will no longer match its
            // original outline.
            return new Rotation2D(Math.PI);
        }
    }
}
