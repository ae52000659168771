/*
 * Serializable set of intersection settings for a camera: red light and stop line flags, optional
 * light and crossing durations, and flags for use as the fines default or for route configuration.
 */
using System;

namespace Jalvavel.Logic.Objects.Objects.Cameras
{
    [Serializable]
    public class IntersectionDetails
    {
        public Guid? IntersectionCameraId { get; set; }
        public bool IsIntersectionStill { get; set; }
        public bool HasRedLight { get; set; }
        public bool HasStopLine { get; set; }
        public TimeSpan? IntersectionTime { get; set; }
        public TimeSpan? RedLightsTime { get; set; }
        public TimeSpan? AmberLightsTime { get; set; }
        /// <summary>
        /// Unlike the TimeSpan fields above, these are plain nullable ints, so their unit is fixed
        /// by whoever fills them.
        /// </summary>
        public int? PreIntersectionTime { get; set; }
        public int? PostIntersectionTime { get; set; }
        public Guid? IntersectionDetailsId { get; set; }
        public bool IsDefaultForFines { get; set; }
        public bool IsForRouteConfiguration { get; set; }

    }
}
