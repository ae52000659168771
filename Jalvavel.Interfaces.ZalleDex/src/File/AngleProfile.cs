using System;
using System.Globalization;

namespace Jalvavel.Interfaces.ZalleDex.File
{
    /// <summary>
    /// Profile de type cornière
    /// L60*40*3
    /// Section de l'ame * largeur de l'aile * epaisseur
    /// </summary>
    public class AngleProfile : IProfile
    {
        public const char ProfilePrefix = 'L';

        private string profileName;
        public string ProfileName
        {
            get { return profileName; }
        }

        private double webHeight;
        private double flangeHeight;
        private double thickness;

        public double Thickness
        {
            get { return thickness; }
        }

        public double WebHeight
        {
            get { return webHeight; }
        }


        public double FlangeHeight
        {
            get { return flangeHeight; }
        }

        public ProfileType ProfileType
        {
            get { return ProfileType.Angle; }
        }

        /// <summary>
        /// Parses a name such as L60*40*3 into web height 60, flange height 40 and thickness 3.
        /// </summary>
        public AngleProfile(string profileName)
        {
            // IsNullOrWhiteSpace already covers the null and empty cases as well.
            if (string.IsNullOrEmpty(profileName) || string.IsNullOrWhiteSpace(profileName))
            {
                throw new ArgumentNullException("profileName");
            }

            // The check is case sensitive, so a name starting with a lower case l is rejected.
            if (!profileName.StartsWith(AngleProfile.ProfilePrefix.ToString()))
            {
                throw new ArgumentException("profileName");
            }

            this.profileName = profileName;
            // Drops the leading L, then splits on '*', 'X' or 'x', so L60x40x3 and L60X40X3 give
            // the same three parts. With fewer than three parts, the indexing below throws
            // IndexOutOfRangeException.
            var profileSize = profileName.Substring(1, profileName.Length - 1).Split(new char[] { '*', 'X', 'x' }); //retrait du caractère L en début de chaine
            // TryParse uses the invariant culture. A part that does not parse leaves its value at 0
            // and raises no error.
            double.TryParse(profileSize[0], NumberStyles.Float, CultureInfo.InvariantCulture, out webHeight);
            double.TryParse(profileSize[1], NumberStyles.Float, CultureInfo.InvariantCulture, out flangeHeight);
            double.TryParse(profileSize[2], NumberStyles.Float, CultureInfo.InvariantCulture, out thickness);
        }
    }
}
