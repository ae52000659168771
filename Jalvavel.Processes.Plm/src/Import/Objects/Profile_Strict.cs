/*
 * Ties a category character and a profile name to the Profile_Import they belong to. The
 * constructor leaves PRF_ID null until it is assigned. Equality uses PRF_NAM alone, so two entries
 * with different categories but the same name are equal.
 */
using ValvoNia.Base.Tools;

namespace Jalvavel.Processes.Plm.Import.Objects
{
    public class Profile_Strict
    {
        // ETR 39 - U10021109	sert à valider l'existence des categories de default

        #region Constructor

        public Profile_Strict(char cCategory, string sNomProfile, Profile_Import ProfilImp)
        {
            PRF_CAT = cCategory;
            _PRF_NAM = sNomProfile;
            PrfImp = ProfilImp;
        }

        #endregion Constructor

        #region Properties

        private char _PRF_CAT;

        public char PRF_CAT
        {
            get { return _PRF_CAT; }
            set { _PRF_CAT = value; }
        }

        private string _PRF_NAM;

        public string PRF_NAM
        {
            get { return _PRF_NAM; }
            set { _PRF_NAM = value; }
        }

        private object _PRF_ID;

        public object PRF_ID
        {
            get { return _PRF_ID; }
            set { _PRF_ID = value; }
        }

        public Profile_Import PrfImp;

        #endregion Properties

        #region IEquatable<Pro_Strict> Members

        public override bool Equals(object obj)
        {
            Profile_Strict profile_Strict = (Profile_Strict) obj;
            return this.PRF_NAM == profile_Strict.PRF_NAM;
        }

        /// <summary>
        /// ToString is not overridden and the class has no base class, so it returns the type name
        /// and every instance shares one hash, which still agrees with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }

        #endregion IEquatable<Pro_Strict> Members
    }
}
