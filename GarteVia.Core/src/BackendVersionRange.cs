#region

using GarteVia.Core.Configuration;

#endregion

namespace GarteVia.Core
{
    /// <summary>
    ///     Indicates a minimum and/or maximum range of version numbers.
    /// </summary>
    /// <seealso cref="BackendVersion" />
    /// <seealso cref="BackendServiceConfiguration" />
    /// <remarks>
    ///     For accepting inbound requests and considering acceptable version numbers, the default values
    ///     are configured to be version-independent. This is accomplished by the <see cref="Min" />
    ///     defaulting to <c>0</c> and the <see cref="Max" /> defaulting to <see langword="null" />.
    ///     Through that configuration any version number is accepted by
    ///     the <c>GarteVia.Management.API</c> services.
    /// </remarks>
    public class BackendVersionRange
    {
        #region Fields and Props

        /// <summary>
        ///     Minimum support version number (inclusive); the minimum version number that will be accepted.
        /// </summary>
        public BackendVersion Min { get; private set; }

        /// <summary>
        ///     Maximum support version number (inclusive); the maximum version number that will be accepted.
        /// </summary>
        public BackendVersion Max { get; private set; }

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public BackendVersionRange()
        {
            // The int constructor gives major 0, which the decimal constructor cannot produce
            // because it rejects values at or below zero.
            Min = new BackendVersion(0);
            // A parameterless version has major 0 and minor null; it stands for the open upper
            // end, not a real version.
            Max = new BackendVersion();
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Accept any version number.
        /// </summary>
        /// <returns>Instance with minimum and maximum version numbers at ceiling and floor.</returns>
        public static BackendVersionRange AllVersions()
        {
            return new()
            {
                Min = new BackendVersion(0),
                Max = new BackendVersion()
            };
        }

        /// <summary>
        /// Creates a version range with any decimal version number above <paramref name="version" />.
        /// </summary>
        public static BackendVersionRange MinVersion(double version)
        {
            // The version must be above zero or BackendVersion throws; the upper end stays open.
            return new()
            {
                Min = new BackendVersion(version),
                Max = new BackendVersion()
            };
        }

        /// <summary>
        /// Creates a version range that accepts any decimal version and at or below (inclusive)
        /// <paramref name="version" />.
        /// </summary>
        public static BackendVersionRange MaxVersion(double version)
        {
            return new()
            {
                Min = new BackendVersion(0),
                Max = new BackendVersion(version)
            };
        }

        /// <summary>
        /// Creates a version range using the decimal version numbers: <paramref name="min" />
        /// and <paramref name="max" /> (inclusive) are used.
        /// </summary>
        public static BackendVersionRange RangedVersions(double min, double max)
        {
            // Min is not checked against max, so a reversed range is built without error.
            return new()
            {
                Min = new BackendVersion(min),
                Max = new BackendVersion(max)
            };
        }

        /// <summary>
        /// Creates a range for single version that only accepts specific <paramref name="version" /> value.
        /// </summary>
        public static BackendVersionRange SingleVersion(double version)
        {
            // Min and Max are separate but equal instances, so a comparison by reference will not
            // find them the same.
            return new()
            {
                Min = new BackendVersion(version),
                Max = new BackendVersion(version)
            };
        }

        #endregion
    }
}
