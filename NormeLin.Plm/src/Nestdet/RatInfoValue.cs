/*
 * Adds a Parent id array to a copy of a RatInfo, storing the array by reference.
 */
namespace NormeLin.Plm.Nestdet
{
    public class RatInfoValue : RatInfo
    {
        #region Properties

        public int[] Parent { get; private set; }

        #endregion

        #region Constructors

        public RatInfoValue(RatInfo ratInfo, int[] parent)
            : base(ratInfo)
        {
            Parent = parent;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns null for a null or empty Parent.
        /// </summary>
        public int? GetFirstParent()
        {
            return Parent != null && Parent.Length > 0 ? Parent[0] : (int?)null;
        }

        #endregion
    }
}
