#region

using System.Globalization;
using GarteVia.Core.Configuration;

#endregion

namespace GarteVia.Core
{
    /// <summary>
    ///     The backend's version number is formatted to align with the following conventions:
    ///     -
    ///     -
    ///     - <see href="https://en.wikipedia.org/wiki/Software_versioning">Semantic versioning</see>
    ///     (semver.org - Spec {2.0.0})
    ///     -
    ///     - Key feature against the long-lasting backends, is version numbers are stict decimal values
    ///     - formatted to support back-end admin panel packaging compiling and downstream consumers
    ///     -
    /// </summary>
    /// <remarks>Key feature against the long-lasting backends, is version numbers are stict decimal values.</remarks>
    /// <seealso cref="BackendServiceConfiguration" />
    public partial class BackendVersion
    {
        #region Fields and Props

        /// <summary>
        ///     The primary version; should be bumped with incompatible changes to the API.
        /// </summary>
        /// <see href="https://www.sonatype.com/blog/main-use-cases-for-semantic-versioning/">Semantic versioning</see>
        public int Major
        {
            get => _major;
        }

        /// <summary>
        ///     The minor version; should be bumped with added - but          backwards compatible functionality;
        ///     otherwise set to <see langword="null" /> for release candidates.
        /// </summary>
        /// <see href="https://www.sonatype.com/blog/main-use-cases-for-semantic-versioning/">Semantic versioning</see>
        public int? Minor
        {
            get => _minor;
        }

        /// <summary>
        ///     Marks this version as deprecated (such as in HTTP request headers).
        /// </summary>
        public bool IsDeprecated
        {
            get => _deprecated;
        }

        /// <summary>
        ///     Optional description of change.
        /// </summary>
        public string Description
        {
            get => _desc;
        }

        /// <summary>
        ///     Mark this as the default version
        /// </summary>
        public bool IsDefault
        {
            get => _isDefault;
            set => _isDefault = value;
        }

        /// <summary>
        ///     Indicates this is a production version.
        /// </summary>
        public bool IsRelease
        {
            get
            {
                // Any deprecated version reports false for release, alpha and beta alike.
                if (IsDeprecated == false)
                    if (string.IsNullOrEmpty(Description) || Description.ToLower() == "release")
                        return true;

                return false;
            }
        }

        /// <summary>
        ///     Indicates pre-production version.
        /// </summary>
        public bool IsAlpha
        {
            get
            {
                if (IsDeprecated == false)
                    if (string.IsNullOrEmpty(Description) == false && Description.ToLower() == "alpha")
                        return true;

                return false;
            }
        }

        /// <summary>
        ///     Indicates release candidate version (after alpha, but pre-release).
        /// </summary>
        public bool IsBeta
        {
            get
            {
                if (IsDeprecated == false)
                    if (string.IsNullOrEmpty(Description) == false && Description.ToLower() == "beta")
                        return true;

                return false;
            }
        }

        #endregion

        #region Constructors and Destructors

        /// <summary>
        ///     Full version constructor.
        /// </summary>
        /// <param name="major">Primary version number.</param>
        /// <param name="minor">Secondary version number (suffix to major).</param>
        /// <param name="isDeprecated">Optionally provide a <see cref="IsDeprecated" /> value.</param>
        /// <param name="description">Set <paramref name="description" /> for <see cref="Description" />.</param>
        public BackendVersion(int major, int? minor, string description = null, bool isDeprecated = false) : this(major,
                                                                                                                  minor,
                                                                                                                  isDeprecated
                                                                                                                 )
        {
            // Only the description is set here; major, minor and deprecation come from the chained
            // constructor.
            _desc = description;
        }

        /// <summary>
        ///     Major version-only constructor.
        /// </summary>
        /// <param name="major">The major version number.</param>
        /// <param name="description">If applicable, pass in a <paramref name="description" />.</param>
        /// <param name="isDeprecated">Optionally provide a <see cref="IsDeprecated" /> value.</param>
        public BackendVersion(int major, string description = null, bool isDeprecated = false) : this(major,
                                                                                                      isDeprecated
                                                                                                     )
        {
            _desc = description;
        }

        /// <summary>
        ///     Default constructor.
        /// </summary>
        public BackendVersion()
        {
            // empty
        }

        /// <summary>
        ///     Major version-only constructor.
        /// </summary>
        /// <param name="major">Overall version indicator.</param>
        public BackendVersion(int major) : this()
        {
            _major = major;
        }

        /// <summary>
        ///     Major and minor version constructor.
        /// </summary>
        /// <param name="major">Overall version indicator.</param>
        /// <param name="minor">Secondary feature version indicator.</param>
        /// <see cref="Minor" />
        public BackendVersion(int major, int? minor) : this(major)
        {
            _minor = minor;
        }

        /// <summary>
        ///     Alternative constructor for <see cref="IsDeprecated" />.
        /// </summary>
        /// <param name="major">Overall version indicator.</param>
        /// <param name="isDeprecated">Indicates this version is deprecated.</param>
        /// <see cref="IsDeprecated" />
        public BackendVersion(int major, bool isDeprecated = false) : this(major)
        {
            // A bool argument selects this overload, while a double argument goes to the decimal
            // constructor instead.
            _deprecated = isDeprecated;
        }

        /// <summary>
        ///     Major, minor versions, and <see cref="IsDeprecated" /> constructor.
        /// </summary>
        /// <param name="major">Overall version indicator.</param>
        /// <param name="minor">Secondary feature version indicator.</param>
        /// <param name="isDeprecated">Indicates this version is deprecated.</param>
        public BackendVersion(int major, int? minor, bool isDeprecated = false) : this(major, minor)
        {
            _deprecated = isDeprecated;
        }

        /// <summary>
        ///     Value version (<paramref name="version" />) decimal constructor.
        /// </summary>
        /// <param name="version">A decimal as the local format to split major and minor values from.</param>
        /// <exception cref="ArgumentException">When the <paramref name="version" /> is not a valid decimal value.</exception>
        /// <exception cref="FormatException">When the version's primary value (major) cannot be converted from a string.</exception>
        /// <remarks>
        ///     One of the distinct features of backend that sets it apart from semantic versioning, is the value
        ///     features a decimal value as the primary conversion format; the primary value does not be to
        ///     be an integer and decimal precision is limited to 2 digits.
        /// </remarks>
        public BackendVersion(double version) : this()
        {
            // Zero and negative values are rejected, so a zero version can only come from the int
            // constructors.
            if (version <= 0) throw new ArgumentOutOfRangeException(nameof(version), version, "Value was either too large or too small for decimal version value.");
            // Format "F" with the invariant culture always gives two decimals and a '.' separator,
            // e.g. 3.1 becomes "3.10", so the minor part always has two digits.
            var parts = version.ToString("F", CultureInfo.InvariantCulture).Split('.');
            // "F" output has one or two parts, so this check only guards against an unexpected
            // format.
            if (parts.Length is < 1 or > 2) throw new ArgumentException($"Value {version} does not appear to be a decimal.");

            // For 3.10 this parses "3", giving major 3.
            _major = int.Parse(parts[0]);
            // A whole number such as 3.0 gives minor null rather than 0, so 3.0 and new
            // BackendVersion(3) are the same.
            if (Math.Abs(version - (int) version) < double.Epsilon)
            {
                _minor = null;
                return;
            }

            // 3.1 gives minor 10 and 3.05 gives minor 5; anything past two decimals is rounded
            // away, so 3.999 becomes "4.00" with minor null from the parts but major 4.
            _minor = parts.Length > 1 ? int.Parse(parts[1]) : null;
        }

        /// <summary>
        ///     Version (<paramref name="version" />) and <see cref="IsDeprecated" /> constructor.
        /// </summary>
        /// <param name="version">A decimal as the local format to split major and minor values from.</param>
        /// <param name="isDeprecated">Flag this version as deprecated in favor of a later version.</param>
        public BackendVersion(double version, bool isDeprecated = false) : this(version)
        {
            // Deprecation is set after the decimal parsing, so an invalid version still throws
            // before this line runs.
            _deprecated = isDeprecated;
        }

        /// <summary>
        ///     Version (<paramref name="version" />), <paramref name="description" />, and
        ///     <paramref name="isDeprecated" /> constructor.
        /// </summary>
        /// <param name="version">A decimal as the local format to split major and minor values from.</param>
        /// <param name="description">Optional description that will be appended to the version as text.</param>
        /// <param name="isDeprecated">Flag this version as deprecated in favor of a later version.</param>
        public BackendVersion(double version, string description = null, bool isDeprecated = false) : this(version,
                                                                                                isDeprecated
                                                                                               )
        {
            _desc = description;
        }

        #endregion

        #region Public methods

        /// <summary>
        ///     Generates a string version of this version number.
        /// </summary>
        /// <returns>Description message and version numbers.</returns>
        public override string ToString()
        {
            return AsLongString();
        }

        /// <summary>
        ///     Returns the short-format version string: "v", the major number and, when there is one, the minor number.
        /// </summary>
        /// <returns>For example, <c>v3.1</c> or <c>v2</c></returns>
        public string AsShortString()
        {
            return Minor.HasValue ? $"v{Major}.{Minor}" : $"v{Major}";
        }

        /// <summary>
        ///     Returns the long-format version string, including <see cref="Description" /> and <see cref="IsDeprecated" />.
        /// </summary>
        /// <returns>For example, <c>v3.1</c>, <c>v3.1 - release</c>, or <c>v2.0 - Depracted</c></returns>
        public string AsLongString()
        {
            // The short form comes from AsShortString, and the optional parts are added in a fixed
            // order: description, default, deprecated.
            var name = AsShortString();

            // A null or empty description is left out, e.g. "v3.1 (default)".
            if (string.IsNullOrEmpty(Description) == false) name += " - " + Description;

            if (IsDefault) name += " (default)";

            // Deprecation is added even when the description also mentions it.
            if (IsDeprecated) name += " (Deprecated)";

            return name;
        }
        #endregion

        #region Fields

        /// <summary>
        ///     The primary version; the purpose is not specific other than its value resembles a
        ///     <see href="https://en.wikipedia.org/wiki/Software_versioning">semver</see> format, and it will be this value
        ///     within <see cref="BackendVersioningConfiguration" />.
        /// </summary>
        private readonly int _major;

        /// <summary>
        ///     The <e>optional</e> minor version number; the purpose is not specific other than its value resembles a
        ///     <see href="https://en.wikipedia.org/wiki/Software_versioning">semver</see> format.  When
        ///     <see langword="null" />
        ///     it is not considered for comparisons or lookups, and when specified will be be a minimum version.
        /// </summary>
        private readonly int? _minor;

        /// <summary>
        ///     Whether this version is deprecated.  This value will be considered and possible used as a rejection to API
        ///     consumer requests that reference a backend format and version number.
        /// </summary>
        private readonly bool _deprecated;

        /// <summary>
        ///     Optional description to add to this instance's version number in the final formatted version in
        ///     <see cref="ToString" /> and <see cref="AsLongString" />; ignored if <see langword="null" />
        /// </summary>
        private readonly string _desc;

        /// <summary>
        ///     Retains the value that identifies this specific version as the default version for the API.  This is typically
        ///     considered as the lastest non-prerelease version.
        /// </summary>
        private bool _isDefault;

        #endregion
    }
}
