/*
 * Caches licensing data as plain mutable objects: a FeatureInfo owns a list of LicenseInfo
 * entries, each linked back to its parent through AddToFeatureInfo, while SessionInfo holds
 * session timing and status values.
 */
namespace VelviLor.Enforcers.Model
{
    using System;
    using System.Collections.Generic;

    using ValvoNia.Base;

    /// <summary>
    /// <see cref="FeatureInfo"/> caches feature information.
    /// </summary>
    internal class FeatureInfo
    {
        internal Feature Feature { get; set; }
        internal long? SeatCount { get; set; }
        internal long? SeatsInUse { get; set; }
        internal bool IsUnlimited { get; set; }
        internal Version featureVersion { get; set; }
        internal string featureName { get; set; }
        /// <summary>
        /// Starts as an empty list, so AddToFeatureInfo can append without a null check.
        /// </summary>
        internal List<LicenseInfo> LicenseInfoList { get; set; } = new List<LicenseInfo>();
    }

    /// <summary>
    /// <see cref="LicenseInfo"/> caches license-specific information.
    /// </summary>
    internal class LicenseInfo
    {
        /// <summary>
        /// Only AddToFeatureInfo sets this, so the back-reference and the parent's list change
        /// together.
        /// </summary>
        internal FeatureInfo FeatureInfo { get; private set; }
        internal bool IsActive { get; set; }
        internal DateTime? Expiry { get; set; }
        internal bool IsDebug { get; set; }
        internal string LicenseHash { get; set; }
        internal string CustomerName { get; set; }
        internal long SeatCount { get; set; }

        /// <summary>
        /// Nothing checks for duplicates, so calling this twice adds the same entry twice, and a
        /// new parent does not remove it from an earlier parent's list.
        /// </summary>
        internal void AddToFeatureInfo(FeatureInfo parent)
        {
            FeatureInfo = parent;
            parent.LicenseInfoList.Add(this);
        }
    }

    /// <summary>
    /// <see cref="SessionInfo"/> contains session-level information
    /// such as the time left until floating session expiry.
    /// </summary>
    internal class SessionInfo
    {
        internal long keyTimeLeftInSecs { get; set; }
        internal string refreshStatus { get; set; }
        internal long lastErrorStatus { get; set; }
    }
}
