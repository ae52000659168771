using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Scribing
{
    /// <summary>
    /// Class that represents scribing options for a flat profile
    /// </summary>
    public sealed class FlatProfileScribingOptions : BaseProfileScribingOptions
    {
        /// <summary>
        /// Property that returns the Profile cast to B_Profile (not serialized as not a property with accessors)
        /// </summary>
        [XmlIgnore] // Do not include this in the Xml serialization as it is 1:1 with the Profile property
        public B_Profile Profile => profile as B_Profile;

        /// <summary>
        /// Constructor
        /// </summary>
        public FlatProfileScribingOptions() : this(0) { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="segmentLength"></param>
        /// <param name="state"></param>
        public FlatProfileScribingOptions(double segmentLength = 0, ScribingLineState state = ScribingLineState.Full) : base(segmentLength, state)
        {
        }

        /// <summary>
        /// Method overriden to initialize a pre-defined B_Profile
        /// </summary>
        protected override void InitializeProfile()
        {
            // Default new instance
            profile = new B_Profile
            {
                // Defaults
                A = 40, // Flange thickness
                H = 250 // Height
            };
        }
    }
}
