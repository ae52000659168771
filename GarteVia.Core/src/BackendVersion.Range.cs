namespace GarteVia.Core
{
    public partial class BackendVersion
    {
        /// <summary>
        ///     Whether this version lies in the range, both ends included. A range end of major 0 with no minor
        ///     (the parameterless version) leaves that end open; a missing minor counts as 0.
        /// </summary>
        /// <param name="range">The versions an endpoint is mapped to.</param>
        public bool IsIncluded(BackendVersionRange range)
        {
            if (range is null) throw new ArgumentNullException(nameof(range));

            var min = range.Min;
            var max = range.Max;

            if (IsOpenEnd(min) == false && Compare(this, min) < 0) return false;
            if (IsOpenEnd(max) == false && Compare(this, max) > 0) return false;

            return true;
        }

        private static bool IsOpenEnd(BackendVersion version) => version is null || (version.Major == 0 && version.Minor is null);

        private static int Compare(BackendVersion left, BackendVersion right)
        {
            var major = left.Major.CompareTo(right.Major);
            return major != 0 ? major : (left.Minor ?? 0).CompareTo(right.Minor ?? 0);
        }
    }
}
