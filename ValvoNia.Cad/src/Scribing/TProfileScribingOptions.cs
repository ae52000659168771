/*
 * Sets up a T_Profile with default dimensions and gives both orientation transforms a half-turn
 * rotation.
 */
using System;
using System.Xml.Serialization;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Scribing
{
    public sealed class TProfileScribingOptions: BaseProfileScribingOptions
    {
        [XmlIgnore]
        public T_Profile Profile
        {
            get
            {
                return (profile != null && profile is T_Profile) ? (T_Profile)profile : null;
            }
        }

        public TProfileScribingOptions() : this(0, ScribingLineState.Full) { }
        public TProfileScribingOptions(double segmentLength = 0, ScribingLineState state = ScribingLineState.Full) : base(segmentLength, state) { }
        protected override void InitializeProfile()
        {
            // The dimensions are set through Profile once profile holds the new instance.
            profile = new T_Profile();
            Profile.H = 250;
            Profile.A = 40;
            Profile.E = 35;
            Profile.B = 200;
        }

        /// <summary>
        /// A rotation by π is its own inverse, so the same half turn both adds and removes the
        /// orientation; for example, the point (10,5) maps to (-10,-5) and back.
        /// </summary>
        protected override Transformation2D GetTransformationToAddCam3DOrientation()
        {
            return new Rotation2D(Math.PI);
        }
        protected override Transformation2D GetTransformationToRemoveCam3DOrientation()
        {
            return new Rotation2D(Math.PI);
        }
    }
}
