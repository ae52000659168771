/*
 * Pairs a profile name with the name of an identical profile. Two instances are equal whenever
 * their sPRF_NAM values match under ordinal, case-sensitive string equality, whatever sPRF_SAME
 * holds, so an instance built from a name alone can find a stored pair through lookups based on
 * Equals.
 */
using System;

namespace Jalvavel.Processes.Plm.Import.Objects
{
    public class Profile_Identique
    {
        // ETR 34 - U10013505
        // Permet de lister les profils identiques servant au remplacement de nom dans l'attribut

        #region Attribut

        public string sPRF_NAM;
        public string sPRF_SAME;

        #endregion Attribut

        #region Constructeur

        /// <summary>
        /// Leaves sPRF_SAME null.
        /// </summary>
        public Profile_Identique(string sProfileName)
        {
            sPRF_NAM = sProfileName;
        }

        public Profile_Identique(string sProfileName, string sProfileSame)
        {
            sPRF_NAM = sProfileName;
            sPRF_SAME = sProfileSame;
        }

        #endregion Constructeur

        #region IEquatable<SameProfile> Membres

        public override bool Equals(Object obj)
        {
            Profile_Identique sameprofile = (Profile_Identique) obj;
            return (this.sPRF_NAM == sameprofile.sPRF_NAM);
        }

        /// <summary>
        /// ToString is not overridden and the class has no base class, so it returns the type name
        /// and every instance gets the same hash, which still agrees with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }

        #endregion IEquatable<SameProfile> Membres
    }
}
