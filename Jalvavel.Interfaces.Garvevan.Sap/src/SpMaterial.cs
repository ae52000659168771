/*
 * Holds one material's profile class, quality, resilience, forming, finish, name and
 * characteristics as plain settable values, and decides when two materials count as the same.
 * Equality prefers the name and falls back to the four descriptive attributes.
 */
using System;
using System.Collections.Generic;

namespace Jalvavel.Interfaces.Garvevan.Sap
{
    [System.Diagnostics.DebuggerDisplay("Mat = {Name}")]
    internal class SpMaterial : IEquatable<SpMaterial>
    {
        SapProfileClass profileClass;
        string quality;
        string resilience;
        string forming;
        string finish;
        string name;

        internal SapProfileClass ProfileClass
        {
            get => profileClass;
            set => profileClass = value;
        }

        internal string Quality
        {
            get => quality;
            set => quality = value;
        }

        internal string Resilience
        {
            get => resilience;
            set => resilience = value;
        }

        internal string Forming
        {
            get => forming;
            set => forming = value;
        }

        internal string Finish
        {
            get => finish;
            set => finish = value;
        }

        internal string Name
        {
            get => name;
            set => name = value;
        }

        /// <summary>
        /// Created once and exposed read-only, so callers add to this list but cannot replace it;
        /// it never takes part in equality.
        /// </summary>
        readonly List<SpCharacteristic> characteristics = new List<SpCharacteristic>();
        internal List<SpCharacteristic> Characteristics => characteristics;

        #region IEquatable

        /// <summary>
        /// Names are compared only when both are non-blank, ordinally and case-sensitively, and
        /// then nothing else counts: two materials named S235 match even with different qualities.
        /// If either name is blank, Quality, Resilience, Forming and Finish must all match;
        /// ProfileClass is never compared.
        /// </summary>
        public bool Equals(SpMaterial other)
        {
            if (other == null) return false;
            if (!string.IsNullOrWhiteSpace(this.Name) && !string.IsNullOrWhiteSpace(other.Name))
                return this.Name == other.Name;

            return
                   Quality == other.Quality &&
                   Resilience == other.Resilience &&
                   Forming == other.Forming &&
                   Finish == other.Finish;
        }
        #endregion
    }
}
