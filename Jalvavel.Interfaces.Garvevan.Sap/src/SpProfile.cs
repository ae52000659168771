/*
 * Describes a profile by class, section type and subtype, category, description, name,
 * completeness flag, seven dimensions and a list of characteristics, and decides when two profiles
 * are equal. Equality looks at class, category, description and six of the dimensions.
 */
using ValvoNia.Cad.Cam3D;
using System;
using System.Collections.Generic;

namespace Jalvavel.Interfaces.Garvevan.Sap
{
    [System.Diagnostics.DebuggerDisplay("Prf = {Name}")]
    internal class SpProfile : IEquatable<SpProfile>
    {
        /// <summary>
        /// Every dimension starts at -1 until set, so two profiles that both leave a dimension
        /// unset still match on it.
        /// </summary>
        double h = -1;
        double b = -1;
        double c = -1;
        double a = -1;
        double e = -1;
        double r = -1;
        double e1 = -1;
        string name;
        SapProfileClass profileClass;
        SectionType sectionType;
        SectionSubType sectionSubType;
        string cat;
        string desc;
        bool isComplete;

        internal SapProfileClass ProfileClass { get => profileClass; set => profileClass = value; }
        internal SectionType SectionType { get => sectionType; set => sectionType = value; }
        internal SectionSubType SectionSubType { get => sectionSubType; set => sectionSubType = value; }
        internal string Cat { get => cat; set => cat = value; }
        internal string Desc { get => desc; set => desc = value; }
        internal double H { get => h; set => h = value; }
        internal double B { get => b; set => b = value; }
        internal double C { get => c; set => c = value; }
        internal double A { get => a; set => a = value; }
        internal double E { get => e; set => e = value; }
        internal double R { get => r; set => r = value; }
        internal double E1 { get => e1; set => e1 = value; }
        internal string Name { get => name; set => name = value; }
        internal bool IsComplete { get => isComplete; set => isComplete = value; }
        /// <summary>
        /// Exposed read-only so callers fill it in place.
        /// </summary>
        readonly List<SpCharacteristic> characteristics = new List<SpCharacteristic>();
        internal List<SpCharacteristic> Characteristics => characteristics;

        #region equatable

        /// <summary>
        /// Doubles are compared exactly, so 200 and 200.0001 differ. Name, E1, section type and
        /// subtype, IsComplete and characteristics are not compared, so profiles differing only in
        /// name are equal.
        /// </summary>
        public bool Equals(SpProfile other)
        {
            if (other != null && 
                ProfileClass == other.ProfileClass && 
                Cat == other.Cat && 
                Desc == other.Desc && 
                H == other.H && 
                E == other.E && 
                A == other.A && 
                B == other.B && 
                C == other.C && 
                R == other.R)
                return true;
            return false;
        }
        #endregion
    }
}
