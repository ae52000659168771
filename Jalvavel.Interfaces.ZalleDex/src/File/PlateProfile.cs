/*
 * Describes a plate profile: a thickness that callers can set, and a profile type that is always
 * Plate.
 */
namespace Jalvavel.Interfaces.ZalleDex.File
{
    /// <summary>
    /// Profile de type platine
    /// </summary>
    public class PlateProfile : IProfile
    {
        /// <summary>
        /// Stays 0 until Thickness is set.
        /// </summary>
        private double thickness;

        public double Thickness
        {
            get { return thickness; }
            set { thickness = value; }
        }

        public ProfileType ProfileType
        {
            get { return ProfileType.Plate; }
        }
    }
}
