using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Scribing
{
    /// <summary>
    /// Class that represents scribing options for a I profile
    /// </summary>
    public sealed class IProfileScribingOptions : BaseProfileScribingOptions
    {
        /// <summary>
        /// Method overriden to initialize a pre-defined I_Profile
        /// </summary>
        protected override void InitializeProfile()
        {
            // Default new instance
            profile = new I_Profile
            {
                // Defaults
                A = 40,  // Web thickness
                B = 200, // Flange width
                E = 35,  // Top and bottom flange thickness
                H = 250  // Height
            };
        }

        /// <summary>
        /// Property that returns the Profile cast to I_Profile (not serialized as not a property with accessors)
        /// </summary>
        [XmlIgnore] // Do not include this in the Xml serialization as it is 1:1 with the Profile property
        public I_Profile Profile => profile as I_Profile;

        /// <summary>
        /// Constructor
        /// </summary>
        public IProfileScribingOptions() : this(0) { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="segmentLength"></param>
        /// <param name="state"></param>
        public IProfileScribingOptions(double segmentLength = 0, ScribingLineState state = ScribingLineState.Full) : base(segmentLength, state)
        {
        }
    }
}
