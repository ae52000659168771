/*
 * Holds a version made of four numeric parts (major, minor, build, revision), plus a beta counter
 * and an optional display name. A part of -1 means it is not set: ToString prints it as "*", and
 * MatchSource treats it as a wildcard in the allowed pattern. Instances can be built from another
 * instance, from ints, from a dataset row, from System.Version or from dotted text, and FromText
 * checks the parsed text before returning it. Equality, hashing and ordering look only at the four
 * numeric parts, never at beta or the public name. MatchSourceList runs MatchSource over a list of
 * allowed patterns to decide whether a version may move toward a target.
 */
using System;
using Jalvavel.Update.Db;
using System.Collections.Generic;


namespace Jalvavel.Update.Db

{
    public class SpVersion : IComparable
    {
        /// <summary>
        /// The name of the version column (after the table prefix) in the settings table; chosen here.
        /// </summary>
        internal const string fldVersion = "Version";

        /// <summary>
        /// Every numeric part starts at -1. In ordering, -1 is lower than any real number, so 1.2
        /// (build -1) sorts before 1.2.0.
        /// </summary>
        private int major = -1;
        private int minor = -1;
        private int build = -1;
        private int revision = -1;
        private int beta = 0;
        private string publicName = null;

        /// <summary>
        /// Only a positive beta count marks a beta. Zero or a negative value counts as a normal
        /// release.
        /// </summary>
        internal bool IsBeta { get { return beta > 0; } }
        internal int Major { get { return major; } set { major = value; } }
        internal int Minor { get { return minor; } set { minor = value; } }
        internal int Build { get { return build; } set { build = value; } }
        internal int Revision { get { return revision; } set { revision = value; } }
        internal int Beta { get { return beta; } set { beta = value; } }
        internal string PublicName { get { return publicName; } set { publicName = value; } }

        // Constructors

        internal SpVersion()
        {
        }

        /// <summary>
        /// All six values are copied, including beta and the public name.
        /// </summary>
        internal SpVersion(SpVersion version)
        {
            Major = version.Major;
            Minor = version.Minor;
            Build = version.Build;
            Revision = version.Revision;
            Beta = version.Beta;
            PublicName = version.publicName;
        }

        /// <summary>
        /// Revision defaults to -1, so new SpVersion(1, 2, 3) equals the result of parsing "1.2.3"
        /// with the string constructor.
        /// </summary>
        internal SpVersion(int major, int minor, int build, int revision = -1, int beta = 0, string publicName = null)
        {
            this.major = major;
            this.minor = minor;
            this.build = build;
            this.revision = revision;
            this.beta = beta;
            this.publicName = publicName;
        }

        /// <summary>
        /// A null or whitespace revision gives -1. Text that does not parse leaves the field at its
        /// initial -1, because no assignment happens when TryParse fails. So "12" gives 12 and
        /// "abc" gives -1.
        /// </summary>
        internal SpVersion(int major, int minor, int build, string revision, int beta = 0, string publicName = null)
        {
            this.major = major;
            this.minor = minor;
            this.build = build;
            this.beta = beta;
            this.publicName = publicName;
            if (!string.IsNullOrWhiteSpace(revision))
            {
                int buildrev;
                if (int.TryParse(revision, out buildrev))
                    this.revision = buildrev;
            }
            else
                this.revision = -1;
        }
        /// <summary>
        /// Beta is never read from the row and stays at the chained default of zero. The public
        /// name comes from the row only when its column is not null.
        /// </summary>
        internal SpVersion(SpVersionDB.VersionsRow versionRow):this(versionRow.Major, versionRow.Minor, versionRow.Build, versionRow.Revision)
        {
            if (!versionRow.IsPublicVersionNameNull())
                publicName = versionRow.PublicVersionName;
            else
                publicName = null;
        }

        /// <summary>
        /// System.Version reports -1 for a Build or Revision it was not given, so new Version(1, 2)
        /// becomes 1.2.*.*.
        /// </summary>
        internal SpVersion(Version version, int beta = 0, string publicName = null)
        {
            major = version.Major;
            minor = version.Minor;
            build = version.Build;
            revision = version.Revision;
            this.beta = beta;
            this.publicName = publicName;
        }

        /// <summary>
        /// Only the first four dot-separated parts are read, and extra parts are ignored. A part
        /// that is missing or not numeric stays -1, so "3.1.x" gives major 3, minor 1, build -1 and
        /// revision -1.
        /// </summary>
        internal SpVersion(string verString)
        {
            var part = verString.Split('.');
            int value = -1;
            if (part.Length > 0)
                if (int.TryParse(part[0], out value))
                    this.major = value;
            value = -1;
            if (part.Length > 1)
                if (int.TryParse(part[1], out value))
                    this.minor = value;
            value = -1;
            if (part.Length > 2)
                if (int.TryParse(part[2], out value))
                    this.build = value;
            value = -1;
            if (part.Length > 3)
                if (int.TryParse(part[3], out value))
                    this.revision = value;
        }



        // IComparable implementation
        public int CompareTo(object other)
        {
            // Any argument that is not an SpVersion, null included, compares as equal (0) instead
            // of throwing.
            if (other is SpVersion)
                return CompareTo(other as SpVersion);
            return 0;
        }



        // Equals implementations
        public bool Equals(SpVersion other)
        {
            // This goes through the overloaded ==, so a null argument gives false.
            return (this == other);
        }

        /// <summary>
        /// Example: major 2, minor 0, build 5, revision -1 and beta 3 with no name gives "2.0.5.*
        /// Beta 3". With the public name "Name" it gives "Name Release * Beta 3", and that form
        /// shows only the revision of the four numbers.
        /// </summary>
        public override string ToString()
        {

            string sMajor = major < 0 ? "*" : major.ToString();
            string sMinor = minor < 0 ? "*" : minor.ToString();
            string sBuild = build < 0 ? "*" : build.ToString();
            string sRevision = revision < 0 ? "*" : revision.ToString();

            if (IsBeta)
                if (string.IsNullOrEmpty(publicName))
                    return $"{sMajor}.{sMinor}.{sBuild}.{sRevision} Beta {beta}";
                else
                    return $"{publicName} Release {sRevision} Beta {beta}";
            else
                if (string.IsNullOrEmpty(publicName))
                return $"{sMajor}.{sMinor}.{sBuild}.{sRevision}";
            else
                return $"{publicName} Release {sRevision}";
        }
        public override bool Equals(object other)
        {
            return (other is SpVersion && (this == (SpVersion)other));
        }
        /// <summary>
        /// The hash uses the same four parts as ==, so equal versions hash alike. Unchecked
        /// arithmetic lets the multiplications wrap instead of throwing.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 17;
                hash = hash * 31 + major;
                hash = hash * 31 + minor;
                hash = hash * 31 + build;
                hash = hash * 31 + revision;
                return hash;
            }
        }


        // Internal
        internal int CompareTo(SpVersion other)
        {
            // A null argument sorts below any instance.
            if ((object)other == null)
                return 1;

            // Parts are compared in order, and the first part that differs decides the result.
            if (major < other.major)
                return -1;
            if (major > other.major)
                return 1;
            if (minor < other.minor)
                return -1;
            if (minor > other.minor)
                return 1;
            if (build < other.build)
                return -1;
            if (build > other.build)
                return 1;
            if (revision < other.revision)
                return -1;
            if (revision > other.revision)
                return 1;
            return 0;
        }

        internal static bool MatchSource(SpVersion allowed, SpVersion target, SpVersion version)
        {
            // For a major wildcard, a higher or unset target major succeeds at once. Otherwise the
            // checks go on, and they can only match further if version.Major is also -1.
            if (allowed.Major < 0)
                if (target.Major > version.Major || target.Major < 0)
                    return true;

            if (allowed.Major == version.Major)
            {
                // For a minor wildcard, a higher or unset target minor succeeds at once.
                if (allowed.Minor < 0)
                {
                    if (target.Minor > version.Minor)
                        return true;
                    if (target.Minor < 0)
                        return true;
                }
                if (allowed.Minor == version.Minor)
                {

                    // For a build wildcard, target is compared with version part by part down to
                    // build, and a lower major or minor ends the check early.
                    if (allowed.Build < 0)
                    {
                        if (target.Major > version.Major)
                            return true;
                        if (target.Major < version.Major)
                            return false;
                        if (target.Minor > version.Minor)
                            return true;
                        if (target.Minor < version.Minor)
                            return false;
                        if (version.Build < target.Build)
                            return true;
                    }
                    else if (allowed.Build == version.Build)
                    {
                        // For a revision wildcard, the same part-by-part check runs down to
                        // revision. An exact revision match succeeds no matter what the target is.
                        if (allowed.Revision < 0)
                        {
                            if (target.Major > version.Major)
                                return true;
                            if (target.Major < version.Major)
                                return false;
                            if (target.Minor > version.Minor)
                                return true;
                            if (target.Minor < version.Minor)
                                return false;
                            if (target.Build > version.Build)
                                return true;
                            if (target.Build < version.Build)
                                return false;
                            if (version.Revision < target.Revision)
                                return true;
                        }
                        else if (allowed.Revision == version.Revision)
                            return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true on the first pattern that matches. An empty list gives false.
        /// </summary>
        internal static bool MatchSourceList(List<SpVersion> list, SpVersion target, SpVersion version)
        {
            foreach (var v in list)
                if (MatchSource(v, target, version))
                    return true;
            return false;
        }

        /// <summary>
        /// Null text throws ArgumentNullException. null is returned when the minor is missing or
        /// does not parse, or when the major is missing or not positive. So "5" and "0.9" give
        /// null, and "5.1" gives 5.1.*.*.
        /// </summary>
        public static SpVersion FromText(string textVersion)
        {
            if (textVersion == null)
                throw new ArgumentNullException(nameof(textVersion));
            SpVersion sp = new SpVersion(textVersion);

            if (sp.Minor < 0)
                return null;

            if (sp.Major <= 0)
                return null;
            return sp;
        }

        // Equality and relational overloads
        public static bool operator ==(SpVersion v1, SpVersion v2)
        {
            // If both are null then equal
            if ((object)v1 == null && (object)v2 == null)
                return true;

            // If one is null then not equal
            if ((object)v1 == null)
                return false;
            if ((object)v2 == null)
                return false;

            if (v1.major == v2.major && v1.minor == v2.minor && v1.build == v2.build && v1.revision == v2.revision)
                return true;

            return false;
        }
        public static bool operator !=(SpVersion v1, SpVersion v2)
        {
            return !(v1 == v2);
        }
        public static bool operator <(SpVersion v1, SpVersion v2)
        {
            // A null left side makes every relational operator false. A non-null left side against
            // null counts as greater, because CompareTo returns 1. So null < null is false, and v
            // > null is true.
            return v1 != null && v1.CompareTo(v2) < 0;
        }
        public static bool operator <=(SpVersion v1, SpVersion v2)
        {
            return v1 != null && v1.CompareTo(v2) <= 0;
        }
        public static bool operator >(SpVersion v1, SpVersion v2)
        {
            return v1 != null && v1.CompareTo(v2) > 0;
        }
        public static bool operator >=(SpVersion v1, SpVersion v2)
        {
            // Even when both sides are null this returns false, although == reports two nulls as
            // equal.
            return v1 != null && v1.CompareTo(v2) >= 0;
        }
    }
}
