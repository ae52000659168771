/*
 * Declares an empty abstract base for metadata items and a part entity derived from it that
 * carries a part id and a list of starting points.
 */
namespace ValvoNia.Base.Data
{
    public abstract class MetaDataItem
    {
        protected MetaDataItem()
        {
        }
    }

    public class PartEntityBase : MetaDataItem
    {
        private int _partId;
        private System.Collections.Generic.List<StartingPoint> _startingPoints;

        public int PartId
        {
            get => _partId;
            set => _partId = value;
        }

        public System.Collections.Generic.List<StartingPoint> StartingPoints
        {
            get => _startingPoints;
            set => _startingPoints = value;
        }

        /// <summary>
        /// The default entity uses -1 as its part id and has no starting-point list, so
        /// StartingPoints stays null until it is assigned.
        /// </summary>
        public PartEntityBase()
            : this(-1, null)
        {
        }

        public PartEntityBase(int partId, System.Collections.Generic.List<StartingPoint> startingPoints)
        {
            PartId = partId;
            StartingPoints = startingPoints;
        }
    }
}
